using UnityEngine;

/// <summary>
/// Each upgrade array holds the coin price of the next level: its length is the top level. The
/// first side and advance gun level costs gems instead.
/// </summary>
[CreateAssetMenu(menuName = "DataShop/DataVehicle", fileName = "Vehicle_1.asset")]
public class ShopDataVehicle : AbsItemShop
{
    public KeyLocalizationConfig keyLocalizationDescription;
    public TypeUnlockVehicle typeUnlock;
    public int PriceCarGem;
    public int levelUnlock;
    public int sideGunUnlockCostGem;
    public int AdvanceGunUnlockCostGem;
    public int[] listQuantityGemUnlockSkin;
    public int[] quantityCoinUpgradeArmor;
    public int[] quantityCoinUpgradeMachineGun;
    public int[] quantityCoinUpgradeExtraGun;
    public int[] quantityCoinUpgradeAdvanceGun;
    public float factorPointDistance;
    public float factorPointDestroyEnemy;
    public int factorCashValue;

    public string description
    {
        get
        {
            return Localization.Get(keyLocalizationDescription.ToString());
        }
    }
}
