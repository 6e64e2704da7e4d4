/// <summary>
/// Runtime flags for one enemy. Init clears the die, end-game, path-finished, played-sound and
/// out-of-camera flags.
/// </summary>
public class StateParameterEnemy
{
    public bool isDie;
    public bool isEndGame;
    public bool isFinishMoveToPath;
    public bool isShooting;
    public bool playedSound;
    public bool outedCamera;

    public void Init(AbsEnemyController enemyController)
    {
        isDie = false;
        isEndGame = false;
        isFinishMoveToPath = false;
        playedSound = false;
        outedCamera = false;
    }
}
