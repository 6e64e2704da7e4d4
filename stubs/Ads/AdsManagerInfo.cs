// Stand-in for the ads/billing service AdsManagerInfo: purchases go unpaid unless a test says paid; interstitials show nothing.
using System;

public class AdsManagerInfo
{
    // Set only by tests: when true, PlayAdsVideo reports the purchase paid.
    public static bool IsPaid;

    public static AdsManagerInfo Instance { get; } = new AdsManagerInfo();

    public void PlayAdsVideo(Action onPaid)
    {
        if (IsPaid && onPaid != null) onPaid();
    }

    public void AddInsertScreenAds(Action onClosed, string placement)
    {
        if (onClosed != null) onClosed();
    }
}
