using System;

/// <summary>
/// The game's rewarded-video front: each call goes to the ironSource video (IronSrcReward, which
/// also loads the Google video), set up once on first use.
/// </summary>
public class RocketRewardAds : Singleton<RocketRewardAds>
{
    private IAdsReward adsReward;

    private IAdsReward AdsReward
    {
        get
        {
            if (adsReward == null)
            {
                adsReward = Singleton<IronSrcReward>.Instance;
                adsReward.Init(OnAdsReady, Request);
            }
            return adsReward;
        }
    }

    public bool IsReady()
    {
        return AdsReward.IsReady();
    }

    public void Show(Action OnAdsOpen, Action<ShowResult> OnRewarded, VideoReason reason)
    {
        AdsReward.Show(OnAdsOpen, OnRewarded, reason);
    }

    /// <summary>
    /// Loads the next video; also runs after each video closes.
    /// </summary>
    public void Request()
    {
        AdsReward.Request();
    }

    /// <summary>
    /// A video becoming ready changes whether the lobby's video chest can be opened.
    /// </summary>
    private void OnAdsReady()
    {
        if (EventMainMenuManager.instance != null)
        {
            EventMainMenuManager.instance.OnDailyRewardStateChange();
        }
    }

    private void OnApplicationPause(bool isPaused)
    {
        AdsReward.ApplicationPause(isPaused);
    }
}
