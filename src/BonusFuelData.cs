/*
 * Asset with two bonus fuel values, made from the DataShop/DataBonusFuel menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataBonusFuel", fileName = "DataBonusFuel.asset")]
public class BonusFuelData : ScriptableObject
{
    public float distTimeBonus;
    public int quantityBonus;
}
