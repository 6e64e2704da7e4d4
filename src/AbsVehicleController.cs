/*
 * Drives the player's car each frame: it steers from player input, keeps the car inside the map
 * edges, and eases it between a standing height and a shooting height. It also fires the main and
 * advance weapons on timers and reacts to the enemies, traps and items it touches. InitConstant
 * must run before Init, because it caches components and creates the parameter objects that Init
 * then fills from shop data before wiring weapons, input and game-play events. UpdateFrame does
 * nothing until Init sets isInit; after that it moves, shoots, and then updates items and lane
 * detection. Events, swipes, death and win share control through the stateParameterShip flags and
 * the canMove and canShoot fields.
 */
using System.Collections;
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

[RequireComponent(typeof(DetectWhereLane))]
public class AbsVehicleController : MonoBehaviour, IHealth
{
    #region CONSTANT
    public const string STRING_IS_TOUCHED = "isTouched";
    #endregion

    #region VARIABLES
    public int id;
    public InfoParameterVehicle infoParameterShip;
    public StateParameterVehicle stateParameterShip;

    [HideInInspector] public IVehicleUI vehicleUI;
    [HideInInspector] public AbsVehicleView vehicleView;
    public AbsVehicleAni anim;
    

    public Collider mBigCollider;
    public SphereCollider mColliderShield;

    public PublicInfoVehicle publicInfo;

    public AbsWeaponController weaponController;
    public AbsWeaponController weaponAdvanceController;

    protected Vector3 posTarget = Vector3.zero;
    protected Vector3 posCurrent = Vector3.zero;
    /// <summary>
    /// Swipe steering is relative to this point: the target x is posStartTouch.x plus the scaled
    /// swipe offset. It is moved to the car's current position when a swipe ends, on death and on
    /// win, so the next swipe starts from where the car stopped.
    /// </summary>
    protected Vector3 posStartTouch = Vector3.zero;
    public Transform mtrans { get; set; }
    public GameObject mGameObj { get; set; }
    public Rigidbody mRigidbody { get; set; }
    public BoxCollider mCollider { get; set; }

    [HideInInspector] public ScenePlayController scenePlayController;
    [HideInInspector] public SortLayer sortLayer;
    [HideInInspector] public ItemVehicleController itemVehicleController;
    [HideInInspector] public DetectWhereLane detectLane;

    /// <summary>
    /// Target of MoveUpDown. Only its y is chosen (standing, shooting or win height), because its x
    /// is overwritten with the car's own x on every call.
    /// </summary>
    private Vector3 v3MoveTopDown;
    public float speedMoveTopDown = 10f;

    public GameObject sideGunLeft;
    public GameObject sideGunRight;
    public SpriteRenderer spGunSideHeaderLeft;
    public SpriteRenderer spGunSideHeaderRight;
    public Sprite[] spriteSideGunHeads;
    public Animation aniMainGun;
    public Animation aniSideGunLeft;
    public Animation aniSideGunRight;
    /// <summary>
    /// Both heights are set in Init from the camera zoom size. yStartShoot is 0.7 above
    /// yStartStand.
    /// </summary>
    [HideInInspector] public float yStartStand;
    [HideInInspector] public float yStartShoot;

    public DragonFever2Controller dragonFever2Controller;
    protected bool isInit = false;
    protected bool isInitConstant = false;
    /// <summary>
    /// Vector3.Lerp clamps t to 1, so 100 makes swipe steering jump straight to the target. A value
    /// of 0.5 moves the car half the remaining gap on each call in touch mode.
    /// </summary>
    protected float timeShipMoveWhenSwipe = 100f;
    protected float timeShipMoveWhenTouch = 0.5f;    
    /// <summary>
    /// Scales the swipe direction's x into a world offset. It is read from the player's profile in
    /// InitConstant.
    /// </summary>
    private float sensitivityControl;
    /// <summary>
    /// While false, UpdateFrame steers with a zero direction. In swipe mode that holds x at
    /// posStartTouch.x.
    /// </summary>
    protected bool canMove = true;    
    /// <summary>
    /// Stays false until DelayShoot ends, and is switched off for a while around each bonus level
    /// start and end.
    /// </summary>
    protected bool canShoot = false;

    #endregion

    #region METHOD OVERRIDE
    /// <summary>
    /// A dead car ignores every trigger. Objects tagged Enemy and Trap share the crash path, so a
    /// trap must carry an AbsEnemyController.
    /// </summary>
    protected virtual void OnTriggerEnter(Collider collision)
    {
        if (stateParameterShip.isDie)
        {
            return;
        }
        if (collision.gameObject.CompareTag("Item"))
        {
            OnColliderItem(collision);
        }
        else if (collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("Trap"))
        {
            OnCollideEnemy(collision);
        }
    }

    public virtual void InitConstant(int id)
    {
        this.id = id;
        isInitConstant = true;

        mtrans = transform;
        mGameObj = gameObject;
        mRigidbody = mGameObj.GetComponent<Rigidbody>();
        mCollider = mGameObj.GetComponent<BoxCollider>();
        publicInfo = mGameObj.GetComponent<PublicInfoVehicle>();

        infoParameterShip = new InfoParameterVehicle();
        stateParameterShip = new StateParameterVehicle();

        // SortLayer is added before vehicleView.Init runs, because the view looks it up with
        // GetComponent. Both AddComponent calls attach a new component on every call, so this
        // method is meant to run once per object.
        sortLayer = gameObject.AddComponent<SortLayer>();
        itemVehicleController = gameObject.GetComponent<ItemVehicleController>();
        vehicleView = gameObject.AddComponent<AbsVehicleView>();
        detectLane = gameObject.GetComponent<DetectWhereLane>();

        vehicleUI = gameObject.GetComponent<IVehicleUI>() ;

        sensitivityControl = DataController.instance.UserProfile.dataPlayer.sensitivity;
        vehicleView.Init(this);
    }

    public virtual void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;

        // The vehicle id is mapped to its shop index before the shop data is read.
        int indexShip = DataConfig.HASH_ID_VEHICLE[id];
        var dataShipAspect = DataController.instance.dataInput.GetShopDataVehicle(indexShip);

        // infoParameterShip is filled first so that the later Init calls, which all receive this
        // car, see its parameters.
        infoParameterShip.Init(this, dataShipAspect);
        stateParameterShip.Init(this);
        publicInfo.Init(this);
        
        anim.Init(scenePlayController, id);

        itemVehicleController.Init(this);
        detectLane.Init(this);
        vehicleUI.Init(this);

        weaponController.InitBullet(this);
        weaponAdvanceController.InitBullet(this);

        if (dragonFever2Controller != null)
        {
            dragonFever2Controller.InitFirst(scenePlayController);
        }
        SubscribeToPlayerInput();

        // For example, a camera size of 5 gives a standing y of -3.9 and a shooting y of -3.2.
        yStartStand = - scenePlayController.cameraController.sizeCamZoomIn + 1.1f;
        yStartShoot = - scenePlayController.cameraController.sizeCamZoomIn + 1.1f + 0.7f;

        // On the first call, v3MoveTopDown still has its zero x and z, so the car starts at x 0 on
        // the standing line.
        v3MoveTopDown.y = yStartStand;
        mtrans.position = v3MoveTopDown;



        posTarget.y = mtrans.position.y;
        posStartTouch = Vector3.zero;

        InitListenObserver();

        // Shooting stays off until timeStartGame seconds have passed. isInit is set last, so
        // UpdateFrame starts only once everything above is wired.
        StartCoroutine(DelayShoot(DataController.instance.dataInput.timeStartGame));
        isInit = true;
    }   

    private void InitListenObserver()
    {
        scenePlayController.evenGamePlayManager.OnPlayContinues += OnPlayContinues;
        scenePlayController.evenGamePlayManager.OnStartBonusLevel += StartTempestLevel;
        scenePlayController.evenGamePlayManager.OnEndBonusLevel += EndTempestLevel;
        // While a freeze drone slows the road, the car fires faster by the drone's factor (1.2, then 0.83 back).
        scenePlayController.evenGamePlayManager.OnDroneFreezeChangeSpeed += factor => infoParameterShip.fireRateNormal /= factor;
        // OnStartBonusLevel and OnEndBonusLevel each get two handlers. Shooting pauses for
        // timeChangeState + 1 seconds at a bonus start and for timeChangeState seconds at its end.
        scenePlayController.evenGamePlayManager.OnStartBonusLevel += delegate (IdBonusLevel idBonus)
        {
            canShoot = false;
            CoroutineUtil.After(this, DataController.instance.dataFever.timeChangeState + 1f, ()=> {
                canShoot = true;
            });
        };

        scenePlayController.evenGamePlayManager.OnEndBonusLevel += delegate (IdBonusLevel idBonus)
        {
            canShoot = false;
            CoroutineUtil.After(this, DataController.instance.dataFever.timeChangeState, () => {
                canShoot = true;
            });
        };
    }

    private IEnumerator DelayShoot(float timeDelay)
    {
        yield return Yielders.Get(timeDelay);
        canShoot = true;
    }

    public virtual void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }

        // Move runs even when movement is locked, so bounds, the camera and the height easing keep
        // updating.
        if (canMove == true)
        {
            Move(scenePlayController.playerInput.direction);
        }
        else
        {
            Move(Vector3.zero);
        }
       

        // The gun animations are told the shoot state every frame, but SetUpAnimationGunShoot only
        // acts when that state changes.
        if (CanShoot() == true)
        {
            Shoot();
            SetUpAnimationGunShoot(true);
        }
        else
        {
            SetUpAnimationGunShoot(false);
        }

        if (CanShootAdvance() == true)
        {
            ShootAdvance();
        }

        if (stateParameterShip.isFever2 && dragonFever2Controller != null)
        {
            dragonFever2Controller.UpdatFrame();
        }

        itemVehicleController.UpdateInfoItem();
        detectLane.Detect();
    }

    public virtual void UpdateWithTime()
    {

    }

    private void Move(Vector3 direction)
    {
        // posTarget keeps the current y, so steering changes only x in swipe mode and leaves
        // height to MoveUpDown.
        posTarget.y = mtrans.position.y;

        TypeControl typeControl = scenePlayController.typeControlShip;

        if (typeControl == TypeControl.SWIPE)
        {
            // For example, posStartTouch.x = 1, direction.x = 0.5 and sensitivity 2 give a target
            // x of 2, which is reached at once.
            posTarget.x = posStartTouch.x + direction.x * sensitivityControl;
            mtrans.position = Vector3.Lerp(mtrans.position, posTarget, timeShipMoveWhenSwipe);
        }
        else if (typeControl == TypeControl.TOUCH)
        {
            // In touch mode the whole direction vector is taken as the point to move toward.
            posTarget = direction;
            mtrans.position = Vector3.Lerp(mtrans.position, posTarget, timeShipMoveWhenTouch);
        }

        // Clamping comes after steering but before MoveUpDown, so a height change made by
        // MoveUpDown is only clamped on the next frame.
        CheckEnforceBounds();
        MoveCamera();
        MoveUpDown();
    }

    private void CheckEnforceBounds()
    {
        posCurrent = transform.position;
        // Entries 0 and 1 of listDetectSideMap give the left and right x limits. Entries 3 and 2
        // give the bottom and top y limits.
        if (posCurrent.x < scenePlayController.listDetectSideMap[0].transform.position.x || posCurrent.x > scenePlayController.listDetectSideMap[1].transform.position.x)
        {
            posCurrent.x = Mathf.Clamp(posCurrent.x,
                                scenePlayController.listDetectSideMap[0].transform.position.x,
                                scenePlayController.listDetectSideMap[1].transform.position.x);
        }

        if(posCurrent.y < scenePlayController.listDetectSideMap[3].transform.position.y || posCurrent.y > scenePlayController.listDetectSideMap[2].transform.position.y)
        {
            posCurrent.y = Mathf.Clamp(posCurrent.y,
                                scenePlayController.listDetectSideMap[3].transform.position.y,
                                scenePlayController.listDetectSideMap[2].transform.position.y);

        }
        mtrans.position = posCurrent;
    }

    public void MoveCamera()
    {
        // While boosting or in fever 1, the camera is not moved from here.
        if (stateParameterShip.isBoosting || stateParameterShip.isFever1)
        {
            return;
        }
        scenePlayController.cameraController.MoveCamera();
    }

    public bool CanShoot()
    {
        // Boosting blocks shooting unless ResultCollection reports that the boss has been met.
        return canShoot && scenePlayController.playerInput.isSelected && !stateParameterShip.isWin && !stateParameterShip.isDie &&
            (!stateParameterShip.isBoosting || (stateParameterShip.isBoosting && ResultCollection.Instance.meetBoss));
    }

    protected float tempTimeCount = 0;
    protected float tempAdvanceTimeCount = 0;
    protected float tempTimeTurnOffEffect = 0;

    public virtual void Shoot()
    {
        // tempTimeCount only grows while Shoot is called, that is while CanShoot holds. With
        // fireRateNormal 0.2 at 60 fps, the weapon fires about every 13 frames.
        tempTimeCount += Time.deltaTime;
        tempTimeTurnOffEffect += Time.deltaTime;

        if (tempTimeCount > infoParameterShip.fireRateNormal)
        {  
            tempTimeCount = 0;
            AudioAssistant.Shot("shoot");
            weaponController.Shoot();
        }

        if (tempTimeTurnOffEffect > infoParameterShip.fireRateNormal + 0.15f)
        {
            tempTimeTurnOffEffect = tempTimeCount;
        }
    }

    private bool playedAni = false;
    /// <summary>
    /// playedAni makes Play and Stop run only on a change of state, so calling this every frame
    /// does not restart the animations.
    /// </summary>
    public virtual void SetUpAnimationGunShoot(bool play)
    {
        if(play)
        {
            if (playedAni == false)
            {
                playedAni = true;
                aniMainGun.Play();
                aniSideGunLeft.Play();
                aniSideGunRight.Play();
            }
        }
        else
        {
            if(playedAni == true)
            {
                playedAni = false;
                aniMainGun.Stop();
                aniSideGunLeft.Stop();
                aniSideGunRight.Stop();
            }
        }
    }

    protected float tempCoolDown = 0;
    protected float tempDuration = 0;
    /// <summary>
    /// The cooldown and duration timers only advance while CanShoot is true. For example, with
    /// cooldown 5 and duration 2, the method returns false for 5 seconds of shooting, then true for
    /// about 2 seconds, then both timers reset.
    /// </summary>
    public virtual bool CanShootAdvance()
    {
        if (CanShoot() == false)
        {
            return false;
        }
        bool isShowAdvance = false;
        tempCoolDown += Time.deltaTime;
        if (tempCoolDown >= infoParameterShip.advanceCoolDown)
        {
            isShowAdvance = true;
            tempDuration += Time.deltaTime;
            if (tempDuration >= infoParameterShip.advanceDuration)
            {
                tempCoolDown = 0;
                tempDuration = 0;
                isShowAdvance = false;
            }
        }
        return isShowAdvance;
    }

    public virtual void ShootAdvance()
    {
        // Fires the advance weapon once each time the accumulated time passes advanceFireRate.
        tempAdvanceTimeCount += Time.deltaTime;
        if (tempAdvanceTimeCount > infoParameterShip.advanceFireRate)
        {
            tempAdvanceTimeCount = 0;
            weaponAdvanceController.Shoot();
        }
    }

    public virtual void HP(float damage, bool canSpawnItem = true)
    {
        // Damage is ignored during boost, fever 1, win and death.
        if (stateParameterShip.isBoosting || stateParameterShip.isFever1 || stateParameterShip.isWin || stateParameterShip.isDie)
        {
            return;
        }

        if (damage > 0)
        {
            // The warning check runs before DoHP, so it compares the HP from before the hit.
            SoundLowHpWarning(damage);
        }

        infoParameterShip.DoHP(damage);
        // hpCurrent is capped at hpMax after DoHP, whatever DoHP did to it.
        if (infoParameterShip.hpCurrent > infoParameterShip.hpMax)
        {
            infoParameterShip.hpCurrent = infoParameterShip.hpMax;
        }

        // Both HP and armor are sent to the event manager after every accepted hit.
        scenePlayController.evenGamePlayManager.OnPlayerHPChange(infoParameterShip.hpMax, infoParameterShip.hpCurrent);
        scenePlayController.evenGamePlayManager.OnPlayerAmorChange(infoParameterShip.amorMax, infoParameterShip.amor);

        if (infoParameterShip.hpCurrent <= 0)
        {
            // On death the order is: lane job data, then die state, then the OnDie event, then the
            // explosion.
            detectLane.UpdateDataJob();
            StateDie();
            scenePlayController.evenGamePlayManager.OnDie();
            Explosion();
        }
    }

    //Sound Low Hp Warning
    public virtual void SoundLowHpWarning(float damage)
    {
        // Fires only when the hit crosses half HP. For example, with hpMax 100, hpCurrent 60 and
        // damage 20, the check is 60 > 50 and 40 < 50, so the warning plays; a later hit from 40
        // does not play it.
        if (infoParameterShip.hpCurrent > (infoParameterShip.hpMax) / 2
            && infoParameterShip.hpCurrent - damage < (infoParameterShip.hpMax) / 2)
        {
            AudioAssistant.Shot("lowhp");
            scenePlayController.uiScenePlayManager.fxOverHit.SetActive(true);
        }
    }

    public virtual void StateDie()
    {
        // posStartTouch is moved to the death position so that swipe steering holds the car in
        // place while canMove is false.
        posStartTouch = mtrans.position;
        stateParameterShip.isDie = true;
        canMove = false;
    }

    public virtual void Explosion()
    {
        // The explosion comes from the pool and is registered in listObjectController. It is
        // placed at the car before being activated.
        GameObject explotion = scenePlayController.poolManager.SpawnGameObj(GameObjectType.EXPLOSION_VEHICLE);
        scenePlayController.listObjectController.Add(explotion.GetComponent<AbsObjectController>());
        explotion.GetComponent<PS_Enemy>().Init(mtrans.position);
        explotion.SetActive(true);
        AudioAssistant.Shot("crash");
    }

    protected virtual void OnCollideEnemy(Collider other)
    {
        if (stateParameterShip.isFever1)
        {
            return;
        }
        // While not boosting, the car takes the enemy's crashDamage, the enemy takes 20000 and the
        // camera shakes with preset 0. While boosting, only the enemy is hit, with a different
        // second argument.
        AbsEnemyController enemy = other.GetComponent<AbsEnemyController>();
        if (stateParameterShip.isBoosting == false)
        {
            HP(enemy.infoParameter.crashDamage);
            enemy.HP(20000, false);
            ShakePreset shakePresets = ProCamera2DShake.Instance.ShakePresets[0];
            ProCamera2DShake.Instance.Shake(shakePresets);
        }
        else
        {
            enemy.HP(20000, true);
        }

        scenePlayController.evenGamePlayManager.UpdateJobData(204);
    }

    protected virtual void OnColliderItem(Collider other)
    {
        // The item's id and the item itself are handed to itemVehicleController.
        AbsItemInGame item = other.GetComponent<AbsItemInGame>();
        itemVehicleController.AddItem(item.id, item);
    }

    private void SwipeStarted(Vector3 v3PositionStarted)
    { 
        if (stateParameterShip.isWin || stateParameterShip.isDie)
        {
            return;
        }

        // Touching sets time back to normal speed and raises the car to the shooting height.
        Time.timeScale = 1f;
        v3MoveTopDown.y = yStartShoot;
    }
    private void SwipeEnded(Vector3 v3PositionEnded)
    {
        if (stateParameterShip.isWin || stateParameterShip.isDie)
        {
            return;
        }

        // Lifting the finger slows time to a tenth, moves the swipe origin to the car and lowers
        // it to the standing height. Both swipe handlers do nothing after a win or a death.
        Time.timeScale = 0.1f;
        posStartTouch = mtrans.position;
        v3MoveTopDown.y = yStartStand;

    }

    public void MoveUpDown()
    {
        // Only y eases because x is copied from the car. With speed 10 and a 0.016 s frame, t is
        // 0.16, so the car covers 16% of the height gap on that frame.
        v3MoveTopDown.x = mtrans.position.x;
        mtrans.position = Vector3.Lerp(mtrans.position, v3MoveTopDown, speedMoveTopDown * Time.deltaTime);
    }
    private void SubscribeToPlayerInput()
    {
        // The swipe handlers are registered once, from Init.
        scenePlayController.playerInput.OnSwipeStarted += SwipeStarted;
        scenePlayController.playerInput.OnSwipeEnded += SwipeEnded;
    }

    private void OnPlayContinues()
    {
        // Revive: the car is marked alive, then every listed enemy takes 20000 damage. The list is
        // walked from the end, so removals during the loop cannot skip entries.
        stateParameterShip.isDie = false;

        for (int i = scenePlayController.listEnemyController.Count - 1; i >= 0; i--)
        {
            scenePlayController.listEnemyController[i].HP(20000, true);
        }
        // HP is refilled and reported, but armor is not re-sent here. Movement comes back with a
        // 2-second booster.
        infoParameterShip.hpCurrent = infoParameterShip.hpMax;
        scenePlayController.evenGamePlayManager.OnPlayerHPChange(infoParameterShip.hpMax, infoParameterShip.hpCurrent);
        canMove = true;
        itemVehicleController.ActiveBooster(2f);
    }

    public virtual void StartTempestLevel(IdBonusLevel bonusLevel)
    {
        // The gun is hidden, magnet is on, and the car moves to the Sky sorting layer over
        // timeChangeState seconds. For FEVER2, the dragon starts 2 seconds later when one is
        // assigned.
        vehicleUI.SetStateVehicleGun(false);
        stateParameterShip.isMagnetting = true;
        vehicleView.IncreaseOrderLayer("Sky", DataController.instance.dataFever.timeChangeState);

        if (bonusLevel == IdBonusLevel.FEVER2 && dragonFever2Controller != null)
        {
           CoroutineUtil.After(this, 2f, delegate ()
           {
               dragonFever2Controller.Init();
           });
        }        
    }

    public virtual void EndTempestLevel(IdBonusLevel bonusLevel)
    {
        // The gun comes back at once. Magnet stays on for timeChangeState seconds while the
        // sorting order steps down, then the car returns to the Player layer.
        vehicleUI.SetStateVehicleGun(true);
        float delayTime = DataController.instance.dataFever.timeChangeState;
        CoroutineUtil.After(this, delayTime, delegate ()
        {
            stateParameterShip.isMagnetting = false;
        });
        vehicleView.DecreaseOrderLayer("Player", delayTime);
    }

    public virtual void Win()
    {
        stateParameterShip.isWin = true;
        PresentOnWin();
    }

    public virtual void PresentOnWin()
    {
        // Player steering stops, and the car glides at speed 2 to y = -1, keeping its x.
        // posStartTouch is moved to the car so swipe steering holds it there.
        canMove = false;

        stateParameterShip.isMagnetting = true;

        v3MoveTopDown.y = -1f;
        v3MoveTopDown.x = mtrans.position.x;
        posStartTouch = mtrans.position;
        speedMoveTopDown = 2f;
    }
    #endregion

    public float GetWidth()
    {
        // Width and height come from the BoxCollider's world-space bounds.
        return mCollider.bounds.size.x;
    }
    public float GetHeight()
    {
        return mCollider.bounds.size.y;
    }


}
