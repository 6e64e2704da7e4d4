/*
 * Plays the first-start tutorial step by step over several boots of one save folder, and checks
 * the mission and job progress that a run writes to the profile. Taps go through GameHost.Run, and
 * time passes through wait and Engine.Wait. A run starts with GoToNextScene and two stepped
 * frames. An item is collected by spawning it above the car, waiting, then placing it on the car.
 * Each test boots the same folder again to read back what was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialJobTests
{
    /// <summary>
    /// Taps the talk panel's next button once each line has been typed (it is locked meanwhile),
    /// up to its last line.
    /// </summary>
    private static void TalkToTheEnd(int lines)
    {
        // Runs lines − 1 times: one tap for 2 lines, two for 3, and none on the last line.
        for (int i = 1; i < lines; i++)
        {
            // One second lets the current line finish typing, which unlocks the button.
            GameHost.Run("wait 1");
            Assert.Null(GameHost.Run("tap btnNextTalk"));
            // An immediate second tap must be refused, because the new line is still typing and
            // the button is locked again.
            Assert.NotNull(GameHost.Run("tap btnNextTalk"));
        }
        // Leaves the last line fully typed before the caller reads the screen.
        GameHost.Run("wait 1");
    }

    [Fact]
    public void FirstStartWalksTheTutorialAndASecondStartSkipsIt()
    {
        // With tutorial set, the first-time tutorial key isn't written, so this save starts with
        // the tutorial.
        string save = TestGame.Boot(tutorial: true);
        GameHost.Run("wait 1");
        Assert.Contains("Welcome, driver!", Engine.Screen());
        Assert.DoesNotContain("btnGoToUpgrade", Engine.Screen());
        TalkToTheEnd(2);
        Assert.Contains("Tap Start", Engine.Screen());
        Assert.Equal(1, MainMenuTutorialManager.TutorialProcess);
        Assert.Null(GameHost.Run("tap btnPlay"));
        Engine.Wait(0.5f);
        // The tutorial run selects vehicle 18 and fills the drone inventory with as many entries
        // as dataInput lists drones.
        Assert.Equal(18, DataController.instance.UserProfile.dataPlayer.idVehicleSelect);
        Assert.Equal(DataController.instance.dataInput.listDataDrone.Count, DataController.instance.UserProfile.dataPlayer.listDroneInventory.Count);

        TestGame.Boot(save);
        // On the next start the selection is back to vehicle 10, the run's exp or level is kept,
        // and the tutorial resumes at TUT_2.
        Assert.Equal(10, DataController.instance.UserProfile.dataPlayer.idVehicleSelect);
        // No boot happens until the crew step ends, so this reference stays on the live profile
        // through it.
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        Assert.True(dataPlayer.exp > 0 || dataPlayer.level > 0);
        Assert.Equal(TUTORIAL_PROCESS.TUT_2, MainMenuTutorialManager.TutProcess);
        Assert.Null(GameHost.Run("tap btnClose"));
        GameHost.Run("wait 2");
        Assert.Contains("Well driven!", Engine.Screen());
        // Three lines need two taps, after which TutorialProcess reads 3. The upgrade step's two
        // lines later bring it to 5.
        TalkToTheEnd(3);
        Assert.Equal(3, MainMenuTutorialManager.TutorialProcess);
        Assert.Null(GameHost.Run("tap btnGoToUpgrade"));
        Assert.DoesNotContain("Tap the garage.", Engine.Screen());
        GameHost.Run("wait 0.1");
        Assert.Null(GameHost.Run("tap garageView/upgradePanel/upgradeSideGun/btnUpgrade"));
        Assert.Equal(TUTORIAL_PROCESS.TUT_2_1, MainMenuTutorialManager.TutProcess);
        TalkToTheEnd(2);
        Assert.Equal(5, MainMenuTutorialManager.TutorialProcess);
        Assert.Null(GameHost.Run("tap btnGoToMap"));
        Assert.DoesNotContain("Tap the map", Engine.Screen());

        // The crew step: the crew tab, then the box, opened with the 50 gold it gives.
        GameHost.Run("wait 1");
        Assert.Contains("Drones fight at your side.", Engine.Screen());
        TalkToTheEnd(2);
        Assert.Null(GameHost.Run("tap CREW/btnClicker"));
        // The crew step gives 50 gold, and opening the box spends all of it for one more drone.
        Assert.Equal(50, dataPlayer.goldCash);
        int drones = dataPlayer.listDroneInventory.Count;
        Assert.Null(GameHost.Run("tap btnOpen"));
        Assert.Equal(drones + 1, dataPlayer.listDroneInventory.Count);
        Assert.Equal(0, dataPlayer.goldCash);
        Assert.False(MainMenuTutorialManager.IsFirstTimeTutorial);
        // With the tutorial over, the next boot shows no talk panel and shows the upgrade button.
        TestGame.Boot(save);
        Assert.DoesNotContain("txtTalkContent", Engine.Screen());
        Assert.Contains("btnGoToUpgrade", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void RunKillsAndGemsRaiseTheirJobsWhichAreSavedAndShown()
    {
        string save = TestGame.Boot();
        // The same steps as TestGame.StartRun after its boot, kept here so the save folder stays
        // known.
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        ScenePlayController scene = ScenePlayController.instance;
        GameHost.Run("touch 360 1000");
        Assert.DoesNotContain("txtJobs", Engine.Screen());
        int kills = 0;
        // Counts each enemy death the game reports, to compare later with the saved kill job.
        scene.evenGamePlayManager.OnEnemyDie += (enemy, score) => kills++;
        GameHost.Run("wait 11");
        Assert.True(kills > 0);
        // The gem spawns 3 units above the car. After 0.35 s it is moved onto the car, and the
        // next 0.1 s collects it.
        scene.itemController.SpawnItem(IdItemInGame.GEM, scene.shipController.transform.position + Vector3.up * 3f, null);
        AbsItemInGame gem = scene.listItem.Last();
        GameHost.Run("wait 0.35");
        gem.transform.position = scene.shipController.transform.position;
        GameHost.Run("wait 0.1");
        GameHost.Run("release");
        // The jobs text appears only after the held touch is released.
        Assert.Contains("Text txtJobs", Engine.Screen());

        TestGame.Boot(save);
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        // A job's id is 200 plus its IndexJobBase value. The kill job holds the counted kills and
        // the gem job holds the single gem.
        Assert.Equal(kills, dataPlayer.listJobInventory.Find(job => job.id == 200 + (int)IndexJobBase.DESTROY_ENEMIES).quantity);
        Assert.Equal(1, dataPlayer.listJobInventory.Find(job => job.id == 200 + (int)IndexJobBase.COLLECT_GEM).quantity);
        TestGame.NoErrors();
    }

    [Fact]
    public void ASavedCollectionMissionCountsARunsItemsUpToItsTarget()
    {
        // As the mission list would leave it: mission 1 (target 10 at level 0) taken, 8 collected.
        string save = TestGame.Boot();
        // Both keys are written between two boots, so the second boot loads the mission as taken.
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.CURRENT_MISSION, 1);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.IS_ACTIVE_MISSION, 1);
        TestGame.Boot(save);
        DataController.instance.UserProfile.UpdateCurrentMissionAmount(8);
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        ScenePlayController scene = ScenePlayController.instance;
        GameHost.Run("touch 360 1000");
        Assert.Contains("Text txtItemCollect \"8/10\"", Engine.Screen());
        Assert.DoesNotContain("tickItemCompleted", Engine.Screen());
        for (int i = 0; i < 3; i++)
        {
            scene.itemController.SpawnItem(IdItemInGame.BASE_ITEM, scene.shipController.transform.position + Vector3.up * 3f, null);
            AbsItemInGame item = scene.listItem.Last();
            GameHost.Run("wait 0.35");
            item.transform.position = scene.shipController.transform.position;
            GameHost.Run("wait 0.1");
        }
        // The third pickup is past the target and adds nothing.
        Assert.Contains("Text txtItemCollect \"10/10\"", Engine.Screen());
        Assert.Contains("<Image tickItemCompleted: tick_item_completed>", Engine.Screen());
        // Only the two pickups that counted reach the run's collection result.
        Assert.Equal(2, ResultCollection.Instance.itemCollect);
        GameHost.Run("wait 10");
        TestGame.NoErrors();

        TestGame.Boot(save);
        // The capped amount of 10, not 11, is what the next boot loads.
        Assert.Equal(10, DataController.instance.UserProfile.dataPlayer.currentMissionAmountCollection);
    }
}
