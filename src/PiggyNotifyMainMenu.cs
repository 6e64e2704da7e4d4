/*
 * Controls the main-menu piggy button. It shows a locked state with the localized unlock level, a
 * sleeping or awake Spine loop, and a marker when the bank is full. Awake registers listeners for
 * the piggy events, which switch the animation and the marker as the state changes. Start decides
 * locked or unlocked by comparing the player's level with the unlock level of the first tier, then
 * Load applies the stored flags. ReLoadNoti clears both markers before Load runs again.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PiggyNotifyMainMenu : LocalizeBehaviour
    {
    [SerializeField]
    SkeletonGraphic iconPiggy;
    [SpineAnimation()]
    public string sleepingAnim;
    [SpineAnimation()]
    public string awakingAnim;
    public GameObject notifyFullPercent;
    public GameObject notifyOther;
    public Text txtUnlock;
    /// <summary>
    /// Records whether the button is unlocked. OnLocalize uses it to rewrite the unlock text only
    /// while the button is locked.
    /// </summary>
    bool isActive = false;
    private void Awake()
    {
        EventDispatcherExtension.RegisterListener(this, EventID.PIGGY_COOL_DOWN_DONE, (object sender) =>
        {
            ActiveNotiOther(true);
        });
        // After a claim the bank is no longer full, so the full marker hides and the pig goes back
        // to sleep.
        EventDispatcherExtension.RegisterListener(this, EventID.PIGGY_CLAIMED, (object sender) =>
        {
            ActiveNotiFullPercent(false);
            iconPiggy.AnimationState.SetAnimation(0, sleepingAnim, true);
        });
        EventDispatcherExtension.RegisterListener(this, EventID.PIGGY_UNLOCKED, (object sender) =>
        {
            ActiveButtonPiggy(true);
            ActiveNotiOther(true);
        });
        EventDispatcherExtension.RegisterListener(this, EventID.PIGGY_FULLPERCENT, (object sender) =>
        {
            ActiveNotiFullPercent(true);
        });
        EventDispatcherExtension.RegisterListener(this, EventID.PIGGY_DISABLE_NOTIFY, (object sender) =>{
            ActiveNotiOther(false);
        });
        EventDispatcherExtension.RegisterListener(this, EventID.RELOAD_NOTY_PIGGY, (object sender) =>{
            ReLoadNoti();
        });
    }

    public void ActiveButtonPiggy(bool isActive)
    {
        this.isActive = isActive;
        if (!isActive)
        {
            // The localized pattern is filled with the first tier's unlock level.
            txtUnlock.text = string.Format(Localization.Get(KeyLocalizationConfig.piggy_lb_level_unlock.ToString()), Singleton<PiggyController>.Instance.dataPiggy[0].levelUnlock);
        }
        // && binds tighter than ||, so the pig sleeps while locked or while cooling down.
        // Otherwise it is awake and the unlock label is hidden.
        if (!isActive || isActive && Singleton<PiggyController>.Instance.GetStatePiggy() == StatePiggy.PiggyCoolDowning)
        {
            iconPiggy.AnimationState.SetAnimation(0, sleepingAnim, true);
        }
        else
        {
            txtUnlock.gameObject.SetActive(false);
            iconPiggy.AnimationState.SetAnimation(0, awakingAnim, true);
        }
    }

    private void Start()
    {
        int level = DataController.instance.UserProfile.dataPlayer.level;
        // Only dataPiggy[0] decides unlocking, so the first tier's levelUnlock gates the whole
        // feature.
        if (level < Singleton<PiggyController>.Instance.dataPiggy[0].levelUnlock)
        {
            ActiveButtonPiggy(false);
        }
        else
        {
            ActiveButtonPiggy(true);
        }

        // Load runs after the lock state is set, because ActiveNotiFullPercent checks the player
        // level on its own.
        Load();
    }
    public void Load()
    {
        if (Singleton<PiggyController>.Instance.IsPiggyFullPercent)
        {
            ActiveNotiFullPercent(true);
        }
        // These flags count only when stored as exactly 1. An unset flag reads as -1.
        if (DataController.instance.PiggyProfile.PiggyFeatureUnLock == 1)
        {
            ActiveNotiOther(true);
        }
        if(DataController.instance.PiggyProfile.PiggyHasCoolDowned == 1)
        {
            ActiveNotiOther(true);
        }
    }
    public void ReLoadNoti()
    {
        // Clearing first means a marker whose flag is now off does not stay visible after Load.
        ActiveNotiOther(false);
        ActiveNotiFullPercent(false);
        Load();
    }

    void OnDestroy()
    {
        EventDispatcherExtension.RemoveListener(this, EventID.PIGGY_COOL_DOWN_DONE, (object sender) =>
        {
            ActiveNotiOther(true);
        });
        EventDispatcherExtension.RemoveListener(this, EventID.PIGGY_CLAIMED, (object sender) =>
        {
            ActiveNotiFullPercent(false);
        });
        EventDispatcherExtension.RemoveListener(this, EventID.PIGGY_UNLOCKED, (object sender) =>
        {
            ActiveButtonPiggy(true);
            ActiveNotiOther(true);
        });
        EventDispatcherExtension.RemoveListener(this, EventID.PIGGY_FULLPERCENT, (object sender) =>
        {
            ActiveNotiFullPercent(true);
        });
        EventDispatcherExtension.RemoveListener(this, EventID.PIGGY_DISABLE_NOTIFY, (object sender) => {
            ActiveNotiOther(false);
        });
        EventDispatcherExtension.RemoveListener(this, EventID.RELOAD_NOTY_PIGGY, (object sender) =>
        {
            ReLoadNoti();
        });
    }
    public void ActiveNotiFullPercent(bool isActive)
    {
        int level = DataController.instance.UserProfile.dataPlayer.level;
        // While the player is below the unlock level the full marker is never changed, even when
        // an event arrives.
        if (level < Singleton<PiggyController>.Instance.dataPiggy[0].levelUnlock)
        {
            return;
        }
        // The marker is optional, so a prefab without one skips this step.
        if (notifyFullPercent != null)
        {
            notifyFullPercent.SetActive(isActive);
        }
    }
    public void ActiveNotiOther(bool isActive)
    {
    }

    /// <summary>
    /// Runs when the language changes and refreshes the unlock text in the new language, but only
    /// while locked.
    /// </summary>
    public override void OnLocalize()
    {
        if (!isActive)
        {
            txtUnlock.text = string.Format(Localization.Get(KeyLocalizationConfig.piggy_lb_level_unlock.ToString()), Singleton<PiggyController>.Instance.dataPiggy[0].levelUnlock);
        }
    }
}
