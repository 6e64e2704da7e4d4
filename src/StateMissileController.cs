/*
 * Missile controller with a single forward-move state. InitFisrt attaches the missile subclass,
 * which is stored in a field of the base forward-move type.
 */
using UnityEngine;

public class StateMissileController : AbsStateEnemyController
{
    public MoveToForwardState moveToForwardState;

    public override void InitFisrt()
    {
        moveToForwardState = enemyController.mGameObj.AddComponent<MissileMoveToForwardState>();
    }

    public override void Init()
    {
        currentState = moveToForwardState;
        currentState.Init(this);
        currentState.StartState();
        base.Init();
    }
}
