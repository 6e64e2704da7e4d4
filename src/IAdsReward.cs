/*
 * Contract for a rewarded-video provider: initialised with ready and close callbacks, then
 * requested, checked and shown.
 */
using System;

/// <summary>
/// A rewarded-video network (IronSrcReward).
/// </summary>
public interface IAdsReward
{
    void Init(Action OnAdsReady, Action OnAdsClose);
    void Request();
    bool IsReady();
    void Show(Action OnAdsOpen, Action<ShowResult> OnRewarded, VideoReason reason);
    void ApplicationPause(bool isPaused);
}
