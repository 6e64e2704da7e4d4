/*
 * Holds a list of shot waves and fires every one of them on each Shoot call. InitBullet binds each
 * assigned wave to the character and its index.
 */
using UnityEngine;
using System.Collections.Generic;

public class NormalDroneWeaponController: AbsWeaponController
{
    public List<UbhBaseShot> listWave;

    public List<TypeWaveBullet> ListWaveBulletType;

    public List<Transform> listPoint;

    protected int countWave;

    public override void InitBullet(Object character)
    {
        if (listWave == null)
        {
            // A new list is empty even with a capacity set, so countWave is 0 and Shoot then fires
            // nothing.
            listWave = new List<UbhBaseShot>(ListWaveBulletType.Count);
            countWave = listWave.Count;
        }
        else
        {
            countWave = listWave.Count;
            for (int i = 0; i < countWave; i++)
            {
                listWave[i].Init(character, i);
                // Also stores the wave's position in the list on the wave.
                listWave[i].index = i;
            }

        }
    }

    public override void Shoot()
    {
        for (int i = 0; i < countWave; i++)
        {
            listWave[i].Shoot();
        }
    }

}
