/*
 * Weapon that fires several shot patterns at once. InitBullet caches the wave count and
 * initializes each wave with the character and its index, and Shoot fires every cached wave.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunWeaponController : AbsWeaponController
{
    public List<UbhBaseShot> listWave;
    protected int countWave;
    public override void InitBullet(Object character)
    {
        countWave = listWave.Count;

        for(int i = 0; i < countWave; i++)
        {
            listWave[i].Init(character , i);
        }
    }

    public override void Shoot()
    {
        // countWave is set only in InitBullet, so Shoot does nothing before that, and waves added
        // to listWave later are ignored.
        for (int i = 0; i < countWave; i++)
        {
            listWave[i].Shoot();
        }
    }
}
