/// <summary>
/// Concrete non-generic subclass so Unity can serialize the dictionary.
/// </summary>
[System.Serializable]
public class IntIntDictionary : SerializableDictionary<int, int>
{
}
