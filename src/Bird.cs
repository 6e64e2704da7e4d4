/*
 * A decoration bird that rises through the scene. Init sets its speed and upper limit, plays a
 * sound and registers the speed with the step move manager. Each Move adds that manager's step for
 * this speed to y, and the bird deactivates once above the limit.
 */
using System;
using Spine;
using UnityEngine;


public class Bird : AbsDecorateController
{
    private float speed;
    public override void Init(ScenePlayController scenePlayController, Vector3 v3PosSpawn)
    {
        sceneController = scenePlayController;
        stepMoveEnemyManager = sceneController.stepMoveEnemyManager;
        zoneLimitedDown = sceneController.cameraFollow.orthographicSize + 5;
        speed = 10;

        InitSound();
        InitPosition(v3PosSpawn);

        sceneController.stepMoveEnemyManager.AddKeySpeedMove(speed);
        isInit = true;
    }
    
    public override void InitSound()
    {        
        AudioAssistant.Shot("Sound_Deco_Bird");       
    }

    public override void InitPosition(Vector3 v3PosSpawn)
    {
        tempVector3.x = UnityEngine.Random.Range(-3.0f, 3f);
        tempVector3.y = -v3PosSpawn.y;
        mTrans.position = v3PosSpawn;
    }


    public override void Move()
    {
        // The first Move jumps to tempVector3, so x becomes the random value and y starts from the
        // negated spawn y.
        tempVector3.y += stepMoveEnemyManager.speedMove[speed];
        mTrans.position = tempVector3;
    }

    protected override void CheckOverZone()
    {
        if(mTrans.position.y > zoneLimitedDown)
        {
            gameObject.SetActive(false);
        }
    }
}
