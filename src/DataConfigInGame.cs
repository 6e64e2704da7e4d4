using System.Collections.Generic;

/// <summary>
/// Fixed tables of the gameplay scene.
/// </summary>
public static class DataConfigInGame
{
    /// <summary>
    /// The enemy that a bonus level sends along its paths.
    /// </summary>
    public static readonly Dictionary<IdBonusLevel, IdEnemy> CONVER_ID_BONUS_LEVEL_TO_ID_ENEMY = new Dictionary<IdBonusLevel, IdEnemy>
    {
        { IdBonusLevel.FEVER1, IdEnemy.PLANE_FEVER_1 },
        { IdBonusLevel.FEVER2, IdEnemy.BOX_FEVER_2 }
    };

    /// <summary>
    /// A boss's entry in DataResourceInGame.listDataBoss and listDataBossMove.
    /// </summary>
    public static readonly Dictionary<int, int> HASH_ID_BOSS_TO_FILE_CONFIG = new Dictionary<int, int>
    {
        { (int)IndexBoss.BOSS_1, 0 },
        { (int)IndexBoss.BOSS_2, 1 },
        { (int)IndexBoss.BOSS_3, 2 },
        { (int)IndexBoss.BOSS_4, 3 }
    };
}
