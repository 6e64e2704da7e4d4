/// <summary>
/// Inventory entry for a pickup, carrying the level it has reached.
/// </summary>
public class PickupInventory : AbsItemInventory
{
    public int level;
}
