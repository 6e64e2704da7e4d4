using System;

/// <summary>
/// The game's rewarded-video front: each show goes to the ironSource video (IronSrcReward), set up
/// on first use.
/// </summary>
public class RocketRewardAds : Singleton<RocketRewardAds>
{
    public bool IsReady()
    {
        return Singleton<IronSrcReward>.Instance.IsReady();
    }

    public void Show(Action OnAdsOpen, Action<ShowResult> OnRewarded, VideoReason reason)
    {
        Singleton<IronSrcReward>.Instance.Init(null, null);
        Singleton<IronSrcReward>.Instance.Show(OnAdsOpen, OnRewarded, reason);
    }
}
