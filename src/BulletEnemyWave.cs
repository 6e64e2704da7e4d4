using UnityEngine;

/// <summary>
/// An enemy's bullet wave: m_bulletNum pooled enemy bullets fired from the wave's position along the
/// enemy's gun angle, spread m_spreadAngle degrees apart.
/// </summary>
public class BulletEnemyWave : UbhBaseShot
{
    public float m_spreadAngle = 15f;
    protected AbsEnemyController enemyController;

    public override void Init(Object character, int index)
    {
        enemyController = (AbsEnemyController)character;
        base.Init(character, index);
    }

    public override void Shoot()
    {
        if (!isInit)
        {
            return;
        }
        float angleStart = enemyController.m_AngleGun - m_spreadAngle * (m_bulletNum - 1) / 2f;
        for (int i = 0; i < m_bulletNum; i++)
        {
            UbhBullet bullet = enemyController.sceneController.poolManager.SpawnBullet(ObjectPoolManager.ID_BULLET_ENEMY);
            if (bullet == null)
            {
                continue;
            }
            bullet.transform.position = transform.position;
            bullet.gameObject.SetActive(true);
            ShotBullet(bullet, m_bulletSpeed, angleStart + m_spreadAngle * i);
        }
        AudioAssistant.Shot("enemy_shot");
        FinishedShot();
    }
}
