using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pig's detail panel (IndexExtraUIObject.PIGGY_DETAIL): the pig of the current level, the gems
/// it pays and its state (fill, cooldown left or unlock level). A full pig is claimed here, and the
/// upgrade panel opens from here.
/// </summary>
public class PiggyDetailController : AbsExtraScreenController
{
    public SkeletonGraphic skeletonAnimation_Pig;
    public NameSkinPiggy[] skinsPig;
    public Text valueReward_Txt;
    public Text state_Txt;
    public Button btnClaim;
    public Button btnUpgradePiggy;

    StatePiggy state;

    public override void InitConstant()
    {
        base.InitConstant();
        btnClaim.onClick.AddListener(OnClickClaim);
        btnUpgradePiggy.onClick.AddListener(OnClickUpgrade);
    }

    public override void InitState()
    {
        base.InitState();
        int pigLevel = dataController.PiggyProfile.CurrentlevelPiggy;
        skeletonAnimation_Pig.initialSkinName = skinsPig[pigLevel].skinName;
        skeletonAnimation_Pig.Initialize(true);
        valueReward_Txt.text = Singleton<PiggyController>.Instance.dataPiggy[pigLevel].gemValue.ToString();
        state = Singleton<PiggyController>.Instance.GetStatePiggy();
        btnClaim.interactable = state == StatePiggy.PiggyCollectPercent && Singleton<PiggyController>.Instance.IsPiggyFullPercent;
        ShowState();
    }

    private void Update()
    {
        if (state == StatePiggy.PiggyCoolDowning)
        {
            ShowState();
        }
    }

    /// <summary>
    /// The fill in percent, the cooldown left as HH:MM:SS, or the level that unlocks the pig.
    /// </summary>
    void ShowState()
    {
        if (state == StatePiggy.PiggyLock)
        {
            state_Txt.text = string.Format(Localization.Get(KeyLocalizationConfig.piggy_lb_level_unlock.ToString()), Singleton<PiggyController>.Instance.dataPiggy[0].levelUnlock);
        }
        else if (state == StatePiggy.PiggyCoolDowning)
        {
            TimeSpan left = TimerHelper.GetDistWithTimeCurrent(Singleton<PiggyController>.Instance.GetTimeEndCoolDown());
            if (left.Ticks <= 0)
            {
                InitState();
                return;
            }
            state_Txt.text = string.Format(Localization.Get(KeyLocalizationConfig.piggy_lb_cooldown.ToString()), string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds));
        }
        else
        {
            state_Txt.text = Mathf.FloorToInt(dataController.PiggyProfile.CurrentPercentToReward) + "%";
        }
    }

    void OnClickClaim()
    {
        AudioAssistant.Shot("UI_setting_profile");
        Singleton<PiggyController>.Instance.ClaimPiggy();
        InitState();
    }

    void OnClickUpgrade()
    {
        AudioAssistant.Shot("UI_setting_profile");
        SetActivePanel(false);
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_UPFRADE_OPTION, false);
    }
}
