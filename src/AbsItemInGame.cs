/*
 * Pickups dropped by enemies, taken from an object pool and returned to it. InitFisrt runs once
 * per pooled instance: it caches scene references, measures the sprite and subscribes to camera
 * size changes. Init then launches each reuse from a position with a random arc, plus a short
 * delay before the collider can be hit. Each frame UpdateFrame turns the collider on when the
 * delay ends, moves the item by magnet pull, road scroll or bouncing arc, and disables it once it
 * leaves the play area. Disabling stores the item back in its pool and removes it from the scene's
 * item list.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Random = UnityEngine.Random;
using UniRx;

public class AbsItemInGame : MonoBehaviour
{
    /// <summary>
    /// Key of this item's pool in the pool manager, used to store the item back when it is
    /// disabled.
    /// </summary>
    [HideInInspector]
    public int id;
    /// <summary>
    /// Seconds after Init before the collider is enabled, so a fresh drop cannot be collected at
    /// once.
    /// </summary>
    private const float TIME_TO_CAN_BE_EAT = 0.3f;
    /// <summary>
    /// Minimum seconds between two horizontal bounces off the screen edge.
    /// </summary>
    private const float TIME_MIN_cANT_CHANGE_DIRECTION = 1f;
    [HideInInspector]
    public AbsEnemyController enemySpawnThis;
    protected Collider mCollider;
    [SerializeField]
    protected SpriteRenderer mSprite;
    protected ObjectPoolManager poolManage;
    protected bool isMove;
    /// <summary>
    /// When true and not magnetised, the item only scrolls down with the road instead of following
    /// its arc.
    /// </summary>
    public bool isSilent;
    protected Vector3 v3DirectionMove;
    /// <summary>
    /// Seconds since the last edge bounce; Init starts it at 10 so the first edge hit bounces
    /// immediately.
    /// </summary>
    protected float timeChangeDirection;
    protected bool changedDirFirstTime;
    /// <summary>
    /// Also the key into the step manager's speedItem table, registered in Init.
    /// </summary>
    protected float speedMove;
    protected float speedMoveUpY;
    protected float speedMoveDownY;
    protected float speedMoveDownYMax;
    protected float factorDecreaseSpeedUp;
    protected float factorDecreaseSpeedown;
    protected Vector3 dirMove = Vector2.down;
    protected Camera cam;
    protected Transform mTransCam;
    protected float widthCamDivide2;
    /// <summary>
    /// Half the sprite's world width, so the whole sprite is kept inside the screen edges.
    /// </summary>
    protected float widthItemDivide2;
    /// <summary>
    /// World y below which the item is disabled; ZoneItem sets it.
    /// </summary>
    protected float zoneLimitedDown;
    /// <summary>
    /// Copied from the ship's magnet state at Init; while true the item is pulled toward the ship.
    /// </summary>
    public bool moveLikeMagnet;
    protected ScenePlayController scenePlayController;
    protected DataController dataController;
    protected StepMoveEnemyManager stepMoveManager;
    private float counterTimeToEat;
    private Vector3 temPosShip;
    private Vector3 tempPosItem;
    private float distanceBetweenItemAndShip;
    private float speedItemWithMagnet;

    public GameObject mObj { get; set; }
    public Transform mTrans { get; set; }

    #region UNITY CYCLE
    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
        // Relies on InitFisrt having set poolManage and scenePlayController.
        poolManage.dicPoolItemInGame[id].Store(this);
        scenePlayController.listItem.Remove(this);
    }
    #endregion
    public virtual void InitFisrt(int id, ObjectPoolManager poolManage)
    {

        this.id = id;
        this.poolManage = poolManage;
        mObj = gameObject;
        mTrans = transform;
        mCollider = gameObject.GetComponent<Collider>();
        dataController = DataController.instance;
        scenePlayController = ScenePlayController.instance;
        stepMoveManager = scenePlayController.stepMoveEnemyManager;
        cam = scenePlayController.cameraFollow;
        mTransCam = cam.transform;
        // Provisional value; the ZoneItem call below recomputes it from the camera.
        zoneLimitedDown = scenePlayController.cameraFollow.orthographicSize - 1f;

        gameObject.AddComponent<SortLayer>();
        widthItemDivide2 = mSprite.bounds.size.x * 0.5f;
        ZoneItem();
        InitListenObserver();
    }

    public virtual void Init(Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        this.enemySpawnThis = enemySpawnThis;
        mTrans.position = posStart;
        mObj.SetActive(true);
        // Collider stays off for TIME_TO_CAN_BE_EAT seconds; UpdateToBeEat turns it back on.
        mCollider.enabled = false;
        counterTimeToEat = TIME_TO_CAN_BE_EAT;
        timeChangeDirection = 10f;
        changedDirFirstTime = false;
        moveLikeMagnet = scenePlayController.shipController.stateParameterShip.isMagnetting;
        // InitParameterMove must run before AddKeySpeedItem so the registered key matches the
        // speedMove that HandleMoveNormal reads.
        InitParameterMove();
        stepMoveManager.AddKeySpeedItem(speedMove);
        // Die drops the camera subscription; a reused item takes it up again with fresh limits.
        scenePlayController.cameraFollow.GetComponent<CameraController>().ChangeCameraSize -= ZoneItem;
        InitListenObserver();
        ZoneItem();
        isSilent = false;
        isMove = true;
    }

    public virtual void InitParameterMove()
    {

        factorDecreaseSpeedUp = 0.99f;
        factorDecreaseSpeedown = 1.01f;
        speedMove = 0.7f;
        // Each of the five lanes picks among two or three random horizontal pushes; any other lane
        // value leaves x as it was from the previous use.
        switch (scenePlayController.detechWhereCol.DetectWhereLane(mTrans.position.x))
        {
            case 0:
                v3DirectionMove.x = Random.Range(0, 2) != 0 ? Random.Range(1f, 1f) : Random.Range(-3, -5);
                break;
            case 1:
                v3DirectionMove.x = Random.Range(0, 2) != 0 ? Random.Range(1f, 1f) : Random.Range(-4, -6);
                break;
            case 2:
                int n2 = Random.Range(0, 3);
                if (n2 == 0)
                {
                    v3DirectionMove.x = Random.Range(-1f, 1f);
                } else if (n2 == 1)
                {
                    v3DirectionMove.x = Random.Range(-1f, -1f);
                } else if (n2 == 2)
                {
                    v3DirectionMove.x = Random.Range(1f, 1f);
                }
                break;
            case 3:
                v3DirectionMove.x = Random.Range(0, 2) != 0 ? Random.Range(1f, -1f) : Random.Range(4, 6);
                break;
            case 4:
                v3DirectionMove.x = Random.Range(0, 2) != 0 ? Random.Range(-1f, -1f) : Random.Range(3, 5);
                break;
        }
        // Lower drops get a stronger upward kick: above y 2 it starts at 3-4, above -2.5 at 6-7,
        // and otherwise at 9-10.
        if (mTrans.position.y > 2f)
        {
            v3DirectionMove.y = Random.Range(3f, 4f);
        } else if (mTrans.position.y > -2.5)
        {
            v3DirectionMove.y = Random.Range(6f, 7f);
        } else
        {
            v3DirectionMove.y = Random.Range(9f, 10f);
        }
        // Rising deceleration starts at 10 and decays; falling acceleration starts at 18 and grows
        // to about 20.
        speedMoveUpY = 10f;
        speedMoveDownY = 18f;
        speedMoveDownYMax = 20f;
    }

    public Vector3 DirectionMove
    {
        get { return v3DirectionMove; }
        set { v3DirectionMove = value; }
    }
    private void InitListenObserver()
    {
        scenePlayController.cameraFollow.GetComponent<CameraController>().ChangeCameraSize += ZoneItem;
    }
    #region Update STATE
    public virtual void UpdateFrame()
    {
        // The collider timer runs first and the off-screen check runs last, so the check sees this
        // frame's new position.
        UpdateToBeEat();
        Move();
        CheckStateDisable();
    }
    private void UpdateToBeEat()
    {
        if (counterTimeToEat < 0)
            return;

        // The counter drops below zero once, and after that the early return skips every later
        // frame; at 60 fps the collider turns on after about 18 frames.
        counterTimeToEat -= Time.deltaTime;

        if (counterTimeToEat <= 0)
        {
            mCollider.enabled = true;
        }
    }
    #endregion

    public virtual void Move()
    {
        if (!isMove)
            return;

        // Magnet pull overrides silent scrolling, and silent scrolling overrides the normal arc.
        if (moveLikeMagnet)
        {
            HandleMoveMagnet();
        }
        else if (isSilent)
        {
            MoveSilent();
        }
        else
        {
            HandleMoveNormal();
        }

        // Counts in every mode, so the edge-bounce cooldown keeps running while magnetised or
        // silent.
        timeChangeDirection += Time.deltaTime;
    }

    public virtual void HandleMoveNormal()
    {
        mTrans.position += v3DirectionMove * stepMoveManager.speedItem[speedMove];
        if (v3DirectionMove.y > 0f)
        {
            // While rising, deceleration shrinks by 1% a frame until it reaches 1, which takes
            // about 230 frames from 10.
            if (speedMoveUpY > 1f)
            {
                speedMoveUpY *= factorDecreaseSpeedUp;
            }
            v3DirectionMove.y = v3DirectionMove.y - (Time.deltaTime) * speedMoveUpY;
        } else
        {
            // While falling, acceleration grows by 1% a frame from 18; after about 11 frames it
            // passes 20 (about 20.08) and stops growing.
            if (speedMoveDownY < speedMoveDownYMax)
            {
                speedMoveDownY *= factorDecreaseSpeedown;
            }
            v3DirectionMove.y = v3DirectionMove.y - (Time.deltaTime) * speedMoveDownY;
        }
        // The cooldown keeps an item that is still past the edge after flipping from flipping back
        // on the next frame.
        if (timeChangeDirection > TIME_MIN_cANT_CHANGE_DIRECTION || !changedDirFirstTime)
        {
            // With the camera at x 0, a half-width of 3 and an item half-width of 0.25, a flip
            // happens when x < -2.75 or x > 2.75.
            if (mTrans.position.x < (mTransCam.position.x - widthCamDivide2) + widthItemDivide2 || mTrans.position.x > (mTransCam.position.x + widthCamDivide2) - widthItemDivide2)
            {
                v3DirectionMove.x = v3DirectionMove.x * -1;
                timeChangeDirection = 0;
                if (!changedDirFirstTime)
                {
                    changedDirFirstTime = true;
                }
            }
        }
    }

    public void MoveSilent()
    {
        temPosShip = mTrans.position;
        // Moves down by the road's step each frame; deltaTime is not applied here.
        temPosShip.y = temPosShip.y - stepMoveManager.stepRoadSpeed;
        mTrans.position = temPosShip;
    }

    public virtual void HandleMoveMagnet()
    {
        temPosShip = scenePlayController.shipController.transform.position;
        tempPosItem = mTrans.position;
        distanceBetweenItemAndShip = Vector3.Distance(mTrans.position, temPosShip);
        // Pull speed falls with distance: at 5 units it is (45 - 5) / 2.5 = 16 per second; beyond
        // 45 units the negative result is replaced by 1.
        speedItemWithMagnet = (45f - distanceBetweenItemAndShip) / 2.5f;
        if (speedItemWithMagnet < 0f)
        {
            speedItemWithMagnet = 1f;
        }
        if (tempPosItem.y > temPosShip.y - 3)
        {
            tempPosItem = Vector3.MoveTowards(tempPosItem, scenePlayController.shipController.transform.position, Time.deltaTime * (speedItemWithMagnet));
            tempPosItem.x = tempPosItem.x - distanceBetweenItemAndShip * Time.deltaTime;
            mTrans.position = tempPosItem;
        } else
        {
            HandleMoveNormal();
        }
    }

    public virtual void HandleCollision()
    {
        Die();
    }

    public virtual void HandleItemCollection()
    {
    }

    public virtual void CheckStateDisable()
    {
        // Disabled below zoneLimitedDown or more than 50 units from x 0 in world space.
        if (mTrans.position.y < zoneLimitedDown || (mTrans.position.x > 50 || mTrans.position.x < -50))
        {
            Die();
        }
    }

    public virtual void Die()
    {
        scenePlayController.cameraFollow.GetComponent<CameraController>().ChangeCameraSize -= ZoneItem;
        // Deactivation triggers OnDisable, which returns the item to its pool.
        gameObject.SetActive(false);
    }

    public virtual void ZoneItem()
    {
        if (cam.orthographic)
        {
            // For example, size 5 and aspect 0.5625 give a half-width of 2.8125 and a bottom limit
            // of -7.
            widthCamDivide2 = cam.orthographicSize * cam.aspect;
            zoneLimitedDown = -cam.orthographicSize - 2f;
        } else
        {

            // Half the visible height at the background distance; for example, distance 10 and a
            // 60-degree field of view give 10 × tan 30° ≈ 5.77.
            float distanceToHalfScreen = scenePlayController.DistanceFromCamToBg() * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            widthCamDivide2 = distanceToHalfScreen * cam.aspect;
            zoneLimitedDown = -distanceToHalfScreen - 2f;
        }

    }

    public void SetLayerOrder(int order)
    {
        mSprite.sortingOrder = order;
    }
}
