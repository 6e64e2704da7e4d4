/// <summary>
/// Boss controller variant that attaches a BossJunkyJeepMoveState as its move state.
/// </summary>
public class StateBossJunkyJeppController : StateBossController
{
    public override void InitFisrt()
    {
        bossMoveState = enemyController.mGameObj.AddComponent<BossJunkyJeepMoveState>();
        bossMoveState.Init(this);
    }
}
