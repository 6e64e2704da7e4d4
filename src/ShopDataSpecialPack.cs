/// <summary>
/// A special pack of the gem shop: a banner that may carry a coin bonus, and the sale prices
/// (specialPackInfor) a timed offer switches it to.
/// </summary>
public class ShopDataSpecialPack : ShopDataBasePack
{
    /// <summary>
    /// Index into DataResource.listSpecialGemPackAvatar.
    /// </summary>
    public int avatarSpecial;
    public KeyLocalizationConfig keyLocalizationDes;
    public bool isOneTimeOffer;
    public SpecialPackInfor[] specialPackInfor;

    /// <summary>
    /// Coins given on top of the pack; 0 means no bonus.
    /// </summary>
    public int AmountCoinBonus;

    public bool IsHaveBonus
    {
        get { return AmountCoinBonus > 0; }
    }

    public string Description
    {
        get { return Localization.Get(keyLocalizationDes.ToString()); }
    }

    /// <summary>
    /// A pack is also bought through the store products of its sale prices.
    /// </summary>
    public override bool IsOwnThisIdPackage(int idPackage)
    {
        if (base.IsOwnThisIdPackage(idPackage))
            return true;
        foreach (SpecialPackInfor infor in specialPackInfor)
        {
            if (infor.packageStringIndex == idPackage)
                return true;
        }
        return false;
    }
}
