/*
 * Wraps the IronSource rewarded video behind IAdsReward. Init must run first: it starts the SDK,
 * subscribes this class to its rewarded video events, and stores the ready and close callbacks.
 * Show stores the open and reward callbacks, then plays the video. The SDK events set a shared
 * isRewarded flag. On close, that flag picks Finished or Skipped, and the result reaches
 * OnRewarded through a coroutine one end-of-frame later. A show failure reports Failed through the
 * same deferred path.
 */
using System;
using System.Collections;
using Sirenix.OdinInspector;
using UnityEngine;

public class IronSrcReward : Singleton<IronSrcReward>,  IAdsReward
{
   
    /// <summary>
    /// Set true by the ended or rewarded events and reset to false at show, open, start, close and
    /// failure. The close handler reads it to pick the result.
    /// </summary>
    private bool isRewarded;
    System.Action OnAdsReady;
    System.Action OnAdsOpen;
    System.Action<ShowResult> OnRewarded;
    System.Action OnAdsClose;



    

    
    /// <summary>
    /// Guards Init so that repeat calls do not start the SDK again or subscribe the handlers twice.
    /// Callbacks passed to later Init calls are ignored.
    /// </summary>
    private bool rewardBasedEventHandlersSet = false;

    private VideoReason reason;
    #region from callback

    RewardCallBack rewardCallBack;
    public void Init(System.Action OnAdsReady, System.Action OnAdsClose)
    {
        
        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedEventHandlersSet = true;
            this.OnAdsReady = OnAdsReady;
            this.OnAdsClose = OnAdsClose;
            IronSource.Agent.init(Config.IRONSOURCE_APP_ID, new string[] { IronSourceAdUnits.REWARDED_VIDEO });

            IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
            IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
            IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
            IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
            IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
            GoogleReward.Init();

        }
    }

    /// <summary>
    /// Only loads the GoogleReward video when it is not ready; IronSource is not called here.
    /// </summary>
    public void Request()
    {
        if (GoogleReward.IsReady() == false)
        {
            GoogleReward.LoadVideo();
        }
    }

    public bool IsReady()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    

    /// <summary>
    /// When the video is not ready, nothing plays and no callback fires, so the caller gets no
    /// Failed result. The previous OnAdsOpen and OnRewarded stay in place.
    /// </summary>
    public void Show(System.Action OnAdsOpen, System.Action<ShowResult> OnRewarded ,VideoReason reason)
    {
        this.reason = reason;
        if (IsReady())
        {
            this.OnAdsOpen = OnAdsOpen;
            this.OnRewarded = OnRewarded;

            // Cleared so that a true left over from an earlier view cannot turn this one into
            // Finished.
            isRewarded = false;
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                IronSource.Agent.showRewardedVideo();
            }
        }
        
    }


    /************* RewardedVideo AdInfo Delegates *************/
    void RewardedVideoAdOpenedEvent()
    {
        isRewarded = false;
        if (OnAdsOpen != null)
        {
            OnAdsOpen();
        }
        Debug.Log("RewardedVideoAdOpenedEvent");
    }
    void RewardedVideoAdClosedEvent()
    {
        Debug.Log("RewardedVideoAdClosedEvent");
        // A view that raised the ended or rewarded event before closing reports Finished. Closing
        // earlier reports Skipped.
        if (isRewarded == false)
        {
            OnSucess(ShowResult.Skipped);
        }
        else
        {
            OnSucess(ShowResult.Finished);
        }
       
        // OnAdsClose runs now, in the same frame, so it always runs before OnRewarded, which waits
        // for the end of the frame.
        if(OnAdsClose != null)
        {
            OnAdsClose();
        }
        isRewarded = false;

    }

    void OnSucess(ShowResult result)
    {
        // The coroutine runs on the singleton instance, so that instance must be active when the
        // event arrives.
        Instance.StartCoroutine(HandleReward(result));

    }

    IEnumerator HandleReward(ShowResult result)
    {
        yield return new WaitForEndOfFrame();
        if (OnRewarded != null)
        {
            OnRewarded(result);
        }
    }
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        Debug.Log("RewardedVideoAvailabilityChangedEvent" + available);
        // Only a change to available triggers OnAdsReady; losing availability is just logged.
        if (available && OnAdsReady != null)
        {
            OnAdsReady();
        }
    }
    void RewardedVideoAdStartedEvent()
    {
        isRewarded = false;
        Debug.Log("RewardedVideoAdStartedEvent");
    }
    void RewardedVideoAdEndedEvent()
    {
        isRewarded = true;
        Debug.Log("RewardedVideoAdEndedEvent");
    }
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        Debug.Log("RewardedVideoAdRewardedEvent" + placement.getPlacementName() + "|" + placement.getRewardName());
        isRewarded = true;
       
    }
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        // OnAdsClose is not called on this path, only OnRewarded with Failed.
        OnSucess(ShowResult.Failed);
        Debug.Log("RewardedVideoAdShowFailedEvent" + error.getDescription());
        isRewarded = false;
    }

    public void ApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }

    #endregion
    
}
