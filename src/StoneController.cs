/*
 * Enemy controller for stones. InitConstant attaches and prepares a StoneStateController. Init
 * places the stone, resets its parameters, takes its move speed from the enemy data after
 * infoParameter.Init, and starts the state controller.
 */
using UnityEngine;

public class StoneController : AbsEnemyController
{
    public override void InitConstant()
    {
        stateController = mGameObj.AddComponent<StoneStateController>();
        stateController.enemyController = this;
        stateController.InitFisrt();
    }

    public override void Init(ScenePlayController sceneController, Vector3 posStart)
    {
        this.sceneController = sceneController;
        mTrans.position = posStart;
        stateParameter.Init(this);
        infoParameter.Init(this, dataEnemy);
        infoParameter.speedMove = dataEnemy.speedMove;
        stateController.Init();
        isInit = true;
    }
}
