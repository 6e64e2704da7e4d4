/// <summary>
/// The level being played: its zone (road look and decorations), the experience an enemy drops and
/// the score at which its boss comes.
/// </summary>
[System.Serializable]
public class LevelBossData
{
    public TypeZone typeZone;
    public int expRivalDrop = 1;
    public int bossScore = 3000;
}
