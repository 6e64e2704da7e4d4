/*
 * Shop item asset holding an id, gold and diamond prices and a localization key; the display name
 * is looked up again on every read.
 */
using UnityEngine;

public class AbsItemShop : ScriptableObject
{
    public int id;
    public string nameItem
    {
        get
        {
            return Localization.Get(keyLocalizationName.ToString());
        }
        private set { }
    }
    public KeyLocalizationConfig keyLocalizationName;
    public int priceGold;
    public int priceDiamond;
}
