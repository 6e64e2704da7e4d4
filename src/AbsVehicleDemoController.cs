/*
 * Runs a vehicle for display outside a play scene. It fills its parameters with a fixed
 * advance-gun level and the chosen demo gun, loads the car's Spine skeleton with the player's
 * current skin, and fires without stopping from its own Update. InitConstant must run before Init,
 * because Init uses the parameter objects, publicInfo and vehicleUI that InitConstant sets up.
 * This Init never assigns scenePlayController, so the overrides skip the base class's input,
 * movement and scene checks.
 */
using UnityEngine;
using Spine.Unity;

public class AbsVehicleDemoController : AbsVehicleController
{
    #region VARIABLE
    public IndexGunSet idGunDemo;
    [SerializeField] private SkeletonAnimation animVehicle;
    
    #endregion

    #region METHOD OVERRIDE
    public void Init()
    {
        int indexShip = DataConfig.HASH_ID_VEHICLE[id];
        var dataShipAspect = DataController.instance.dataInput.GetShopDataVehicle(indexShip);
        infoParameterShip.Init(this, dataShipAspect);
        // These are set between infoParameterShip.Init and InitParameterGun, so they replace what
        // Init set before the gun parameters are built.
        infoParameterShip.levelAdvanceGun = 15;
        infoParameterShip.idGunAdvance = idGunDemo;

        infoParameterShip.InitParameterGun();

        stateParameterShip.Init(this);
        publicInfo.Init(this);

        InitAni();

        vehicleUI.Init(this);

        weaponController.InitBullet(this);
        weaponAdvanceController.InitBullet(this);

        posTarget.y = mtrans.position.y;
        posStartTouch = Vector3.zero;

        isInit = true;
    }

    public void InitAni()
    {
        int indexShip = DataConfig.HASH_ID_VEHICLE[id];
        // The skeleton is chosen by the car's shop index and the skin by the player's saved skin
        // for this id. Initialize(true) rebuilds the animation with both.
        int idSkin = DataController.instance.UserProfile.GetDataVehicle(id).currentSkin;
        animVehicle.skeletonDataAsset = DataController.instance.dataResource.listCarPlayAnim[indexShip];
        animVehicle.initialSkinName = StringHelper.CAR_SKIN_NAME[idSkin];
        animVehicle.Initialize(true);
    }

    private void Update()
    {
        UpdateFrame();
    }

    /// <summary>
    /// The main gun fires every frame that its fire-rate timer allows, with no input check, and the
    /// advance gun follows its cooldown cycle.
    /// </summary>
    public override void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }

        Shoot();
        SetUpAnimationGunShoot(true);
        if (CanShootAdvance() == true)
        {
            ShootAdvance();
        }
    }

    /// <summary>
    /// This is the same cooldown and duration cycle as the base class, without the CanShoot gate.
    /// That gate reads scenePlayController, which is never set in the demo.
    /// </summary>
    public override bool CanShootAdvance()
    {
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

    #endregion
}
