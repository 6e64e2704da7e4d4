/// <summary>
/// Boss controller variant that attaches a BossDFAMoveState as its move state.
/// </summary>
public class StateBossDFA : StateBossController
{
    public override void InitFisrt()
    {
        bossMoveState = enemyController.mGameObj.AddComponent<BossDFAMoveState>();
        bossMoveState.Init(this);
    }
}
