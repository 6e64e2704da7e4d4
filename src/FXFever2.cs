/*
 * Pooled effect that, once Init has run, slides down by the road step speed on every update and
 * deactivates itself after passing below the camera's view plus a margin.
 */
using Torrivio.Scripts;
using UnityEngine;

public class FXFever2 : AbsObjectController
{
    protected StepMoveEnemyManager stepMoveEnemyManager;
    protected SpriteRenderer mSpriteRender;
    protected Vector3 tempVector3;
    protected bool isInit;
    private float f_TempTimeCount;
    protected float zoneLimitedDown;

    public override void InitFisrt(int id, ObjectPoolManager poolManager)
    {
        base.InitFisrt(id, poolManager);
        mSpriteRender = gameObject.GetComponent<SpriteRenderer>();
    }

    public override void Init(Vector3 v3PosSpawn)
    {
        base.Init(v3PosSpawn);

        stepMoveEnemyManager = scenePlayController.stepMoveEnemyManager;

        // An orthographic size of 5 gives a limit of y -15.
        zoneLimitedDown = -scenePlayController.cameraFollow.orthographicSize - 10f;

        isInit = true;
    }
    
    public override void UpdateFrame()
    {
        // Blocks movement before Init, when stepMoveEnemyManager and zoneLimitedDown are not yet
        // set.
        if (!isInit) return;
        
        Move();

        CheckOverZone();

        f_TempTimeCount += Time.deltaTime;
    }

    public virtual void Move()
    {
        tempVector3 = mTrans.position;
        // Moves a fixed amount per call, not scaled by Time.deltaTime.
        tempVector3.y -= stepMoveEnemyManager.stepRoadSpeed;
        mTrans.position = tempVector3;
    }

    protected virtual void CheckOverZone()
    {
        if (mTrans.position.y < zoneLimitedDown)
        {
            gameObject.SetActive(false);
        }
    }
}
