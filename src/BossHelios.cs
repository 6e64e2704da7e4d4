/*
 * Runs the Helios boss with two drone companions. On Init it clones the left and right drone
 * prefabs, gives both the current pattern's damage, fire rate and bullet count, and parents them
 * to their spawn points. It also links each drone to the boss with a lightning bolt. UpdateState
 * ticks both drones after the base update, and ChangePattern re-initialises them with the new
 * pattern's values. Die hides the drones and bolts after the base death handling. SetUpDrone must
 * have run before UpdateState, ShootNormalBullet or Die touch the spawned objects.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class BossHelios : AbsBossController 
{
    public GameObject droneLeft;
    public GameObject droneRight;
    [HideInInspector]public DroneBoss droneLeftSpawn;
    [HideInInspector]public DroneBoss droneRightSpawn;

    public DigitalRuby.LightningBolt.LightningBoltScript lightningBolt;
    [HideInInspector]public DigitalRuby.LightningBolt.LightningBoltScript lightningBoltScript1;
    [HideInInspector]public DigitalRuby.LightningBolt.LightningBoltScript lightningBoltScript2;

    // position spawn
    public Transform posDroneLeft;
    public Transform posDroneRight;

    // position near 
    public GameObject posConnectDrone1;
    public GameObject posConnectDrone2;

    private DataDroneBoss dataDroneBoss;

    public override void Init (ScenePlayController sceneController, Vector3 posStart)
    {
        base.Init(sceneController,posStart);
        AudioAssistant.Shot("boss2_appear");
        SetUpDrone();
    }

    public virtual void SetUpDrone()
    {
        droneLeftSpawn = Instantiate(droneLeft.GetComponent<DroneBoss>());
        droneRightSpawn = Instantiate(droneRight.GetComponent<DroneBoss>());
        // One DataDroneBoss object is built from the pattern selected by typePattern and passed to
        // both drones.
        dataDroneBoss = new DataDroneBoss()
        {
            damage = dataBossMove.listPattern[typePattern].damage,
            firerate = dataBossMove.listPattern[typePattern].fireRate,
            numberBullet = dataBossMove.listPattern[typePattern].numberBulletInOneWay
        };

        droneLeftSpawn.Init(sceneController,posDroneLeft.position, dataDroneBoss);
        droneRightSpawn.Init(sceneController,posDroneRight.position, dataDroneBoss);

        droneLeftSpawn.SetParentPos(posDroneLeft);
        droneRightSpawn.SetParentPos(posDroneRight);

        // create lightning bolt drone
        lightningBoltScript1 = Instantiate(lightningBolt.GetComponent<DigitalRuby.LightningBolt.LightningBoltScript>());
        // Each bolt runs from a connector on the boss to the matching drone's posConnectMainBoss.
        lightningBoltScript1.StartObject = posConnectDrone1;
        lightningBoltScript1.EndObject = droneLeftSpawn.posConnectMainBoss;

        lightningBoltScript2 = Instantiate(lightningBolt.GetComponent<DigitalRuby.LightningBolt.LightningBoltScript>());
        lightningBoltScript2.StartObject = posConnectDrone2;
        lightningBoltScript2.EndObject = droneRightSpawn.posConnectMainBoss;

    }

    public override void ChangePattern()
    {
        base.ChangePattern();
        // reassign info change pattern to drone
        dataDroneBoss = new DataDroneBoss()
        {
            damage = dataBossMove.listPattern[typePattern].damage,
            firerate = dataBossMove.listPattern[typePattern].fireRate,
            numberBullet = dataBossMove.listPattern[typePattern].numberBulletInOneWay
        };

        // The drones are re-initialised at their spawn points with a fresh data object.
        // SetParentPos and the bolts from SetUpDrone are not redone.
        droneLeftSpawn.Init(sceneController,posDroneLeft.position, dataDroneBoss);
        droneRightSpawn.Init(sceneController,posDroneRight.position, dataDroneBoss);
    }

    public override void HanderGunDirection()
    {
    }

    public override void UpdateState()
    {
		base.UpdateState();
        // The drones advance after the base state update, on each call of this method.
        droneLeftSpawn.UpdateFrame();
        droneRightSpawn.UpdateFrame();
	}

    public override void Shoot()
    {
        base.Shoot();
    }

    // dung de assign cho animation event goi
    public void ShootNormalBullet()
    {
        // Fires both drones in the same call.
        droneLeftSpawn.Shoot();
        droneRightSpawn.Shoot();
    }

    public override void Die(bool canSpawnItem)
    {
        base.Die(canSpawnItem);
        // disactive drone
        droneLeftSpawn.gameObj.SetActive(false);
        droneRightSpawn.gameObj.SetActive(false);

        // disactive lightning
        lightningBoltScript1.gameObject.SetActive(false);
        lightningBoltScript2.gameObject.SetActive(false);
    }
}
