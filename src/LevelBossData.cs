/// <summary>
/// The level being played: its zone (road look and decorations) and the experience an enemy drops.
/// </summary>
[System.Serializable]
public class LevelBossData
{
    public TypeZone typeZone;
    public int expRivalDrop = 1;
}
