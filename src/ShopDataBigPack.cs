/// <summary>
/// A big pack of the gem shop: a banner with its name and description.
/// </summary>
public class ShopDataBigPack : ShopDataBasePack
{
    /// <summary>
    /// Index into DataResource.listBigGemPackAvatar.
    /// </summary>
    public int avatarBig;
    public KeyLocalizationConfig keyLocalizationDes;

    public string Description
    {
        get { return Localization.Get(keyLocalizationDes.ToString()); }
    }
}
