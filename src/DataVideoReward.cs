/*
 * An asset that describes one rewarded-video offer. It holds a localized title and description,
 * reward multipliers indexed by player level, and a rule that decides whether to show the offer,
 * based on remote config and the player's play count. It also keeps show, close and finish
 * counters in PlayerPrefs, and these feed a finish-rate estimate.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DataVideoReward : ScriptableObject
{
    /// <summary>
    /// The {0} placeholder is filled with adType, so each ad type keeps its own set of counters.
    /// </summary>
    public static string KEY_ADS_COUNT_SHOW = "ADS_COUNT_SHOW_{0}";
    public static string KEY_ADS_COUNT_CLOSE = "ADS_COUNT_CLOSE_{0}";
    public static string KEY_ADS_COUNT_FINISH = "ADS_COUNT_FINISH_{0}";
    public KeyLocalizationConfig keyLocalizationTit;
    public KeyLocalizationConfig keyLocalizationDes;
    public AdsType adType;
    public int priority;
    public RewardtDictionary reward;
    public float[] coinRewardMultiple;
    public float[] diamondRewardMultiple;
    public float[] fuelRewardMultiple;
    public float[] expRewardMultiple;
    public float[] gold_cashRewardMultiple;

    public string adsTitle
    {
        get { return Localization.Get(keyLocalizationTit.ToString()); }
        private set { }
    }

    public string adDescription
    {
        get { return Localization.Get(keyLocalizationDes.ToString()); }
        private set { }
    }
    
    /// <summary>
    /// Levels beyond the end of an array reuse its last entry. With three entries, levelExp 5
    /// returns element 2. An empty array or a negative level throws IndexOutOfRangeException. Gift
    /// types not listed return 1, which leaves the reward unscaled.
    /// </summary>
    public float GetFactorReward(TypeGift typeGift, int levelExp)
    {
        switch (typeGift)
        {
            case TypeGift.COIN:
                return levelExp >= coinRewardMultiple.Length
                    ? coinRewardMultiple[coinRewardMultiple.Length - 1]
                    : coinRewardMultiple[levelExp];
            case TypeGift.DIAMOND:
                return levelExp >= diamondRewardMultiple.Length
                    ? diamondRewardMultiple[diamondRewardMultiple.Length - 1]
                    : diamondRewardMultiple[levelExp];
            case TypeGift.FUEL:
                return levelExp >= fuelRewardMultiple.Length
                    ? fuelRewardMultiple[fuelRewardMultiple.Length - 1]
                    : fuelRewardMultiple[levelExp];
            case TypeGift.EXP:
                return levelExp >= expRewardMultiple.Length
                    ? expRewardMultiple[expRewardMultiple.Length - 1]
                    : expRewardMultiple[levelExp];
            case TypeGift.GOLD_CASH:
                return levelExp >= gold_cashRewardMultiple.Length
                    ? gold_cashRewardMultiple[gold_cashRewardMultiple.Length - 1]
                    : gold_cashRewardMultiple[levelExp];
            default:
                return 1;
        }
    }
    
    public virtual bool CanShow()
    {
        // The remote off switch is checked first, and when it reads true, the play count is never
        // consulted.
        if (RocketRemoteConfig.GetBoolConfig("video_ads_reward_off", true))
        {
            return false;
        }

        // The offer appears once the play count reaches the threshold. With a threshold of 3, a
        // count of 3 shows it and a count of 2 does not.
        int countConfig = RocketRemoteConfig.GetIntConfig("frequency_video_reward", 3);
        if (DataController.instance.UserProfile.dataPlayer.countTimePlayToPlayAds >= countConfig)
        {
            return true;
        }

        return false;
    }
    public int CountShowPopUp
    {
        get { return PlayerPrefs.GetInt(string.Format(KEY_ADS_COUNT_SHOW, adType)); }
        set { PlayerPrefs.SetInt(string.Format(KEY_ADS_COUNT_SHOW, adType), value); }
    }

    public int CountClosePopUp
    {
        get { return PlayerPrefs.GetInt(string.Format(KEY_ADS_COUNT_CLOSE, adType)); }
        set { PlayerPrefs.SetInt(string.Format(KEY_ADS_COUNT_CLOSE, adType), value); }
    }
    public int CountFinishPopUp
    {
        get { return PlayerPrefs.GetInt(string.Format(KEY_ADS_COUNT_FINISH, adType)); }
        set { PlayerPrefs.SetInt(string.Format(KEY_ADS_COUNT_FINISH, adType), value); }
    }
    
    public float PercentLike()
    {
        // Below five shows, the ratio would be too noisy, so full interest is assumed.
        if (CountShowPopUp < 5)
        {
            return 1;
        }
        // For example, 10 shows and 4 finishes give 0.4. Closes do not affect this value.
        return ((float)CountFinishPopUp / (float)CountShowPopUp);
    }
    public void ResetCounter()
    {
        // The chained assignment writes 0 to all three PlayerPrefs keys for this ad type.
        CountShowPopUp = CountClosePopUp = CountFinishPopUp = 0;
    }
}
