/*
 * Fires one volley from a drone's attack points for each Shoot call. Init binds the drone and its
 * point list; m_bulletNum picks which points are used, and a coroutine spawns pooled bullets at
 * those points. Shoot does nothing until the base Init has set isInit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NormalDroneBulletWave : UbhBaseShot
{
    private NormalDroneController drone;

    public List<Transform> listPosShot;

    public GameObject[] effectGuns;

    /// <summary>
    /// Holds the attack points for the current bullet count, filled at the start of each volley.
    /// </summary>
    private Transform[] listPos = new Transform[7];

    public override void Shoot()
    {
        if (!isInit)
            return;
        StartCoroutine(ShotCoroutine());
    }

    public override void Init(Object character, int index)
    {
        drone = (NormalDroneController)character;
        listPosShot = drone.publicInfor.listTransPointAttack;
        // Two bullets until UpdateLevelBullet sets another count.
        m_bulletNum = 2;
        base.Init(character, index);

    }

    public void UpdateLevelBullet(int level)
    {
        m_bulletNum = level; 
    }

    private IEnumerator ShotCoroutine()
    {

        if (m_bulletNum <= 0 || m_bulletSpeed <= 0f)
            yield break;
        // A volley that is already in progress blocks a new one.
        if (m_shooting == true)
            yield break;
        m_shooting = true;
        // One bullet uses point 4; two use points 0–1; three use points 4–6; four use points 0–3.
        // Any other count keeps whatever listPos already held.
        switch (m_bulletNum)
        {
            case 1:
                listPos[0] = listPosShot[4];
                break;
            case 2:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                break;
            case 3:
                listPos[0] = listPosShot[4];
                listPos[1] = listPosShot[5];
                listPos[2] = listPosShot[6];
                break;
            case 4:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                listPos[2] = listPosShot[2];
                listPos[3] = listPosShot[3];
                break;
            default:
                break;
        }
        AudioAssistant.Shot("drone_normal_shoot");

        for (var i = 0; i < m_bulletNum; ++i)
        {
            var bullet = ScenePlayController.instance.poolManager.SpawnBullet((int)this.idWeapon);
            // An empty pool ends the wave early; the next shot may still fire.
            if (bullet == null)
            {
                FinishedShot();
                break;
            }
            bullet.gameObject.SetActive(true);
            bullet.transform.rotation = transform.rotation;
            // The i-th bullet uses the i-th chosen point and turns on the i-th gun effect.
            bullet.transform.position = listPos[i].position;
            bullet.damage = drone.inforParameterDrone.damage;
            effectGuns[i].SetActive(true);
            ShotBullet(bullet, m_bulletSpeed, m_angle, false, null, 0f, false, 0f, 0f);

            FinishedShot();
        }
    }
}
