/*
 * Forward-moving state controller whose state is bound once in InitFisrt. Init only restarts the
 * state and sets isInit itself, without calling the base Init that its parent calls.
 */
using UnityEngine;

public class StoneStateController : StateEnemyNormalController
{
    public override void InitFisrt()
    {
        moveToForwardState = enemyController.mGameObj.AddComponent<MoveToForwardState>();
        moveToForwardState.Init(this);
    }

    public override void Init()
    {
        currentState = moveToForwardState;
        currentState.StartState();

        isInit = true;
    }
}
