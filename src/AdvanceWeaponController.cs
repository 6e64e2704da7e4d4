/*
 * Fires several shot waves at once. InitBullet gives each wave the owner and its index and caches
 * the count. Shoot then fires every wave in list order, so waves added after InitBullet are not
 * fired, and before InitBullet nothing fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdvanceWeaponController : AbsWeaponController
{
    #region VARIABLES
    public List<UbhBaseShot> listWave;

    protected int countWave;
    #endregion

    #region METHOD OVERRIDE
    public override void InitBullet(Object character)
    {
        countWave = listWave.Count;
        for (int i = 0; i < countWave; i++)
        {
            listWave[i].Init(character, i);
            listWave[i].index = i;
        }
    }

    public override void Shoot()
    {
        for (int i = 0; i < countWave; i++)
        {
            listWave[i].Shoot();
        }

    }
    #endregion
}
