using System.Collections.Generic;
using UnityEngine;

public class BossWeaponController : AbsWeaponController 
{
	// dùng layer có nhiều Wave tại 1 thời điểm. Threehead boss chẳng hạn.
	public List<UbhBaseShot> listWave;
	public override void InitBullet(Object character)
	{
		if(listWave != null)
		{
			// Each wave gets its list index, both in Init and in index. Shoot fires every wave in
			// the same frame, in list order.
			for(int i = 0; i < listWave.Count; i++)
			{
				listWave[i].Init(character, i);
				listWave[i].index = i;
			}
		}

	}
	
	public override void Shoot()
	{
		for(int i = 0; i < listWave.Count; i++)
		{
			listWave[i].Shoot();
		}
	}
}
