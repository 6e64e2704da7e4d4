/*
 * Boss controller with a single move state. InitFisrt attaches that state and binds it once, and
 * Init restarts it before the base setup runs. Subclasses change only which move-state type is
 * attached.
 */
using UnityEngine;

public class StateBossController : AbsStateEnemyController
{
    public BossMoveState bossMoveState;

    public override void InitFisrt()
    {
        bossMoveState = enemyController.mGameObj.AddComponent<BossMoveState>();
        bossMoveState.Init(this);
    }

    public virtual void SetIndexPattern(TypePattern typePattern)
    {
        bossMoveState.SetIndexPattern(typePattern);
    }

    public override void Init()
    {
        currentState = bossMoveState;
        currentState.StartState();
        base.Init();
    }
}
