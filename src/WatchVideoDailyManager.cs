using UnityEngine;

/// <summary>
/// The lobby's video chest: it can be opened while a rewarded video is ready.
/// </summary>
public class WatchVideoDailyManager : MonoBehaviour
{
    public bool GetStateAllowShow
    {
        get { return RocketRewardAds.Instance.IsReady(); }
    }
}
