using System.Collections.Generic;

/// <summary>
/// A second-generation boss's attack plan: each pattern's states, and how it moves between them
/// (one loop move for the whole fight, or the moves that its states give).
/// </summary>
[System.Serializable]
public class InfoAttackBossH
{
    public Dictionary<TypePattern, InfoAttackPattern> DataBossAttack;
    public bool isMoveLoop;
    public TypeMoveBossH typeMoveLoop;
    public MoveEllipse moveEllipse;
}
