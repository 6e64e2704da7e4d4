using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pig's rules: its levels (dataPiggy, as the prefab holds them in Resources/PiggyController),
/// its state from the player level and the cooldown, the fill from a run's gems and the upgrades.
/// PiggyProfile keeps what is saved.
/// </summary>
public class PiggyController : Singleton<PiggyController>
{
    public List<DataPiggy> dataPiggy;
    /// <summary>
    /// The percent before the last run's gems, from which the results screen fills the pig.
    /// </summary>
    public float rememberValuPercent;

    private void Awake()
    {
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("PiggyController").text, this);
    }

    public bool IsPiggyFullPercent
    {
        get
        {
            return DataController.instance.PiggyProfile.CurrentPercentToReward >= 100;
        }
    }

    /// <summary>
    /// Locked below dataPiggy[0].levelUnlock; cooling down for dataPiggy[level].cooldown hours after
    /// a claim (the end of a cooldown is told once by PIGGY_COOL_DOWN_DONE); else collecting.
    /// </summary>
    public StatePiggy GetStatePiggy()
    {
        PiggyProfile profile = DataController.instance.PiggyProfile;
        if (DataController.instance.UserProfile.dataPlayer.level < dataPiggy[0].levelUnlock)
        {
            return StatePiggy.PiggyLock;
        }
        if (profile.TimeStartCoolDown != string.Empty)
        {
            if (DateTime.Now < GetTimeEndCoolDown())
            {
                return StatePiggy.PiggyCoolDowning;
            }
            profile.TimeStartCoolDown = string.Empty;
            this.PostEvent(EventID.PIGGY_COOL_DOWN_DONE);
        }
        return StatePiggy.PiggyCollectPercent;
    }

    public DateTime GetTimeEndCoolDown()
    {
        PiggyProfile profile = DataController.instance.PiggyProfile;
        return DateTime.FromBinary(long.Parse(profile.TimeStartCoolDown)).AddHours(dataPiggy[profile.CurrentlevelPiggy].cooldown);
    }

    /// <summary>
    /// At the end of a run: remembers the percent, then a collecting pig takes the run's gems, a
    /// full pig holding its gemValue.
    /// </summary>
    public void CollectGem(int gem)
    {
        PiggyProfile profile = DataController.instance.PiggyProfile;
        rememberValuPercent = profile.CurrentPercentToReward;
        if (GetStatePiggy() != StatePiggy.PiggyCollectPercent || IsPiggyFullPercent)
        {
            return;
        }
        profile.CurrentPercentToReward += gem * 100f / dataPiggy[profile.CurrentlevelPiggy].gemValue;
        if (IsPiggyFullPercent)
        {
            this.PostEvent(EventID.PIGGY_FULLPERCENT);
        }
    }

    /// <summary>
    /// Pays a full pig's gems, empties it and starts the cooldown.
    /// </summary>
    public void ClaimPiggy()
    {
        PiggyProfile profile = DataController.instance.PiggyProfile;
        DataController.instance.UserProfile.UpdateReward(TypeGift.DIAMOND, dataPiggy[profile.CurrentlevelPiggy].gemValue);
        profile.CurrentPercentToReward = 0;
        profile.TimeStartCoolDown = DateTime.Now.ToBinary().ToString();
        this.PostEvent(EventID.PIGGY_CLAIMED);
    }

    /// <summary>
    /// Sets the pig level a bought pack gives, within dataPiggy.
    /// </summary>
    public void UpgradePiggy(int nextLevelPiggy)
    {
        DataController.instance.PiggyProfile.CurrentlevelPiggy = Mathf.Min(nextLevelPiggy, dataPiggy.Count - 1);
    }
}
