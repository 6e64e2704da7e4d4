/*
 * Moves an enemy along its controller's spline by advancing a parameter at deltaTime times speed
 * and wrapping it into 0..1 by the configured WrapMode. CompletePath, passed to the spline as a
 * callback, marks the enemy finished and deactivates it. Each update also checks whether every
 * enemy in the scene has finished, and if so stops this state and calls ChangeStateMoveToTarget.
 */
using DG.Tweening;
using UnityEngine;

public class MoveToPathState : AbsEnemyState
{

    private Spline spline;

    private float passedTime;

    private float speed = 0.3f;

    private Vector3 posTarget;

    private WrapMode wrapMode = WrapMode.Once;

    private bool isMoveToPath = false; // kiem tra ko cho move trong luc dang move to path

    private bool isStop;

    public override void Init(StateControllerFsm stateController)
    {
        base.Init(stateController);
    }

    public override void StartState()
    {
        passedTime = 0;
        // Turned off by CompletePath, after which MoveToPath is no longer called.
        isMoveToPath = true;
        isStop = false;
        wrapMode = stateController.enemyController.infoParameter.wrapMode;
        spline = stateController.enemyController.lineMove;
        speed = enemyController.infoParameter.speedMove;
    }

    public override void EndState()
    {
        isStop = true;
        StopAllCoroutines();
    }

    public override void UpdateState()
    {
        if (isStop)
            return;

        if (enemyController.stateParameter.isFinishMoveToPath)
        {
            if (IsCheckChangeMovePingPong())
            {
                isStop = true;
                ChangeStateMoveToTarget();
            }
        }

        if (isMoveToPath)
            MoveToPath();

    }

    /// <summary>
    /// Move to path last
    /// </summary>
    public virtual void MoveToPath()
    {
        // With a speed of 0.3 the parameter reaches 1 after about 3.3 seconds; in Once mode it
        // then stays clamped at 1.
        passedTime += Time.deltaTime * speed;
        posTarget = spline.GetPositionOnSpline(WrapValue(passedTime, 0f, 1f, wrapMode),CompletePath);
        // A zero result leaves the transform where it was.
        if (posTarget != Vector3.zero)
            enemyController.mTrans.position = posTarget;
    }

    protected virtual void CompletePath()
    {
        enemyController.stateParameter.isFinishMoveToPath = true;
        enemyController.DisactiveEnemy();
        isMoveToPath = false;
    }


    float WrapValue(float v, float start, float end, WrapMode wMode)
    {
        switch (wMode)
        {
            case WrapMode.Default:
            case WrapMode.Loop:
                // Loop wraps the value around, so 1.2 becomes 0.2.
                return Mathf.Repeat(v, end - start) + start;
            case WrapMode.Once:
            case WrapMode.ClampForever:
                return Mathf.Clamp(v, start, end);
            case WrapMode.PingPong:
                // PingPong reflects the value, so 1.2 becomes 0.8.
                return Mathf.PingPong(v, end - start) + start;
            default:
                return v;
        }
    }

    private void ChangeStateMoveToTarget()
    {
    }

    private bool IsCheckChangeMovePingPong()
    {
        // An empty enemy list counts as all finished.
        bool allFinished = true;
        for (int i = 0; i < enemyController.sceneController.listEnemyController.Count; i++)
        {
            if (enemyController.sceneController.listEnemyController[i].stateParameter.isFinishMoveToPath == false)
            {
                allFinished = false;
            }
        }
        return allFinished;
    }
}
