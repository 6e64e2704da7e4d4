/*
 * Moves an enemy straight down the screen by a per-update step read from StepMoveEnemyManager's
 * tables, keyed by speed and speedGrow. Init caches the scene's camera and step manager, works out
 * vertical thresholds from the camera's visible size, and subscribes so those thresholds are
 * recomputed when the camera size changes. StartState loads the per-enemy speed, delay, fastDie
 * flag and current position. UpdateState waits out the delay, picks a step multiplier from fastDie
 * and the enemy's height against the thresholds, writes the position back, and runs the zone,
 * sound and camera checks. Falling below limitedY ends the state, removes the subscription and
 * deactivates the enemy.
 */
using UnityEngine;

public class MoveToForwardState : AbsEnemyState
{
    protected float speed = 2f;

    protected float speedGrow;

    protected float delaytime;

    protected bool fastDie;

    protected float speedToFastDie = 3f;

    protected Vector3 tempVector3;

    protected float limitedY;

    protected float offsizeLimitedY = 1f;

    protected float yBottomToChangeSpeed;

    protected float yTopToChangeSpeed;

    protected float yToPlaySoundAppear;

    protected float yTopCamera;

    protected float tempTimeDelayMove = 0f;

    /// <summary>
    /// The delay counter grows by this fixed amount on each UpdateState call, not by elapsed time,
    /// so delaytime counts calls: a delaytime of 0.5 waits 50 updates.
    /// </summary>
    protected float delayStep = 0.01f;

    protected StepMoveEnemyManager stepMoveEnemyManager;

    protected Camera cam;

    private float tempStepMove = 0;

    protected bool playedSound = false;

    protected float yAddColliderWithBullet = 0.05f;

    /// <summary>
    /// Eased multiplier for the top band of a fast-die move; it is set to 1 on each StartState and
    /// drops by 0.02 per update toward the scene's gameSpeedWithFreezeDrone.
    /// </summary>
    protected float tempGameSpeedWWithFreezeDrone = 1f;

    public override void EndState()
    {
        isStartState = false;
    }


    public override void Init(StateControllerFsm stateController)
    {
        base.Init(stateController);
        // The delay counter is reset here and not in StartState, so the delay runs only once after
        // each Init.
        tempTimeDelayMove = 0;
        stepMoveEnemyManager = enemyController.sceneController.stepMoveEnemyManager;
        cam = enemyController.sceneController.cameraFollow;
        speedGrow = enemyController.dataEnemy.speedMoveGrowFollowGameSpeed;
        // Needs cam and enemyController to be assigned first, because the thresholds come from the
        // camera size and the enemy's offsetDie.
        CalculatorLimitedY();
        InitListenObserver();
    }


    public virtual void InitListenObserver()
    {
        // The matching removal is in CheckOverZone, which runs when the enemy leaves through the
        // bottom.
        cam.GetComponent<CameraController>().ChangeCameraSize += CalculatorLimitedY;
    }


    public override void StartState()
    {
        isStartState = true;
        speed = enemyController.infoParameter.speedMove;
        delaytime = enemyController.infoParameter.timeDelayMove;
        fastDie = enemyController.infoParameter.fastDie;
        // Working copy of the position; only y changes, and it is written back to the transform on
        // every moving update.
        tempVector3 = enemyController.mTrans.position;
        tempGameSpeedWWithFreezeDrone = 1f;
    }

    public override void UpdateState()
    {
        if (!isStartState)
            return;

        if (tempTimeDelayMove < delaytime)
        {
            tempTimeDelayMove += delayStep;
            return;
        }

        if (fastDie)
        {
            // Below the bottom edge of the camera, a fast-die enemy drops with the
            // speedGrowFastDie multiplier.
            if (tempVector3.y < yBottomToChangeSpeed)
            {
                tempVector3.y -= stepMoveEnemyManager.speedMove[speed] * stepMoveEnemyManager.speedGrowFastDie[speedGrow];
               
            }
            else
            {
                // Looks two steps ahead: the faster branches apply only while that point is still
                // above yTopToChangeSpeed, which is 2 units under the top edge.
                if (tempVector3.y - stepMoveEnemyManager.speedMove[speed] * 2f > yTopToChangeSpeed)
                {
                    // Still above the visible area, so the enemy enters quickly with the
                    // speedGrowFastShow multiplier.
                    if (tempVector3.y - stepMoveEnemyManager.speedMove[speed] * 2f > yTopCamera)
                    {
                        tempVector3.y -= stepMoveEnemyManager.speedMove[speed] * stepMoveEnemyManager.speedGrowFastShow[speedGrow];

                    }
                    else
                    {
                        // In the top 2-unit band the multiplier eases down from 1; with a scene
                        // speed of 0.5 it takes 25 updates to get there.
                        if(tempGameSpeedWWithFreezeDrone > enemyController.sceneController.gameSpeedWithFreezeDrone)
                        {
                            tempGameSpeedWWithFreezeDrone -= 0.02f;
                        }
                        tempVector3.y -= stepMoveEnemyManager.speedMove[speed] * stepMoveEnemyManager.speedGrow[speedGrow] * tempGameSpeedWWithFreezeDrone;
                    }
            }
                else
                {
                    // Between the bottom edge and the top band, the speed follows the scene's
                    // gameSpeedWithFreezeDrone directly.
                    tempVector3.y -= stepMoveEnemyManager.speedMove[speed] * stepMoveEnemyManager.speedGrow[speedGrow] * enemyController.sceneController.gameSpeedWithFreezeDrone;
                }
            }
        }
        else
        {
            // Without fastDie, one formula applies at every height.
            tempVector3.y -= stepMoveEnemyManager.speedMove[speed] * stepMoveEnemyManager.speedGrow[speedGrow] * enemyController.sceneController.gameSpeedWithFreezeDrone;
        }
        enemyController.mTrans.position = tempVector3;
        // Records the height reached after this step.
        enemyController.yPosIfNotDelay = tempVector3.y;
        CheckOverZone();
        CheckPlaySound();
        CheckOutCam();
    }

    public virtual void MoveCollider()
    {

    }

    protected void CheckOverZone()
    {
        // limitedY sits offsetDie below the bottom edge, so the enemy is fully off screen before
        // it is removed.
        if (tempVector3.y < limitedY)
        {
            isStartState = false;
            cam.GetComponent<CameraController>().ChangeCameraSize -= CalculatorLimitedY;
            enemyController.DisactiveEnemy();
        }

    }

    protected virtual void CheckOutCam()
    {
        // Sets the flag once, the first time the enemy passes the bottom edge.
        if (!enemyController.stateParameter.outedCamera && tempVector3.y < yBottomToChangeSpeed)
        {
            enemyController.stateParameter.outedCamera = true;
        }
    }

    protected virtual void CheckPlaySound()
    {
        // This fires on every update while stateParameter.playedSound stays false and the enemy is
        // below the threshold, and this method does not set that flag.
        if (!enemyController.stateParameter.playedSound && tempVector3.y < yToPlaySoundAppear)
        {
            enemyController.PlaySoundAppear();
        }
    }

    /// 
    /// tinh toan vi tri cua cac line Limit tren cam tuy theo size cam
    /// 
    protected virtual void CalculatorLimitedY()
    {
        // For an orthographic camera the half-height is orthographicSize; with size 5, the bottom
        // edge is -5, the top band starts at 3 and the sound line is at 7.
        if (cam.orthographic)
        {
            limitedY = -cam.orthographicSize - enemyController.infoParameter.offsetDie;
            yBottomToChangeSpeed = -cam.orthographicSize;
            yTopCamera = cam.orthographicSize;
            yTopToChangeSpeed = cam.orthographicSize - 2;
            yToPlaySoundAppear = cam.orthographicSize + 2;
        }
        else
        {
            float height = enemyController.sceneController.DistanceFromCamToBg();
            // For a perspective camera the half-height at the background is distance times
            // tan(fov/2); a distance of 10 with a 90-degree fov gives 10.
            float tempSize = height * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            limitedY = -tempSize - enemyController.infoParameter.offsetDie;
            yBottomToChangeSpeed = -tempSize;
            yTopCamera = tempSize;
            yTopToChangeSpeed = tempSize - 2;
            yToPlaySoundAppear = tempSize + 2;
        }
    }
}
