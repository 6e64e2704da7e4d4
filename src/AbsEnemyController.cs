using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the enemies. The pool makes one per id and runs InitFisrt once (data, state machine);
/// the spawn controller places it with Init. Each frame the scene ticks UpdateFrame, which runs the
/// state machine. A hit takes HP; at 0 the enemy dies: explosion, items, jobs, kill score, then it
/// leaves the scene's enemy list and goes back to its pool.
/// </summary>
public class AbsEnemyController : MonoBehaviour, IHealth
{
    [HideInInspector] public int id;
    [HideInInspector] public bool isInit;
    [HideInInspector] public ScenePlayController sceneController;
    [HideInInspector] public GameObject mGameObj;
    [HideInInspector] public Transform mTrans;
    [HideInInspector] public BoxCollider mBoxs;
    public Transform mTransGun;
    [HideInInspector] public float m_AngleGun = 180f;
    public bool canUpdateAngleGun;
    [HideInInspector] public AbsStateEnemyController stateController;
    [HideInInspector] public AbsWeaponController weaponController;
    [HideInInspector] public PublicInfoEnemy publicInfoEnemy;
    public DataEnemy dataEnemy;
    public InfoParameterEnemy infoParameter;
    public StateParameterEnemy stateParameter;
    [HideInInspector] public Spline lineMove;
    [HideInInspector] public float yPosIfNotDelay;
    public GameObject fxFreeze;
    protected DataResource dataResource;
    protected UserProfileController userProfile;

    public virtual void InitFisrt(int id)
    {
        this.id = id;
        mGameObj = gameObject;
        mTrans = transform;
        mBoxs = GetComponent<BoxCollider>();
        publicInfoEnemy = GetComponent<PublicInfoEnemy>() ?? mGameObj.AddComponent<PublicInfoEnemy>();
        sceneController = ScenePlayController.instance;
        dataResource = DataController.instance.dataResource;
        userProfile = DataController.instance.UserProfile;
        dataEnemy = sceneController.dataResource.listDataEnemies[id];
        infoParameter = new InfoParameterEnemy();
        stateParameter = new StateParameterEnemy();
        sceneController.stepMoveEnemyManager.AddKeySpeedMove(dataEnemy.speedMove);
        sceneController.stepMoveEnemyManager.AddKeySpeedGrowMove(dataEnemy.speedMoveGrowFollowGameSpeed);
        InitConstant();
    }

    public virtual void InitConstant()
    {
        stateController = mGameObj.AddComponent<StateEnemyNormalController>();
        stateController.enemyController = this;
        stateController.InitFisrt();
    }

    public virtual void Init(ScenePlayController sceneController, Vector3 posStart)
    {
        this.sceneController = sceneController;
        mTrans.position = posStart;
        yPosIfNotDelay = posStart.y;
        stateParameter.Init(this);
        infoParameter.Init(this, dataEnemy);
        InitData();
        InitFx();
        fxFreeze.SetActive(false);
        stateController.Init();
        isInit = true;
    }

    public virtual void InitData()
    {
    }

    public virtual void InitFx()
    {
    }

    public virtual void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }
        UpdateState();
    }

    public virtual void UpdateState()
    {
        stateController.UpdateState();
    }

    public virtual void Shoot()
    {
    }

    /// <summary>
    /// Turns the gun toward the player's car (0 is up the road, 180 down).
    /// </summary>
    public virtual void HanderGunDirection()
    {
        if (!canUpdateAngleGun)
        {
            return;
        }
        Vector3 toShip = sceneController.shipController.transform.position - mTrans.position;
        m_AngleGun = Mathf.Atan2(-toShip.x, toShip.y) * Mathf.Rad2Deg;
        if (mTransGun != null)
        {
            mTransGun.eulerAngles = new Vector3(0f, 0f, m_AngleGun);
        }
    }

    public virtual void HP(float damage, bool canSpawnItem = true)
    {
        if (!isInit || stateParameter.isDie)
        {
            return;
        }
        infoParameter.hp -= damage;
        stateController.ColliderWithBullet();
        if (infoParameter.hp <= 0f)
        {
            Die(canSpawnItem);
        }
    }

    public virtual void Die(bool canSpawnItem)
    {
        stateParameter.isDie = true;
        ExplodeEnemy(mTrans.position);
        if (canSpawnItem)
        {
            SpawnItem(mTrans.position);
        }
        UpdateJob();
        if (sceneController.evenGamePlayManager.OnEnemyDie != null)
        {
            sceneController.evenGamePlayManager.OnEnemyDie(this, infoParameter.scoreForVehilce);
        }
        DisactiveEnemy();
    }

    public virtual void ExplodeEnemy(Vector3 v3Position)
    {
        GameObject explosion = sceneController.poolManager.SpawnGameObj(GameObjectType.EXPLOSION_ENEMY);
        sceneController.listObjectController.Add(explosion.GetComponent<AbsObjectController>());
        explosion.GetComponent<PS_Enemy>().Init(v3Position, dataEnemy);
        explosion.SetActive(true);
        AudioAssistant.Shot("explode");
    }

    /// <summary>
    /// Each item of the enemy's data drops with its percent chance.
    /// </summary>
    public virtual void SpawnItem(Vector3 posSpawn)
    {
        if (infoParameter.itemSpawnPercent == null)
        {
            return;
        }
        foreach (KeyValuePair<IdItemInGame, float> item in infoParameter.itemSpawnPercent)
        {
            if (Random.Range(0f, 100f) < item.Value)
            {
                sceneController.itemController.SpawnItem(item.Key, posSpawn, this);
            }
        }
    }

    /// <summary>
    /// The ice look while a freeze drone slows the road.
    /// </summary>
    public virtual void AddEffectDroneFreeze()
    {
        fxFreeze.SetActive(true);
    }

    public virtual void RemoveEffectDroneFreeze()
    {
        fxFreeze.SetActive(false);
    }

    public virtual void PlaySoundAppear()
    {
        stateParameter.playedSound = true;
        AudioAssistant.Shot("enemy_appear");
    }

    /// <summary>
    /// Jobs 214 (destroy enemies), 210 (in one race) and 212 (with the car below half its HP).
    /// </summary>
    public virtual void UpdateJob()
    {
        EventGamePlayManager events = sceneController.evenGamePlayManager;
        events.UpdateJobData(200 + (int)IndexJobBase.DESTROY_ENEMIES);
        events.UpdateJobData(200 + (int)IndexJobBase.DESTROY_ENEMIES_1_RACE);
        if (sceneController.shipController.infoParameterShip.IsHpBelow50Percent)
        {
            events.UpdateJobData(200 + (int)IndexJobBase.DESTROY_ENEMIES_WITH_BELOW_50_PERCENT_HP_1_RACE);
        }
    }

    /// <summary>
    /// Stops the enemy, takes it off the scene's list and hides it (back to its pool).
    /// </summary>
    public virtual void DisactiveEnemy()
    {
        isInit = false;
        stateController.StopStateController();
        sceneController.listEnemyController.Remove(this);
        mGameObj.SetActive(false);
    }

    protected virtual void OnDisable()
    {
        if (sceneController != null)
        {
            sceneController.listEnemyController.Remove(this);
            sceneController.poolManager.dicPoolEnemy[id].Store(this);
        }
    }
}
