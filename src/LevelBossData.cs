/// <summary>
/// The level being played: its zone (road look and decorations), the experience an enemy drops and
/// the score at which its boss comes, the boss and its avatar.
/// </summary>
[System.Serializable]
public class LevelBossData
{
    public TypeZone typeZone;
    public IndexBoss idBoss = IndexBoss.BOSS_1;
    public int idSpriteBoss;
    public int expRivalDrop = 1;
    public int bossScore = 3000;
}
