/// <summary>
/// A middle pack of the gem shop: an icon with its amount and price.
/// </summary>
public class ShopDataMiddlePack : ShopDataBasePack
{
    /// <summary>
    /// Index into DataResource.listMiddleGemPackAvatar.
    /// </summary>
    public int avatarMid;
}
