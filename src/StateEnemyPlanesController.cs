/*
 * Enemy controller with a single path-following move state. The state is attached once in
 * InitFisrt, then bound again and restarted on each Init.
 */
using UnityEngine;

public class StateEnemyPlanesController : AbsStateEnemyController
{
    public MoveToPathState moveToPathState;

    public override void InitFisrt()
    {
        moveToPathState = enemyController.mGameObj.AddComponent<MoveToPathState>();
    }

    public override void Init()
    {
        currentState = moveToPathState;
        currentState.Init(this);
        currentState.StartState();
        base.Init();
    }
}
