/// <summary>
/// Service keys. The ironSource app key is left blank: the SDK is a stand-in here.
/// </summary>
public static class Config
{
    public const string IRONSOURCE_APP_ID = "";
}
