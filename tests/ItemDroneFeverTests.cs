using System.Linq;
using UnityEngine;
using Xunit;

public class ItemDroneFeverTests
{
    /// <summary>
    /// Boots, lets the profile own what the test needs, starts a run and holds the finger down.
    /// </summary>
    private static ScenePlayController StartRun(bool ownDrone = false, bool unlockFever = false, IdDrone drone = IdDrone.DRONE_NORMAL)
    {
        TestGame.Boot();
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        if (ownDrone)
        {
            dataPlayer.listDroneInventory.Add(new DroneInventory { id = (int)drone, quantity = 1, level = 1 });
        }
        if (unlockFever)
        {
            dataPlayer.listPickUpInventory.Add(new PickupInventory { id = 102, quantity = 1, level = 1 });
        }
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 1");
        return ScenePlayController.instance;
    }

    /// <summary>
    /// Drops an item as a dying enemy does, and once it can be eaten puts it on the car.
    /// </summary>
    private static AbsItemInGame DropAndCollect(ScenePlayController scene, IdItemInGame id)
    {
        scene.itemController.SpawnItem(id, scene.shipController.transform.position + Vector3.up * 3f, null);
        AbsItemInGame item = scene.listItem.Last();
        GameHost.Run("wait 0.35");
        item.transform.position = scene.shipController.transform.position;
        GameHost.Run("wait 0.1");
        return item;
    }

    [Fact]
    public void DropsAreCollectedMagnetPullsAndNitroBoosts()
    {
        ScenePlayController scene = StartRun();
        int gems = ResultCollection.Instance.gem;
        AbsItemInGame gem = DropAndCollect(scene, IdItemInGame.GEM);
        Assert.IsType<GemItem>(gem);
        Assert.False(gem.gameObject.activeSelf);
        Assert.Equal(gems + 1, ResultCollection.Instance.gem);

        DropAndCollect(scene, IdItemInGame.MAGNET);
        Assert.True(scene.shipController.stateParameterShip.isMagnetting);
        // During the magnet's countdown a second pickup is blocked and drops money instead.
        scene.itemController.SpawnItem(IdItemInGame.BOOSTER_NITRO, new Vector3(2f, 4f, 0f), null);
        AbsItemInGame money = scene.listItem.Last();
        Assert.IsType<BankItem>(money);
        Assert.True(money.moveLikeMagnet);
        int coins = ResultCollection.Instance.coin;
        GameHost.Run("wait 2");
        Assert.False(money.gameObject.activeSelf);
        Assert.Equal(coins + 10, ResultCollection.Instance.coin);

        GameHost.Run("wait 5");
        Assert.False(scene.shipController.stateParameterShip.isMagnetting);
        DropAndCollect(scene, IdItemInGame.BOOSTER_NITRO);
        Assert.True(scene.shipController.stateParameterShip.isBoosting);
        TestGame.NoErrors();
    }

    [Fact]
    public void DronesNeedAnInventoryAndAtMostTwo()
    {
        ScenePlayController scene = StartRun();
        Assert.False(scene.itemController.CanSpawn(IdItemInGame.DRONE));
        ScenePlayController owned = StartRun(ownDrone: true);
        Assert.True(owned.itemController.CanSpawn(IdItemInGame.DRONE));
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        owned.itemController.SpawnItem(IdItemInGame.DRONE, Vector3.zero, null);
        Assert.Equal(2, owned.itemController.GetNumberItemCurrent((int)IdItemInGame.DRONE));
        Assert.False(owned.itemController.CanSpawn(IdItemInGame.FEVER));
        TestGame.NoErrors();
    }

    [Fact]
    public void OwnedDroneSpawnsShootsAndExpiresWithItsHudSlot()
    {
        ScenePlayController scene = StartRun(ownDrone: true);
        DropAndCollect(scene, IdItemInGame.DRONE);
        Assert.Single(scene.listDroneController);
        GameObject slot = scene.uiDroneController.GetComponent<UI_DroneViewer>().droneElements[0].gameObject;
        Assert.True(slot.activeSelf);
        GameHost.Run("wait 1");
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<DroneBullet>() != null);
        GameHost.Run("wait 10");
        Assert.Empty(scene.listDroneController);
        Assert.False(slot.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void OwnedFreezeDroneSlowsTheRoadAndEnemiesThenExpires()
    {
        ScenePlayController scene = StartRun(ownDrone: true, drone: IdDrone.DRONE_FREEZE);
        DropAndCollect(scene, IdItemInGame.DRONE);
        Assert.IsType<FreezeDroneController>(Assert.Single(scene.listDroneController));
        GameHost.Run("wait 2");
        Assert.True(scene.gameSpeedWithFreezeDrone < 1f);
        Assert.True(scene.shipController.stateParameterShip.isBoostingFreeze);
        GameHost.Run("wait 10");
        Assert.Empty(scene.listDroneController);
        Assert.Equal(1f, scene.gameSpeedWithFreezeDrone);
        TestGame.NoErrors();
    }

    [Fact]
    public void FeverStartsAndEnds()
    {
        ScenePlayController scene = StartRun(unlockFever: true);
        IdBonusLevel started = IdBonusLevel.FEVER2, ended = IdBonusLevel.FEVER2;
        scene.evenGamePlayManager.OnStartBonusLevel += id => started = id;
        scene.evenGamePlayManager.OnEndBonusLevel += id => ended = id;
        DropAndCollect(scene, IdItemInGame.FEVER);
        Assert.Equal(IdBonusLevel.FEVER1, started);
        Assert.True(scene.shipController.stateParameterShip.isFever1);
        Assert.True(scene.shipController.stateParameterShip.isMagnetting);
        GameHost.Run("wait 3");
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<TempestBullet>() != null);
        GameHost.Run("wait 3");
        Assert.Equal(IdBonusLevel.FEVER1, ended);
        Assert.False(scene.shipController.stateParameterShip.isFever1);
        // The pods stop with the fever: no missile is left or launched.
        GameHost.Run("wait 3");
        Assert.DoesNotContain(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<TempestBullet>() != null);
        TestGame.NoErrors();
    }
}
