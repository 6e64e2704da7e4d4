/*
 * Helios boss weapon whose Shoot fires only the rocket wave. The inherited regular waves fire only
 * through ShootBulletNormal.
 */
using UnityEngine;

public class HeliosWeaponController : BossWeaponController
{
    
    public UbhBaseShot waveRocket;

    public override void InitBullet(Object character)
    {
        base.InitBullet(character);
        // The rocket wave is optional at init time, and it is indexed 0 after its Init call.
        if (waveRocket != null)
        {
            waveRocket.Init(character, 0);
            waveRocket.index = 0;
        }
    }

    /// <summary>
    /// Rocket di chuyen phai dc chay  truoc
    /// </summary>
    public override void Shoot()
    {
         ShootRocket();

    }

    public virtual void ShootRocket()
    {
        // There is no null check here, so Shoot requires waveRocket to be assigned.
        waveRocket.Shoot();
    }

    public virtual void ShootBulletNormal()
    {
        for (int i = 0; i < listWave.Count; i++)
        {
            listWave[i].Shoot();
        }
    }
 
}
