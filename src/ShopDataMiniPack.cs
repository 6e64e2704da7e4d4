/// <summary>
/// A mini pack of the gem shop: an icon with its amount and price.
/// </summary>
public class ShopDataMiniPack : ShopDataBasePack
{
    /// <summary>
    /// Index into DataResource.listMiniGemPackAvatar.
    /// </summary>
    public int avatarMini;
}
