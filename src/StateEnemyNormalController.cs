/*
 * Enemy controller that moves with a single forward-move state and passes bullet hits on to that
 * state.
 */
using UnityEngine;

public class StateEnemyNormalController : AbsStateEnemyController
{
    public MoveToForwardState moveToForwardState;

    public override void InitFisrt()
    {
        moveToForwardState = enemyController.mGameObj.AddComponent<MoveToForwardState>();
    }

    public override void Init()
    {
        currentState = moveToForwardState;
        // The state is bound to this controller on every Init, not only once. InitFisrt must run
        // first, or moveToForwardState is still null here.
        currentState.Init(this);
        currentState.StartState();
        base.Init();
    }

    public override void ColliderWithBullet()
    {
        moveToForwardState.MoveCollider();
    }
}
