/*
 * Pick-up shop asset from the editor menu: coin upgrade, duration and value arrays plus
 * distanceAndMaxItem.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataPickUp", fileName = "PickUp_1.asset")]
public class ShopDataPickUp : AbsItemShop
{
    public int[] quanityCoinUpgrade;
    public int[] duration;
    public float[] value;
    public IntIntDictionary distanceAndMaxItem;
}
