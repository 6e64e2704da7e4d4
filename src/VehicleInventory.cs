/// <summary>
/// An owned car: its upgrade levels, gun set and skins.
/// </summary>
public class VehicleInventory : AbsItemInventory
{
    public int levelAmor;
    public int baseLevelMachineGun;
    public int baseLevelSideGun;
    public int baseLevelAdvanceGun;
    public IndexGunSet indexGunAdvance;
    public bool[] listStateUnlockSkin;
    public int currentSkin;

    public int levelMachineGun => baseLevelMachineGun;
    public int levelExtraGun => baseLevelSideGun;
    public int levelAdvanceGun => baseLevelAdvanceGun;

    public VehicleInventory(int skinCount)
    {
        listStateUnlockSkin = new bool[skinCount];
    }
}
