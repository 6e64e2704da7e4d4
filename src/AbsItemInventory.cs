/// <summary>
/// One inventory item id with a stack count; AddItem adds the given amount, negative values
/// included, without bounds checks.
/// </summary>
public class AbsItemInventory
{  
    public int id;
    public int quantity;
    public void AddItem(int inputQuantity)
    {
        quantity += inputQuantity;
    }
}
