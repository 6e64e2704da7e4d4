using UnityEngine;

/// <summary>
/// Each upgrade array holds the coin price of the next level: its length is the top level.
/// </summary>
[CreateAssetMenu(menuName = "DataShop/DataVehicle", fileName = "Vehicle_1.asset")]
public class ShopDataVehicle : AbsItemShop
{
    public int[] listQuantityGemUnlockSkin;
    public int[] quantityCoinUpgradeMachineGun;
    public int[] quantityCoinUpgradeExtraGun;
    public int[] quantityCoinUpgradeAdvanceGun;
    public float factorPointDistance;
    public float factorPointDestroyEnemy;
    public int factorCashValue;
}
