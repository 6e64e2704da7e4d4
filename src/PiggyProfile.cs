/*
 * Keeps the piggy state in PlayerPrefs: the percent toward the reward, the cooldown start time as
 * a string and the pig tier. Two int flags are read from and written to PlayerPrefs directly. Init
 * loads the cached fields and must run before the getters return stored values. Setting the
 * percent clamps it, saves it and tells PiggyIconValue, so the icon updates on every change.
 */
using UnityEngine;

public class PiggyProfile : Singleton<PiggyProfile>
{
    float currentPercentToReward;
    string timeStartCoolDown;
    int currentlevelPiggy;
    
    public float CurrentPercentToReward
    {
        get
        {
            return currentPercentToReward;
        }
        set
        {
            currentPercentToReward = value;
            // Only the upper end is clamped: 130 becomes 100, while negative values are stored as
            // given.
            if(currentPercentToReward > 100)
            {
                currentPercentToReward = 100;
            }
            SaveCurrentPercentToReward(currentPercentToReward);

            if(PiggyIconValue.instance != null)
            {
                PiggyIconValue.instance.OnPercentToRewardChange(currentPercentToReward);
            }
        }
    }
    public string TimeStartCoolDown
    {
        get
        {
            return timeStartCoolDown;
        }
        set
        {
            timeStartCoolDown = value;
            SetTimeStartCoolDown(timeStartCoolDown);
        }
    }
    public int PiggyFeatureUnLock
    {
        get
        {
            // Returns -1 when the key was never written, and callers test for 1.
            return PlayerPrefs.GetInt("PiggyFeatureUnLock", -1);
        }
        set
        {
            PlayerPrefs.SetInt("PiggyFeatureUnLock", value);
        }
    }
    public int PiggyHasCoolDowned
    {
        get
        {
            return PlayerPrefs.GetInt("piggy_cooldowned", -1);
        }
        set
        {
            PlayerPrefs.SetInt("piggy_cooldowned", value);
        }
    }
    public int CurrentlevelPiggy
    {
        get
        {
            return currentlevelPiggy;
        }
        set
        {
            currentlevelPiggy = value;
            SetLevelPiggy(currentlevelPiggy);
        }
    }

    public void Init()
    {
        // The stored value is then assigned back through the setter, which clamps and saves it
        // again and updates the icon if one exists.
        currentPercentToReward = GetCurrentPercentToReward();
        CurrentPercentToReward = currentPercentToReward;
        // These are set on the fields directly, so loading does not write them back.
        timeStartCoolDown = GetTimeStartCoolDown();
        currentlevelPiggy = GetLevelPiggy();
    }

    public void SaveCurrentPercentToReward(float value)
    {
        currentPercentToReward = value;
        PlayerPrefs.SetFloat("percentCountRewardPiggy", currentPercentToReward);
    }
    public float GetCurrentPercentToReward()
    {
        return PlayerPrefs.GetFloat("percentCountRewardPiggy", 0);
    }
    public void SetTimeStartCoolDown(string time)
    {
        timeStartCoolDown = time;
        PlayerPrefs.SetString("timeStartCoolDown", timeStartCoolDown);
    }
    public string GetTimeStartCoolDown()
    {
        return PlayerPrefs.GetString("timeStartCoolDown", string.Empty);
    }
    public void SetLevelPiggy(int value)
    {
        PlayerPrefs.SetInt("levelPiggy", value);
    }
    public int GetLevelPiggy()
    {
        return PlayerPrefs.GetInt("levelPiggy", 0);
    }

    /// <summary>
    /// Only PlayerPrefs is written. The cached fields keep their old values until Init runs again,
    /// and piggy_cooldowned is left as it is.
    /// </summary>
    public void ResetData()
    {
        PlayerPrefs.SetInt("levelPiggy", 0);
        PlayerPrefs.SetString("timeStartCoolDown", string.Empty);
        PlayerPrefs.SetFloat("percentCountRewardPiggy", 0);
        PlayerPrefs.SetInt("PiggyFeatureUnLock", -1);
    }
}
