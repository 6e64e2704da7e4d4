/*
 * Enemy state machine base. Nothing runs until Init sets isInit; after that, each UpdateState
 * forwards to the current state. StopStateController stops the forwarding again.
 */
using UnityEngine;

public class AbsStateEnemyController : StateControllerFsm
{
    public AbsEnemyController enemyController;
    public virtual void InitFisrt()
    {
    }
    public IntroEnemyState introState;

    public override void Init()
    {
        isInit = true;
    }

    public override void UpdateState()
    {
        if (!isInit)
            return;
        // Requires currentState to be assigned whenever isInit is true.
        currentState.UpdateState();
    }

    public virtual void ColliderWithBullet()
    {

    }

    public virtual void StopStateController()
    {
        isInit = false;
    }
}
