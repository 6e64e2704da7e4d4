/// <summary>
/// Non-generic serializable subclass of SerializableDictionary that maps strings to strings.
/// </summary>
[System.Serializable]
public class StringStringDictionary : SerializableDictionary<string, string>
{
    
}
