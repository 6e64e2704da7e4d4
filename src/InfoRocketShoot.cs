/// <summary>
/// A pattern's rocket shot: whether its random lanes follow the player's lane.
/// </summary>
[System.Serializable]
public class InfoRocketShoot
{
    public bool followingPlayer;
}
