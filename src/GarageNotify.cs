/*
 * Counts how many of the selected car's three guns have a next coin price the player's coins
 * cover, and sends that count to OnChangeStateNotify. Init lists coin and selected-car changes as
 * its triggers. With no selected car the count is 0.
 */
using UnityEngine;

/// <summary>
/// The garage badge: how many gun upgrades of the selected car the coins pay for (the side and
/// advance guns once bought with gems).
/// </summary>
public class GarageNotify : BaseNotify
{
    public override void Init(DataController dataController)
    {
        typeShows = new[] { USER_DATA_SIMPLE.COIN, USER_DATA_SIMPLE.ID_VEHICLE_SELECT };
        base.Init(dataController);
    }

    protected override void UpdateAllData()
    {
        DataPlayer dataPlayer = dataController.UserProfile.dataPlayer;
        VehicleInventory vehicle = dataController.UserProfile.GetDataVehicle(dataPlayer.idVehicleSelect);
        int number = 0;
        if (vehicle != null)
        {
            // HASH_ID_VEHICLE turns the car's id into its index in the shop list.
            ShopDataVehicle shopData = dataController.dataInput.listDataVehicle[DataConfig.HASH_ID_VEHICLE[vehicle.id]];
            number += IsEnough(shopData.quantityCoinUpgradeMachineGun, vehicle.levelMachineGun, dataPlayer.coin) ? 1 : 0;
            // A level of 0 means the gun is not owned, so it is not counted.
            number += vehicle.levelExtraGun > 0 && IsEnough(shopData.quantityCoinUpgradeExtraGun, vehicle.levelExtraGun, dataPlayer.coin) ? 1 : 0;
            number += vehicle.levelAdvanceGun > 0 && IsEnough(shopData.quantityCoinUpgradeAdvanceGun, vehicle.levelAdvanceGun, dataPlayer.coin) ? 1 : 0;
        }
        if (OnChangeStateNotify != null) OnChangeStateNotify(number);
    }

    private bool IsEnough(int[] prices, int level, long coin)
    {
        // prices[level] is the next upgrade's price, and a level at or past the array's end counts
        // as maxed. Example: prices {100, 200}, level 1, coin 250 gives true; level 2 gives false.
        return level < prices.Length && prices[level] <= coin;
    }
}
