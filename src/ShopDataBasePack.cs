/*
 * An asset describing a shop pack: its reward and trade types, amounts, prices, and an optional
 * purchase limit tracked in player prefs.
 */
using UnityEngine;

public class ShopDataBasePack : ScriptableObject {

    public KeyLocalizationConfig keyLocalizationPackName;

    public ShopPackId idPack;
    public TradeType tradeType;
    public GoodType goodType;
    public TypeGift idGoodRewardType;
    public IdDrone idDroneBonus;
    public ConsumType consumType;
    public int packageStringIndex;
    public int[] amounts;
    public float[] prices;
    public bool isSale;

    public int limitedAmount = -1;

    const string TIME_BUY_PACK_ITEM = "TIME_BUY_PACK_ITEM_{0}";

    public int TimeBuyThisItem
    {
        get
        {
            // Keyed per pack id, e.g. idPack 3 reads TIME_BUY_PACK_ITEM_3, defaulting to 0
            // purchases.
            return PlayerPrefManager.GetInt(string.Format(TIME_BUY_PACK_ITEM, (int)idPack), 0);
        }

        set
        {
            PlayerPrefManager.SetInt(string.Format(TIME_BUY_PACK_ITEM, (int)idPack), value);
        }
    }

    public string PackName
    {
        get
        {
            return Localization.Get(keyLocalizationPackName.ToString());
        }
        private set
        {
        }
    }

    /// <summary>
    /// Uses the first entry only; an empty array throws.
    /// </summary>
    public virtual int GetAmount()
    {
        return amounts[0];
    }
    public virtual float GetPriceFloat()
    {
        return prices[0];
    }

    public virtual bool IsOwnThisIdPackage(int idPackage)
    {
        return packageStringIndex == idPackage;
    }

    public virtual bool IsAllowShow()
    {
		// && binds tighter than ||. A pack is therefore shown when it is under its limit (or the
		// limit is -1) and either it is not a fuel reward or the player's isUnlimitedEnergy is not
		// true.
		return (limitedAmount == -1 || TimeBuyThisItem < limitedAmount) && 
			( idGoodRewardType != TypeGift.UNLIMITED_FUEL &&
				idGoodRewardType != TypeGift.FUEL && 
				idGoodRewardType != TypeGift.MAX_FUEL || 
				DataController.instance.UserProfile.dataPlayer.isUnlimitedEnergy != true );
    }
}
