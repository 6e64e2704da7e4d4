/// <summary>
/// A boss's move states; its members join with the bosses.
/// </summary>
[System.Serializable]
public class DataBossState
{
}
