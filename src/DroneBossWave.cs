/*
 * Fires bursts of bullets from posShot at the fixed angle rotate, one bullet every fireRate
 * seconds. The bullet count, rate and damage come from DataDroneBoss. Shoot does nothing until the
 * base Init has run.
 */
using System.Collections;
using UnityEngine;

public class DroneBossWave : UbhBaseShot {
	[HideInInspector]
	public float damageBullet;
	public float rotate;
	public Transform posShot;

	[HideInInspector]
	public float fireRate = .2f;

	private ScenePlayController sceneController;

	private IEnumerator iShoot;

	public GameObject effectGun;

	public override void Shoot () { 
        if (!isInit)
        {
			return;
		}
        // Each call starts a new burst coroutine and keeps a reference to it.
        iShoot = ShotCoroutine();
        StartCoroutine(iShoot);
    }


	public override void Init(UnityEngine.Object character, int index){
		base.Init (character, index);
	}

	public void SetUpWayShoot(DataDroneBoss dataDroneBoss){
		m_bulletNum = dataDroneBoss.numberBullet;
		fireRate = dataDroneBoss.firerate;
		damageBullet = dataDroneBoss.damage;
	}

    IEnumerator ShotCoroutine() {
        for (int i = 0; i < m_bulletNum; i++) {
            // Bullets are taken from the shared pool by weapon id, then given this wave's damage
            // and moved to the muzzle.
            UbhBullet bullet = ScenePlayController.instance.poolManager.SpawnBullet((int)idWeapon);
			bullet.damage = damageBullet;
			bullet.gameObject.SetActive(true);
            bullet.transform.position = posShot.position;
            effectGun.SetActive(true);
            ShotBullet(bullet, m_bulletSpeed,rotate,false,null,0,false,0,0);
			FinishedShot();
			AudioAssistant.Shot("enemy_shot");
			// With numberBullet 3 and firerate 0.2, bullets leave at 0, 0.2 and 0.4 seconds.
			yield return Yielders.Get(fireRate);
        } 
        StopCoroutine(iShoot);
    }
}
