using UnityEngine;

public class StoneStateController : StateEnemyNormalController
{
    public MoveToForwardState moveToForwardSate;

    public override void InitFisrt()
    {
        moveToForwardSate = enemyController.mGameObj.AddComponent<MoveToForwardState>();
        moveToForwardSate.Init(this);
    }

    public override void Init()
    {
        currentState = moveToForwardSate;
        currentState.StartState();

        isInit = true;
    }
}
