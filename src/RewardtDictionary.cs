/// <summary>
/// Concrete non-generic subclass so Unity can serialize an offer's rewards: amount by gift type.
/// </summary>
[System.Serializable]
public class RewardtDictionary : SerializableDictionary<TypeGift, int>
{
}
