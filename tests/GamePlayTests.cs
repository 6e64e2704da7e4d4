/*
 * Checks the player's control of a run: holding to drive, steering, lanes, guns, damage and the
 * screen dump. Drags to 0 and 720 reach the road sides, and 360 is where the car starts, so the
 * tests compare the car's x with finger positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    private static int BulletsFlying()
    {
        return Engine.AllObjects().Count(obj => obj.activeInHierarchy && obj.GetComponent<UbhBullet>() != null);
    }

    [Fact]
    public void RunDrivesSteersShootsAndSlowsOnRelease()
    {
        ScenePlayController scene = TestGame.StartRun();
        GameHost.Run("wait 2");
        // Before the first touch, the hold-to-start overlay shows and nothing fires.
        Assert.True(scene.holdToStartController.gameObject.activeSelf);
        Assert.Equal(0, BulletsFlying());
        float xStart = scene.shipController.transform.position.x;
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 5");
        Assert.False(scene.holdToStartController.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(BulletsFlying() > 0);
        GameHost.Run("drag 200 1000");
        GameHost.Run("wait 5");
        Assert.True(scene.shipController.transform.position.x < xStart - 1f);
        float distance = scene.backgroundManager.GetDistance();
        Assert.True(distance > 10f);
        GameHost.Run("release");
        GameHost.Run("wait 2");
        // Releasing slows time to a tenth and brings the overlay back, yet the distance still
        // grows.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(scene.backgroundManager.GetDistance() > distance);
        Assert.True(scene.holdToStartController.gameObject.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void SteeringStopsAtTheRoadSide()
    {
        ScenePlayController scene = TestGame.StartRun();
        GameHost.Run("touch 360 1000");
        GameHost.Run("drag 0 1000");
        GameHost.Run("wait 1");
        // Drags past the road stop the car at the side markers, to three decimals.
        Assert.Equal(scene.listDetectSideMap[0].transform.position.x, scene.shipController.transform.position.x, 3);
        GameHost.Run("drag 720 1000");
        GameHost.Run("wait 1");
        Assert.Equal(scene.listDetectSideMap[1].transform.position.x, scene.shipController.transform.position.x, 3);
        TestGame.NoErrors();
    }

    [Theory]
    [InlineData(1f, 0.3f)]
    [InlineData(2f, 0.6f)]
    public void ASwipeMovesTheCarTheFingersMoveTimesTheSensitivity(float sensitivity, float move)
    {
        ScenePlayController scene = TestGame.StartRun(() => PlayerPrefs.SetFloat(USER_DATA_SIMPLE.SENSITIVITY.ToString(), sensitivity));
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 1");
        GameHost.Run("drag 330 1000");
        GameHost.Run("wait 1");
        // A 30-pixel drag left, from 360 to 330, moves the car 0.3 units at sensitivity 1 and 0.6
        // at sensitivity 2.
        Assert.Equal(-move, scene.shipController.transform.position.x, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void ThreeBulletsLeaveCentredOnTheCarAndTheSideGunsBesideIt()
    {
        TestGame.StartRun(() =>
        {
            PlayerPrefManager.SetLevelMachineGunVehicle(DataController.instance.UserProfile.dataPlayer.idVehicleSelect, 2);
            PlayerPrefManager.SetLevelExtraGunVehicle(DataController.instance.UserProfile.dataPlayer.idVehicleSelect, 1);
        });
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 4");
        // Machine gun level 2 puts three bullets at -0.25, 0 and 0.25; extra gun level 1 adds side
        // bullets at -0.5 and 0.5.
        Assert.Equal(new[] { -0.5f, -0.25f, 0f, 0.25f, 0.5f }, TestGame.BulletXs());
        TestGame.NoErrors();
    }

    [Fact]
    public void ACarInEachOfTheFiveLanesIsReportedInItsOwnLane()
    {
        ScenePlayController scene = TestGame.StartRun();
        GameHost.Run("touch 360 1000");
        for (int lane = 0; lane < 5; lane++)
        {
            GameHost.Run("drag " + (160 + lane * 100) + " 1000");
            GameHost.Run("wait 0.5");
            float x = scene.shipController.transform.position.x;
            // Drags to 160, 260 and so on up to 560 put the car at x -2 to 2: 160 is 200 pixels
            // left of 360, giving x -2 and lane 0.
            Assert.Equal(lane - 2f, x, 2);
            Assert.Equal((Lane)lane, (Lane)scene.detechWhereCol.DetectWhereLane(x));
        }
        TestGame.NoErrors();
    }

    [Fact]
    public void TheScreenShowsTheCarEnemiesAoeBulletsHpBarAndDecorationsAtTheirEdges()
    {
        TestGame.StartRun(() => PlayerPrefManager.SetIndexGunSetVehicle(DataController.instance.UserProfile.dataPlayer.idVehicleSelect, (int)IndexGunSet.AOE));
        GameHost.Run("touch 360 1000");
        string seen = "";
        // Collects a screen dump each second, for at most 180 seconds, until decorate_5 has been
        // seen.
        for (int i = 0; i < 180 && !seen.Contains("decorate_5 at "); i++)
        {
            GameHost.Run("wait 1");
            seen += GameHost.Run("screen");
        }
        Assert.Contains("<Skeleton Vehicle: car_play_0 at ", seen);
        Assert.Matches(@"<Sprite srEnemy: enemy_\w+ at -?[\d.]+,-?[\d.]+>", seen);
        Assert.Matches(@"<Image imgHpBar: hp_bar fill 0\.\d+>", seen);
        Assert.Contains(": bullet_aoe at ", seen);
        Assert.Contains("decorate_5 at 3.5,", seen);
        // Fails on any decorate_5 not followed by 3.5, or any decorate_4 or decorate_7 not
        // followed by -3.5, so every sighting must sit at its edge.
        Assert.DoesNotMatch(@"decorate_5 at (?!3\.5,)|decorate_[47] at (?!-3\.5,)", seen);
        TestGame.NoErrors();
    }

    [Fact]
    public void DamageTakesArmourFirstAndDeathEndsTheRun()
    {
        ScenePlayController scene = TestGame.StartRun();
        AbsVehicleController ship = scene.shipController;
        InfoParameterVehicle info = ship.infoParameterShip;
        bool died = false;
        scene.evenGamePlayManager.OnDie += () => died = true;
        info.AddAmor(10f);
        // With 10 armour, a hit of 15 empties the armour and leaves HP full; the 5 over is not
        // carried on.
        ship.HP(15f);
        Assert.Equal(0f, info.amor);
        Assert.Equal(info.hpMax, info.hpCurrent);
        ship.HP(5f);
        Assert.Equal(info.hpMax - 5f, info.hpCurrent);
        ship.itemVehicleController.ActiveBooster(1f);
        // While the booster runs, a hit does nothing.
        ship.HP(5f);
        Assert.Equal(info.hpMax - 5f, info.hpCurrent);
        GameHost.Run("wait 1.5");
        // The 1.5-second wait outlasts the booster, so a max-HP hit kills: OnDie fires, the hit
        // effect shows and the hold overlay stays hidden.
        ship.HP(info.hpMax);
        Assert.True(died);
        Assert.True(scene.uiScenePlayManager.fxOverHit.activeSelf);
        Assert.False(scene.holdToStartController.gameObject.activeSelf);
        GameHost.Run("wait 1");
        TestGame.NoErrors();
    }
}
