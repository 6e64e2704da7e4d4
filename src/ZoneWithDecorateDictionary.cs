/// <summary>
/// Concrete non-generic subclass so Unity can serialize the dictionary.
/// </summary>
[System.Serializable]
public class ZoneWithDecorateDictionary : SerializableDictionary<TypeZone, ListGameObject>
{
}
