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
}
