/*
 * H-mode variant of the Helios boss. After the base InitBossH it clones two drones, feeds them the
 * current pattern's attack values, makes the first two attack-slot weapons follow the drones' shot
 * points, and links each drone to the boss with a lightning bolt. UpdateState ticks both drones
 * after the base update. The rocket handlers play a one-shot start clip followed by a looping
 * shoot clip and turn on a gun effect. Die hides the drones and bolts before the base death
 * handling.
 */
using UnityEngine;

public class BossHeliosH : AbsBossHController 
{
    [Header("DRONE")]
    public GameObject droneLeft;
    public GameObject droneRight;
    public DigitalRuby.LightningBolt.LightningBoltScript lightningBolt;
    [HideInInspector]public DroneBoss droneLeftSpawn;
    [HideInInspector]public DroneBoss droneRightSpawn;
    [HideInInspector]public DigitalRuby.LightningBolt.LightningBoltScript lightningBoltScript1;
    [HideInInspector]public DigitalRuby.LightningBolt.LightningBoltScript lightningBoltScript2;

    // position spawn
    public Transform posDroneLeft;
    public Transform posDroneRight;

    // position near 
    public GameObject posConnectDrone1;
    public GameObject posConnectDrone2;
    private DataDroneBoss dataDroneBoss;

    [Header("Effect")]
    public GameObject[] effectGuns;
    public override void InitBossH()
    {
        base.InitBossH();
        SetUpDrone();
    }

    public virtual void SetUpDrone()
    {
        droneLeftSpawn = Instantiate(droneLeft.GetComponent<DroneBoss>());
        droneRightSpawn = Instantiate(droneRight.GetComponent<DroneBoss>());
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

        // assign on model
        lstSlotAttack[0].weapon.gameObject.AddComponent<FolowObject>().Init(droneLeftSpawn.bulletEnemyWaves.posShot,500,500);
        lstSlotAttack[1].weapon.gameObject.AddComponent<FolowObject>().Init(droneRightSpawn.bulletEnemyWaves.posShot,500,500);

        // create lightning bolt drone
        lightningBoltScript1 = Instantiate(lightningBolt.GetComponent<DigitalRuby.LightningBolt.LightningBoltScript>());
        lightningBoltScript1.StartObject = posConnectDrone1;
        lightningBoltScript1.EndObject = droneLeftSpawn.posConnectMainBoss;

        lightningBoltScript2 = Instantiate(lightningBolt.GetComponent<DigitalRuby.LightningBolt.LightningBoltScript>());
        lightningBoltScript2.StartObject = posConnectDrone2;
        lightningBoltScript2.EndObject = droneRightSpawn.posConnectMainBoss;

    }

    public override void HanderGunDirection()
    {
    }

    public override void UpdateState()
    {
		base.UpdateState();
        droneLeftSpawn.UpdateFrame();
        droneRightSpawn.UpdateFrame();
    }

    public override void RocketHelios_Effect(int indexGun)
    {
        // This calls the base animation handler, not this class's override below, so the start and
        // loop shoot clips are not played here. indexGun must be a valid index into effectGuns.
        base.RocketHelios_Animation();
        effectGuns[indexGun].SetActive(true);
    }

    public override void RocketHelios_Animation()
    {
        base.RocketHelios_Animation();
        // The start clip plays once, and the looping shoot clip is queued after it, using the
        // indices from BossHeliosAniController.
        aniController.Shoot(1, BossHeliosAniController.INDEX_SHOOT_START, false);
        aniController.AddShoot(1, BossHeliosAniController.INDEX_SHOOT, true);
    }

    public override void Die(bool canSpawnItem)
    {
        // disactive drone
        droneLeftSpawn.gameObj.SetActive(false);
        droneRightSpawn.gameObj.SetActive(false);

        // disactive lightning
        lightningBoltScript1.gameObject.SetActive(false);
        lightningBoltScript2.gameObject.SetActive(false);
        base.Die(canSpawnItem);
    }
}
