using System;
using UnityEngine;

/// <summary>
/// The lobby's video chest: it can be opened while a rewarded video is ready and today's videos
/// are not used up. The count of today's videos starts again on a new day.
/// </summary>
public class WatchVideoDailyManager : MonoBehaviour
{
    private const string KEY_DAY_WATCH_VIDEO_DAILY = "DAY_WATCH_VIDEO_DAILY";
    public int maxTimeWatchVideoDaily = 5;

    public bool GetStateAllowShow
    {
        get { return RocketRewardAds.Instance.IsReady() && TimeWatchVideoToday < maxTimeWatchVideoDaily; }
    }

    private int TimeWatchVideoToday
    {
        get
        {
            bool isToday = PlayerPrefs.GetString(KEY_DAY_WATCH_VIDEO_DAILY, "") == Today;
            return isToday ? DataController.instance.UserProfile.dataPlayer.timeWatchVideoDailyToday : 0;
        }
    }

    private static string Today
    {
        get { return DateTime.Today.ToString("yyyyMMdd"); }
    }

    /// <summary>
    /// Counts a video watched from the chest today, which may close the chest until tomorrow.
    /// </summary>
    public void OnWatchVideoDaily()
    {
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        dataPlayer.timeWatchVideoDailyToday = TimeWatchVideoToday + 1;
        PlayerPrefs.SetString(KEY_DAY_WATCH_VIDEO_DAILY, Today);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.TIME_WATCH_VIDEO_DAILY_TODAY, dataPlayer.timeWatchVideoDailyToday);
        EventMainMenuManager.instance.OnDailyRewardStateChange();
    }
}
