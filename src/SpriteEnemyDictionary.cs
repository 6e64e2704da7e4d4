/// <summary>
/// Serializable dictionary subclass that maps each IdEnemy to a ListSprite.
/// </summary>
[System.Serializable]
public class SpriteEnemyDictionary : SerializableDictionary<IdEnemy, ListSprite>
{
    
}
