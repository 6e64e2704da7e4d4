/*
 * An enemy that fires all its bullet waves together every four seconds while it is inside a
 * vertical band of the camera view.
 */
using UnityEngine;

public class ShootEnemy : AbsEnemyController
{
    public BulletEnemyWave[] bulletEnemyWaves;

    float tempTimeCount = 0;
    const float rangeTimeShoot = 4f;
	
	float yStartShoot;
	float yEndShoot;


	public override void Init(ScenePlayController sceneController, Vector3 posStart) {
		base.Init(sceneController, posStart);
		for (int i = 0; i < bulletEnemyWaves.Length; ++i) {
			bulletEnemyWaves [i].Init (this, 0);
			bulletEnemyWaves [i].m_bulletSpeed = dataEnemy.speedBullet;
		}

		// Starting the timer at the period means the first in-band frame pushes it past 4 and
		// fires at once.
		tempTimeCount = 4f;

		// The band runs from 1 below the camera's top to 3 above its bottom, e.g. a size of 8
		// gives y from -5 to 7. The timer only advances inside this band.
		yStartShoot = sceneController.cameraFollow.orthographicSize - 1f;
		yEndShoot = -sceneController.cameraFollow.orthographicSize + 3f;
	}

    public override void UpdateState()
    {
        base.UpdateState();
        HanderGunDirection();
        Shoot();
    }
	
    public override void Shoot()
    {
		if (!GetConditionShoot())
		{
			return;
		}
        tempTimeCount += Time.deltaTime;
        if (tempTimeCount > rangeTimeShoot)
        {
            tempTimeCount = 0;
            for (int i = 0; i < bulletEnemyWaves.Length; ++i)
            {
                bulletEnemyWaves[i].Shoot();
            }
        }
    }

	public virtual bool GetConditionShoot()
	{
		return !(mTrans.position.y > yStartShoot || mTrans.position.y < yEndShoot);
	}
}
