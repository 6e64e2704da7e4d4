using System;
using System.Collections;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The rocket that sits on the DFA boss's launcher, skinned by its kind. SpawnRockeReal launches
/// the real rockets down the road from it: slow for DistanceSlow, then fast, then reports done.
/// </summary>
public class RocketDFAFake : MonoBehaviour
{
    private const float TIME_BETWEEN_ROCKETS = 0.3f;
    public SkeletonAnimation skeletonAnimation;

    public void ChangeSkin(TypeRocketDFA typeRocket)
    {
        skeletonAnimation.Skeleton.SetSkin(typeRocket.ToString());
    }

    public void SpawnRockeReal(InfoDFAWaveRocket info, Action onDone)
    {
        StartCoroutine(ISpawnRocketReal(info, onDone));
    }

    private IEnumerator ISpawnRocketReal(InfoDFAWaveRocket info, Action onDone)
    {
        for (int i = 0; i < info.numSpawn; i++)
        {
            UbhBullet rocket = ScenePlayController.instance.poolManager.SpawnBullet(ObjectPoolManager.ID_BULLET_BOSS);
            rocket.transform.position = transform.position;
            rocket.gameObject.SetActive(true);
            rocket.Shot(this, info.SpeedSlow, 180f, false, null, 0f, false, 0f, 0f);
            rocket.damage = info.Damage;
            StartCoroutine(ISpeedUp(rocket, info));
            yield return Yielders.Get(TIME_BETWEEN_ROCKETS);
        }
        onDone();
    }

    private IEnumerator ISpeedUp(UbhBullet rocket, InfoDFAWaveRocket info)
    {
        yield return Yielders.Get(info.DistanceSlow / info.SpeedSlow);
        if (rocket.gameObject.activeSelf)
        {
            rocket.Shot(this, info.SpeedFast, 180f, false, null, 0f, false, 0f, 0f);
        }
    }
}
