/*
 * Lifecycle order: InitFisrt once from the pool, Init on each spawn, UpdateFrame each frame while
 * shown. OnDisable undoes Init by storing the object back under dicPoolDecorate[id] and removing
 * it from the scene's listDecorate, so the same instance can be spawned again.
 */
using UnityEngine;

/// <summary>
/// Base of the pooled road decorations: placed at their spawn edge by Init, they move down with the
/// road each frame and hide once below zoneLimitedDown, which sends them back to their pool.
/// </summary>
public class AbsDecorateController : MonoBehaviour
{
    public EDGE_SPAWN edgeSpawn;
    public float offsizeX = 1f;

    [HideInInspector] public int id;
    protected ObjectPoolManager poolManager;
    protected ScenePlayController sceneController;
    protected StepMoveEnemyManager stepMoveEnemyManager;
    protected Transform mTrans;
    protected Vector3 tempVector3;
    protected float zoneLimitedDown;
    protected bool isInit;

    public virtual void InitFisrt(int id, ObjectPoolManager poolManager)
    {
        this.id = id;
        this.poolManager = poolManager;
        mTrans = transform;
    }

    public virtual void Init(ScenePlayController scenePlayController, Vector3 v3PosSpawn)
    {
        sceneController = scenePlayController;
        stepMoveEnemyManager = sceneController.stepMoveEnemyManager;
        // This is the camera's orthographic half-height below zero, plus 5; with a size of 6.4 the
        // limit is -11.4.
        zoneLimitedDown = -sceneController.cameraFollow.orthographicSize - 5f;
        InitSound();
        InitPosition(v3PosSpawn);
        isInit = true;
    }

    public virtual void InitSound()
    {
    }

    public virtual void InitPosition(Vector3 v3PosSpawn)
    {
        tempVector3 = v3PosSpawn;
        mTrans.position = tempVector3;
    }

    public virtual void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }
        Move();
        CheckOverZone();
    }

    public virtual void Move()
    {
        tempVector3 = mTrans.position;
        // The road step is applied per call with no delta time here, so decorations keep pace with
        // whatever moves the road the same amount.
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

    protected virtual void OnDisable()
    {
        // An object disabled before InitFisrt has no pool, so it is not stored.
        if (poolManager == null)
        {
            return;
        }
        // Cleared so UpdateFrame does nothing until the next Init.
        isInit = false;
        poolManager.dicPoolDecorate[id].Store(this);
        sceneController.listDecorate.Remove(this);
    }
}
