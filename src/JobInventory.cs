/// <summary>
/// An inventory entry for jobs that adds nothing to AbsItemInventory.
/// </summary>
public class JobInventory : AbsItemInventory
{
}
