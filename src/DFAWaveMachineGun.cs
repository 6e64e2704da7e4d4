/*
 * Fires a boss weapon slot's bullets in timed volleys. InitOverride stores the slot's settings and
 * the boss. Shoot starts a coroutine only after the base class is initialised. The coroutine fires
 * numBulletInPhase volleys, each fireRate seconds apart, then tells the boss the attack is
 * finished. The coroutine dereferences boss, so a boss must be passed in before Shoot is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DFAWaveMachineGun : UbhBaseShot
{
    protected AbsBossHController boss;
    [SerializeField] protected InfoDFAWaveMachineGun infoUbh;
    int IDSlot;
    public void InitOverride(InfoDFAWaveMachineGun info, int IDSlot, AbsBossHController boss = null)
    {
        m_bulletSpeed = info.Speed;
        m_bulletNum = info.numBulletInPhase;
        this.infoUbh = info;
        this.IDSlot = IDSlot;
        this.boss = boss;
    }
    public override void Shoot()
    {
        if (!this.isInit) return;
        StartCoroutine(ShotCoroutine());
    }

    IEnumerator ShotCoroutine()
    {
        // Overwrites the numBulletInPhase value that InitOverride stored here, so each volley
        // spawns one bullet and numBulletInPhase only counts volleys.
        m_bulletNum = 1;
        float angle = infoUbh.angleBetweenDown;
        var rotate = transform.rotation;

        for (int i = 0; i < infoUbh.numBulletInPhase; i++)
        {
            boss.aniController.Shoot(false);
            for (int p = 0; p < m_bulletNum; p++)
            {
                var bullet = ScenePlayController.instance.poolManager.SpawnBullet((int)this.infoUbh.idWeapon);
                // A missing pooled bullet ends only this volley; the wait and later volleys still
                // run, and the boss is still told the attack is done.
                if (bullet == null) break;
                bullet.gameObject.SetActive(true);
                bullet.transform.rotation = rotate;
                bullet.transform.position = transform.position;
                // The direction is measured from straight up, so angleBetweenDown 20 gives 160
                // degrees, which is 20 degrees off straight down.
                ShotBullet(bullet, m_bulletSpeed, 180 - angle);
                bullet.damage = infoUbh.Damage;
                FinishedShot();
                boss.MachineGunDFA_Animation(infoUbh.fireRate, IDSlot);
                AudioAssistant.Shot("Boss3_Shoot_Machine");
            }
            yield return Yielders.Get(infoUbh.fireRate);
        }
        boss.OnSkillInStateAttackDone();
    }
}
