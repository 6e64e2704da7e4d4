/// <summary>
/// Helios's move states, with its rocket shots per pattern.
/// </summary>
[System.Serializable]
public class DataBossHelios : DataBossState
{
    public PatternWithNumberRocket rockShoots;
}
