using System.Collections.Generic;

/// <summary>
/// A boss's move states: its entry speed, each pattern's moves, and the share of HP lost at which
/// each pattern gives way to the next.
/// </summary>
[System.Serializable]
public class DataBossState
{
    public float speedAppear;
    public Dictionary<TypePattern, InfoPattern> listPattern;
    public Dictionary<TypePattern, float> percentHpChangePattern;
}
