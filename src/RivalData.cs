/// <summary>
/// One rival of the ranking, named from DataPlayer.playerNames.
/// </summary>
public class RivalData
{
    public string Name;
    public int Score;
    public int ScoreChange;
    public int IdSprite;
    public bool played;
    public bool IsBoss;
    public bool isAppear;
}
