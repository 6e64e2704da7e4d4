/// <summary>
/// The avatar entry of the inventory, adding nothing to AbsItemInventory.
/// </summary>
public class DataInventoryAvatar : AbsItemInventory
{
}
