// Stand-in for the ironSource rewarded-video SDK: a video is always there and, when shown, is watched to the end.
using System;
using System.Collections;
using UnityEngine;

public class IronSource
{
    static IronSource agent;
    static IronSourceRunner runner;

    public static IronSource Agent
    {
        get { return agent ?? (agent = new IronSource()); }
    }

    /// <summary>
    /// The app key and ad units are ignored in this stub, unlike the SDK, which starts its session
    /// with them.
    /// </summary>
    public void init(string appKey, params string[] adUnits)
    {
        // A host that boots the game again in one process starts a new SDK session: handlers of the
        // session before are dropped.
        IronSourceEvents.Clear();
        Later(() => IronSourceEvents.RaiseAvailability(true));
    }

    public bool isRewardedVideoAvailable()
    {
        // Always true in this stub, while the SDK reports whether a video is loaded.
        return true;
    }

    public void showRewardedVideo()
    {
        // Raises these five events one frame apart, in this order, and never the show-failed
        // event.
        Later(IronSourceEvents.RaiseOpened, IronSourceEvents.RaiseStarted,
            () => IronSourceEvents.RaiseRewarded(new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item")),
            IronSourceEvents.RaiseEnded, IronSourceEvents.RaiseClosed);
    }

    /// <summary>
    /// Does nothing here, while the SDK is told of the app's pause state through this call.
    /// </summary>
    public void onApplicationPause(bool isPaused)
    {
    }

    static void Later(params Action[] steps)
    {
        if (runner == null)
        {
            var go = new GameObject("IronSource");
            runner = go.AddComponent<IronSourceRunner>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        runner.StartCoroutine(Steps(steps));
    }

    static IEnumerator Steps(Action[] steps)
    {
        foreach (var step in steps)
        {
            yield return null;
            step();
        }
    }
}

internal class IronSourceRunner : MonoBehaviour
{
}

public static class IronSourceEvents
{
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    internal static void Clear()
    {
        onRewardedVideoAvailabilityChangedEvent = null;
        onRewardedVideoAdOpenedEvent = onRewardedVideoAdStartedEvent = onRewardedVideoAdEndedEvent = onRewardedVideoAdClosedEvent = null;
        onRewardedVideoAdRewardedEvent = null;
        onRewardedVideoAdShowFailedEvent = null;
    }

    internal static void RaiseAvailability(bool available) => onRewardedVideoAvailabilityChangedEvent?.Invoke(available);

    internal static void RaiseOpened() => onRewardedVideoAdOpenedEvent?.Invoke();

    internal static void RaiseStarted() => onRewardedVideoAdStartedEvent?.Invoke();

    internal static void RaiseRewarded(IronSourcePlacement placement) => onRewardedVideoAdRewardedEvent?.Invoke(placement);

    internal static void RaiseEnded() => onRewardedVideoAdEndedEvent?.Invoke();

    internal static void RaiseClosed() => onRewardedVideoAdClosedEvent?.Invoke();
}

public static class IronSourceAdUnits
{
    public static string REWARDED_VIDEO = "rewardedvideo";
}

public class IronSourcePlacement
{
    readonly string placementName, rewardName;

    public IronSourcePlacement(string placementName, string rewardName)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
    }

    public string getPlacementName() => placementName;

    public string getRewardName() => rewardName;
}

public class IronSourceError
{
    readonly string description;

    public IronSourceError(string description)
    {
        this.description = description;
    }

    public string getDescription() => description;
}
