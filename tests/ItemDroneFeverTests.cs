using System.Linq;
using UnityEngine;
using Xunit;

public class ItemDroneFeverTests
{
    /// <summary>
    /// A saved profile owning the freeze drone, both fever pickups and an upgraded car holds the car
    /// in the middle lane for two minutes: its kills drop the pickups, which the car collects and
    /// applies, and the run speeds up.
    /// </summary>
    [Fact]
    public void ARunInOneLaneCollectsTheDropsOfItsKills()
    {
        ScenePlayController scene = TestGame.StartRun(() =>
        {
            PlayerPrefs.SetInt("QUANTITY_DRONE_6", 1);
            PlayerPrefs.SetInt("QUANTITY_PICK_UP_102", 1);
            PlayerPrefs.SetInt("QUANTITY_PICK_UP_106", 1);
            PlayerPrefManager.SetLevelArmorVehicle(10, 4);
            PlayerPrefManager.SetLevelMachineGunVehicle(10, 4);
            PlayerPrefManager.SetLevelExtraGunVehicle(10, 3);
        });
        StateParameterVehicle state = scene.shipController.stateParameterShip;
        GameObject slot = scene.uiDroneController.GetComponent<UI_DroneViewer>().droneElements[0].gameObject;
        int planesDown = 0, feverEnded = -1;
        bool droneShown = false, droneGone = false, scoreBoost = false, frozen = false;
        scene.evenGamePlayManager.OnEnemyDie += (enemy, score) => planesDown += enemy is AbsPlanesController ? 1 : 0;
        GameHost.Run("touch 360 1000");
        for (int second = 1; second <= 120; second++)
        {
            GameHost.Run("wait 1");
            droneGone |= droneShown && !slot.activeSelf;
            droneShown |= slot.activeSelf;
            frozen |= slot.activeSelf && scene.gameSpeedWithFreezeDrone < 1f && state.isBoostingFreeze;
            scoreBoost |= state.is2xCoin;
            if (feverEnded < 0 && planesDown > 0 && !state.isFever1)
            {
                feverEnded = second;
            }
            if (second == feverEnded + 4)
            {
                // Out of its immunity the car outlives the planes that the pods left.
                Assert.False(state.isDie);
                Assert.DoesNotContain(scene.listEnemyController, enemy => enemy is AbsPlanesController);
            }
        }
        Assert.True(planesDown >= 5);
        Assert.InRange(feverEnded, 1, 110);
        Assert.True(droneShown && droneGone && scoreBoost && frozen);
        Assert.Equal(1f, scene.gameSpeedWithFreezeDrone);
        Assert.True(PlayerPrefManager.GetQuantityJob(220, 0) > 0);
        Assert.True(PlayerPrefManager.GetQuantityJob(222, 0) + PlayerPrefManager.GetQuantityJob(201, 0) > 0);
        Assert.True(ResultCollection.Instance.gem > 0 && ResultCollection.Instance.xp > 0);
        // Past a game speed of 1.6 the fever pickup can start fever 2.
        Assert.True(scene.gameSpeed > ItemController.GAME_SPEED_MIN_SPAWN_ITEM_FEVER_2);
        Assert.Contains(IdBonusLevel.FEVER2, Enumerable.Range(0, 8).Select(i => scene.feverSpawnController.RequestSpawn()));
        TestGame.NoErrors();
    }

    /// <summary>
    /// A saved car whose main gun fires six bullets holds the middle lane: the drops of its kills
    /// show on the screen, and once it collects the power-up its volleys leave from seven slots.
    /// </summary>
    [Fact]
    public void AGunFiveCarShowsItsDropsAndFiresSevenBulletsWithThePowerUp()
    {
        ScenePlayController scene = TestGame.StartRun(() =>
        {
            PlayerPrefManager.SetLevelArmorVehicle(10, 5);
            PlayerPrefManager.SetLevelMachineGunVehicle(10, 5);
        });
        string seen = "";
        GameHost.Run("touch 360 1000");
        for (int step = 0; step < 120 && !scene.shipController.stateParameterShip.isPowerUp; step++)
        {
            GameHost.Run("wait 0.5");
            seen += Engine.Screen();
        }
        GameHost.Run("wait 1");
        Assert.Equal(7, TestGame.BulletXs().Length);
        Assert.All(new[] { "item_money at", "item_xp at", "item_power_up at" }, sprite => Assert.Contains(sprite, seen));
        TestGame.NoErrors();
    }

    [Fact]
    public void DronesNeedAnInventoryAndAtMostTwo()
    {
        ScenePlayController scene = TestGame.StartRun();
        Assert.False(scene.itemController.CanSpawn(IdItemInGame.DRONE));
        ScenePlayController owned = TestGame.StartRun(() => PlayerPrefs.SetInt("QUANTITY_DRONE_0", 1));
        Assert.True(owned.itemController.CanSpawn(IdItemInGame.DRONE));
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        Assert.Equal(2, owned.itemController.GetNumberItemCurrent((int)IdItemInGame.DRONE));
        Assert.False(owned.itemController.CanSpawn(IdItemInGame.FEVER));
        TestGame.NoErrors();
    }
}
