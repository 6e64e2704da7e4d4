/// <summary>
/// Each pattern's rocket shot.
/// </summary>
[System.Serializable]
public class PatternWithNumberRocket : SerializableDictionary<TypePattern, InfoRocketShoot>
{
}
