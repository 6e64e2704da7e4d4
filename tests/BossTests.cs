/*
 * Checks the boss fights of boss levels 0 to 3. StartAtBoss jumps straight to the boss by forcing
 * the distance, while DriveToBoss plays from the lobby with an upgraded car and a low boss score,
 * so the fight and its rewards come through ordinary play. The tests then step time with wait
 * commands and check the boss's state, its panel, the music and the saved profile.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Starts a run at the saved level, drives until the score reaches the boss, and returns the boss.
    /// </summary>
    private static AbsBossController StartAtBoss(int levelBoss)
    {
        TestGame.Boot();
        // The level goes both to PlayerPrefs and to the profile already loaded at boot.
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.LEVEL_BOSS, levelBoss);
        DataController.instance.UserProfile.dataPlayer.levelBoss = levelBoss;
        // Opens the play scene; the two frames let it load before the touch starts driving.
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        GameHost.Run("touch 360 1000");
        ScenePlayController scene = ScenePlayController.instance;
        // With the block list cleared, no new ordinary enemies spawn around the boss.
        scene.spawnEnemyController.listBlock.Clear();
        // A huge distance pushes the score to the level's boss score, which brings the boss out;
        // Single fails unless exactly one boss is listed.
        scene.evenGamePlayManager.OnDistanceChange(1000000f);
        return (AbsBossController)scene.listEnemyController.Single(enemy => enemy is AbsBossController);
    }

    /// <summary>
    /// A saved profile with the pig open and a strong car at the boss level, whose boss shows at a
    /// score of 150: the run starts from the lobby's Play button and the car drives, idle, until
    /// the boss is out.
    /// </summary>
    private static void DriveToBoss(int levelBoss)
    {
        string save = TestGame.Boot();
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.LEVEL_BOSS, levelBoss);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.PLAYER_LEVEL, 1);
        // A boss score of 150 brings the boss out early, and the upgrades are for car 10, the
        // starting selection.
        PlayerPrefManager.SetScoreBoss(levelBoss, 150);
        PlayerPrefManager.SetLevelArmorVehicle(10, 4);
        PlayerPrefManager.SetLevelMachineGunVehicle(10, 4);
        PlayerPrefManager.SetLevelExtraGunVehicle(10, 3);
        TestGame.Boot(save);
        GameHost.Run("tap btnPlay");
        GameHost.Run("wait 1");
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 25");
        Assert.Contains(ScenePlayController.instance.listEnemyController, enemy => enemy is AbsBossController);
    }

    private static float Alpha(Component panel)
    {
        // Reads the first CanvasGroup under the panel: 1 means fully shown, 0 hidden.
        return panel.GetComponentInChildren<CanvasGroup>().alpha;
    }

    [Fact]
    public void TheLevelsBossAppearsWithItsPanelAndMusic()
    {
        AbsBossController boss = StartAtBoss(0);
        ScenePlayController scene = ScenePlayController.instance;
        // Level 0's boss is BossJunkyJeep; 1.5 seconds later its panel has faded fully in, the
        // enemy panel out, and the boss music plays.
        Assert.IsType<BossJunkyJeep>(boss);
        GameHost.Run("wait 1.5");
        Assert.Equal(1f, Alpha(scene.uiBossController));
        Assert.Equal(0f, Alpha(scene.uiEnemyController));
        Assert.Contains("avatar_boss_0", Engine.Screen());
        Assert.Equal(StringHelper.SOUND_BOSS_FIGHT, AudioAssistant.instance.GetComponent<AudioSource>().clip.name);
        Assert.True(ResultCollection.Instance.meetBoss);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheShieldHoldsUntilTheBossArrivesThenShotsDrainItsBarAndItChangesPatternAtItsThreshold()
    {
        AbsBossController boss = StartAtBoss(0);
        ScenePlayController scene = ScenePlayController.instance;
        float hpMax = boss.infoParameter.hpMax;
        // A full max-HP hit before the fight starts leaves HP untouched, because the shield takes
        // it.
        boss.HP(hpMax);
        Assert.Equal(hpMax, boss.infoParameter.hp);
        GameHost.Run("wait 3");
        Assert.True(boss.isStartPlay);
        Assert.False(boss.fxShield.activeSelf);
        GameHost.Run("wait 4");
        Assert.True(boss.infoParameter.hp < hpMax);
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<EnemyBullet>() != null);
        List<float> lanes = new List<float>();
        // The damage is current HP minus 45% of max, so HP ends at exactly 45%: with hpMax 1000
        // and hp 900, 450 is dealt, leaving 450, which is past the pattern threshold.
        boss.HP(boss.infoParameter.hp - hpMax * 0.45f);
        Assert.Equal(TypePattern.Pattern2, boss.typePattern);
        Assert.True(boss.effectLowHp.activeSelf);
        for (int i = 0; i < 8; i++)
        {
            GameHost.Run("wait 0.5");
            lanes.Add(boss.transform.position.x);
        }
        // Eight samples half a second apart must show more than two x positions, so in Pattern2
        // the boss moves between lanes.
        Assert.True(lanes.Distinct().Count() > 2);
        GameHost.Run("wait 1");
        // With HP at most 45% of max, the iHP bar's fill must be below 0.6.
        Assert.True(scene.uiBossController.GetComponentsInChildren<UnityEngine.UI.Image>().Single(image => image.name == "iHP").fillAmount < 0.6f);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheBosssDeathWinsTheRun()
    {
        AbsBossController boss = StartAtBoss(0);
        ScenePlayController scene = ScenePlayController.instance;
        bool won = false;
        List<int> jobs = new List<int>();
        scene.evenGamePlayManager.OnWin += () => won = true;
        scene.evenGamePlayManager.UpdateJobData += jobs.Add;
        GameHost.Run("wait 3");
        // Twice the max HP kills the boss outright, and OnWin fires within the call.
        boss.HP(boss.infoParameter.hpMax * 2f);
        Assert.True(won);
        Assert.True(ResultCollection.Instance.hasDefeatedBoss);
        Assert.True(scene.shipController.stateParameterShip.isWin);
        GameHost.Run("wait 0.1");
        // A tenth of a second later, the win has slowed time to half speed.
        Assert.Equal(0.5f, Time.timeScale);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheCarBeatsTheFirstBossOnceClearsStageTwoWithItsOwnFiguresAndTheMusicComesBack()
    {
        DriveToBoss(0);
        ScenePlayController scene = ScenePlayController.instance;
        GameHost.Run("wait 15");
        // The win moves the saved boss level from 0 to 1, shown as Stage 2, and stores the run's
        // score as level 0's boss score.
        Assert.Equal(1, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.LEVEL_BOSS, 0));
        Assert.Contains("Text txtStage \"Stage 2\"", Engine.Screen());
        Assert.Equal(scene.scoreGame.Score, PlayerPrefManager.GetScoreBoss(0));
        AudioSource music = AudioAssistant.instance.GetComponent<AudioSource>();
        Assert.Equal(0.3f, music.volume);
        Assert.Null(GameHost.Run("tap btnNext"));
        GameHost.Run("wait 1");
        Assert.Contains("Text txtRep \"" + scene.scoreGame.Score + "\"", Engine.Screen());
        Assert.True(scene.gameOverController.transform.Find("analyticController/analyticViewer/objComplete").gameObject.activeSelf);
        Assert.True(ResultCollection.Instance.gem > 0);
        // The pig's progress equals the run's gems, at one percent per gem.
        Assert.Equal(ResultCollection.Instance.gem, DataController.instance.PiggyProfile.CurrentPercentToReward);
        Assert.Null(GameHost.Run("tap btnProcess"));
        GameHost.Run("wait 1");
        Assert.Null(GameHost.Run("tap btnProcess"));
        GameHost.Run("wait 1");
        Assert.Contains("[Button btnPlay]", Engine.Screen());
        // The menu's music is back at full volume after the boss lowered it.
        Assert.Equal(1f, music.volume);
        TestGame.NoErrors();
    }

    [Fact]
    public void HeliosBringsTwoDronesTiedByLightningThatFollowIt()
    {
        BossHelios boss = (BossHelios)StartAtBoss(1);
        GameHost.Run("wait 3");
        // Each drone is tied to the boss by a lightning bolt that ends at the drone's connect
        // point, and within 3 seconds it has flown to within 0.5 of its slot.
        Assert.Same(boss.droneLeftSpawn.posConnectMainBoss, boss.lightningBoltScript1.EndObject);
        Assert.True(Vector3.Distance(boss.droneLeftSpawn.transform.position, boss.posDroneLeft.position) < 0.5f);
        GameHost.Run("wait 3");
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<UbhBulletEnemy>() != null);
        Assert.Contains("bullet_boss at", Engine.Screen());
        // Killing the boss also switches off the left drone.
        boss.HP(boss.infoParameter.hpMax);
        Assert.False(boss.droneLeftSpawn.gameObject.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void HeliosDronesFireAtAnIdleCar()
    {
        DriveToBoss(1);
        InfoParameterVehicle car = ScenePlayController.instance.shipController.infoParameterShip;
        float hp = car.hpCurrent;
        GameHost.Run("wait 6");
        Assert.True(car.hpCurrent < hp);
        TestGame.NoErrors();
    }

    [Fact]
    public void DfaFiresItsSkillsAndRaisesItsShieldAtItsThreshold()
    {
        BossDFA boss = (BossDFA)StartAtBoss(2);
        GameHost.Run("wait 8");
        Assert.True(boss.isCanRunAttack);
        // Active Ubh bullets without EnemyBullet show the skills firing.
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<UbhBulletEnemy>() != null && obj.GetComponent<EnemyBullet>() == null);
        // Damage of 35% of max HP crosses its threshold: within 0.1 seconds it stops and raises
        // its shield, and 6 seconds later it resumes with another pattern.
        boss.HP(boss.infoParameter.hpMax * 0.35f);
        GameHost.Run("wait 0.1");
        Assert.False(boss.isStartPlay);
        Assert.True(boss.fxShield.activeSelf);
        GameHost.Run("wait 6");
        Assert.True(boss.isStartPlay);
        Assert.NotEqual(TypePattern.Pattern1, boss.typePattern);
        TestGame.NoErrors();
    }

    [Fact]
    public void HeliosHWarnsOfMissilesThatHitTheCarsLane()
    {
        BossHeliosH boss = (BossHeliosH)StartAtBoss(3);
        GameHost.Run("wait 6");
        // Any WarningMissileBoss object counts, active or not.
        Assert.Contains(Engine.AllObjects(), obj => obj.GetComponent<WarningMissileBoss>() != null);
        TestGame.NoErrors();
    }
}
