/// <summary>
/// Boss controller variant that attaches a BossHeliosMoveState as its move state.
/// </summary>
public class StateBossHelios : StateBossController
{
    public override void InitFisrt()
    {
        bossMoveState = enemyController.mGameObj.AddComponent<BossHeliosMoveState>();
        bossMoveState.Init(this);
    }
}
