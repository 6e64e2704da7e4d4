/*
 * Drives an unlimited-energy special offer panel. It picks one of three pack tiers (0 to 2) from
 * the player's level and a stored day stamp, keeps that tier in PlayerPrefs, and fills the
 * attached view with the regular and discounted prices. InitConstant must run first: it wires the
 * view and events, stores the tier, marks it shown, stamps today, then calls InitState.
 * IsAllowShow and GetIndexSpecialPackByLevel read the same PlayerPrefs keys, so their answers
 * change once SaveToday has run. Purchases come back through OnBuyDone, which checks the pack
 * index before telling the manager and hiding the panel.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class SpecialOffUnlimitController : AbsSpecialOfferController
{
    SpecialOfferUnlimitView view;
    SpecialOfferManager manager;
    [SerializeField] ShopDataSpecialPack gemPacks;

    /// <summary>
    /// Formatted with a tier index, so each tier gets its own flag, set to 1 once that tier has
    /// been shown.
    /// </summary>
    const string KEY_SHOWED_INDEX_SPECIAL_OFFER = "KEY_SHOWED_INDEX_SPECIAL_OFFER_{0}";
    /// <summary>
    /// Holds DateTime.Now as a ToBinary string; the key merely existing is what IsHasDaySave tests.
    /// </summary>
    const string KEY_SAVED_DATE_TIME = "UNLIMITED_ENERGY_KEY_SAVED_DATE_TIME";
    const string KEY_LAST_INDEX_SAVE = "UNLIMITED_ENERGY_KEY_LAST_INDEX_SAVE";

    public override void InitConstant()
    {
        base.InitConstant();
        // get and init group controller
        view = GetComponent<SpecialOfferUnlimitView>();
        view.InitConstant(this);
        view.SetContentChat(gemPacks.Description);
        manager = UISceneMenuController.instance.specialOfferController;

        EventMainMenuManager.instance.delegateOnSpecialTimeChange += ShowTimeCountDown;
        dataController.inAppController.OnBoughtItemNonConsume += OnBuyDone;
        EventMainMenuManager.instance.delegateOnSpecialOfferCountDone += OnSpecialOfferCountDone;

        // The tier is computed before SaveToday, so on a first run no day is saved yet and only
        // the level thresholds decide it.
        int tmpIndex = GetIndexSpecialPackByLevel();
        LastIndexSave = tmpIndex;

        AudioAssistant.Shot("mascot_show");

        // Once flagged, IsAllowShow returns false for this tier.
        if (!IsIndexShowed(tmpIndex))
        {
            SetIndexShowed(tmpIndex);
        }

        SaveToday();

        // InitState recomputes the tier, now with today saved, so it takes the same-day branch.
        InitState();
    }

    void OnDestroy()
    {
        dataController.inAppController.OnBoughtItemNonConsume -= OnBuyDone;
    }

    private int LastIndexSave
    {
        // Returns 0 when nothing has been stored yet.
        get { return PlayerPrefs.GetInt(KEY_LAST_INDEX_SAVE, 0); }
        set { PlayerPrefs.SetInt(KEY_LAST_INDEX_SAVE, value); }
    }

    private bool IsHasDaySave
    {
        get { return PlayerPrefs.HasKey(KEY_SAVED_DATE_TIME); }
    }

    void OnSpecialOfferCountDone()
    {
        gameObject.SetActive(false);
    }

    void SaveToday()
    {
        PlayerPrefs.SetString(KEY_SAVED_DATE_TIME, DateTime.Now.ToBinary().ToString());
    }

    public override int GetIndexPack()
    {
        // This pack index is what OnBuyDone compares against the purchased id.
        return gemPacks.specialPackInfor[LastIndexSave].packageStringIndex;
    }

    DateTime GetSavedDate()
    {
        string dateString = PlayerPrefs.GetString(KEY_SAVED_DATE_TIME);
        // Callers check IsHasDaySave first, so the key exists when it is parsed here.
        DateTime saveDateTime = DateTime.FromBinary(long.Parse(dateString));
        return saveDateTime;
    }

    public override int GetIdPack()
    {
        return (int)gemPacks.idPack;
    }

    /// <summary>
    /// set money old, new and percent sale off
    /// </summary>
    public override void InitState()
    {
        base.InitState();

        view.InitState();

        string priceOld;

        if(gemPacks.consumType == ConsumType.CONSUMABLE)
        {
            // The regular price comes from the base pack; the store price is used when the in-app
            // controller returns one.
            priceOld = dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[gemPacks.packageStringIndex]);
        }
        else
        {
            priceOld = dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[gemPacks.packageStringIndex]);
        }

        if (priceOld == null)
        {
            // Fallback when the store gives no price, formatted like "$ 4.99".
            priceOld = string.Format("$ {0}", gemPacks.GetPriceFloat());
        }

        view.SetOldPrice(priceOld);

        // The discounted price uses the current tier's own package, not the base pack.
        int indexSpecialPack = GetIndexSpecialPackByLevel();

        string priceNew;
        if (gemPacks.consumType == ConsumType.CONSUMABLE)
        {
            priceNew = dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[gemPacks.specialPackInfor[indexSpecialPack].packageStringIndex]);
        }
        else
        {
            priceNew = dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[gemPacks.specialPackInfor[indexSpecialPack].packageStringIndex]);
        }

        if (priceNew == null)
        {
            priceNew = string.Format("$ {0}", gemPacks.specialPackInfor[indexSpecialPack].newPrice);
        }

        view.SetOfferNewPrice(priceNew, gemPacks.specialPackInfor[indexSpecialPack].percentSaleOff);
    }

    bool IsIndexShowed(int index)
    {
        return PlayerPrefs.GetInt(string.Format(KEY_SHOWED_INDEX_SPECIAL_OFFER, index), 0) == 1;
    }

    void SetIndexShowed(int index)
    {
        PlayerPrefs.SetInt(string.Format(KEY_SHOWED_INDEX_SPECIAL_OFFER, index), 1);
    }

    /// <summary>
    /// Example without a saved day: level 10 gives 0, level 20 gives 1, level 30 gives 2. On a new
    /// day the stored tier moves up one step and stops at 2 (0 to 1, 1 to 2, 2 stays 2). On the
    /// same day tiers 0 and 2 are kept, while tier 1 becomes 2 once the level reaches 25.
    /// </summary>
    public override int GetIndexSpecialPackByLevel()
    {
        int level = DataController.instance.UserProfile.dataPlayer.level;

        // not saved before => choose new
        if (IsHasDaySave == false)
        {
            if (level < 15)
            {
                return 0;
            }
            else if (level >= 15 && level < 25)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        else
        {
            // is new day
            if (IsNewDay())
            {
                int tmp = LastIndexSave;
                if (tmp < 2)
                {
                    tmp += 1;
                }

                return tmp;
            }
            else
            {
                // is same day
                if(LastIndexSave != 1)
                {
                    return LastIndexSave;
                }
                else
                {
                    if(level < 25)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }
        }
    }

    #region logic panel - totable

    public void OnClickBuy()
    {
        // Looks up the store id in the non-consumable list for the tier chosen right now.
        string idPack = StringHelper.listPackageIdNonConsumable[gemPacks.specialPackInfor[GetIndexSpecialPackByLevel()].packageStringIndex];
        dataController.inAppController.BuyProductID(idPack);
    }

    void OnBuyDone(int id)
    {
        // validate correct id pack current
        if (GetIndexPack() != id)
            return;

        // buy complete
        manager.OnCurrentPackBought();
        // The manager is told about the purchase even while the panel is inactive; the heart
        // effect and the hiding happen only while it is active.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        view.ShowHeartFx();
        gameObject.SetActive(false);
    }

    #endregion logic panel - totable

    void ShowTimeCountDown(TimeSpan spanner)
    {
        // ex: 00:59:59
        string timeShow = string.Format("{0}:{1}:{2}", string.Format("{0:00}", (int)spanner.TotalHours),
                String.Format("{0:00}", spanner.Minutes), String.Format("{0:00}", spanner.Seconds));

        view.ShowCounter(timeShow);
    }

    /// <summary>
    /// get available duration of pack
    /// </summary>
    public override TimeSpan GetTimeSpanCountDown()
    {
        int index = GetIndexSpecialPackByLevel();
        SpecialPackInfor specialPack = gemPacks.specialPackInfor[index];

        // Each tier's duration is set in its pack data as hours, minutes and seconds.
        TimeSpan startToday = new TimeSpan(specialPack.hourAvailable, specialPack.minuteAvailable, specialPack.secondAvailable);
        return startToday;
    }

    public override bool IsAllowShow()
    {
        // Players who already have unlimited energy never see the offer.
        if (DataController.instance.UserProfile.dataPlayer.isUnlimitedEnergy)
        {
            return false;
        }

        int index = GetIndexSpecialPackByLevel();

        bool isShowed = IsIndexShowed(index);

        // Shows only for a tier not yet flagged, and only when fuel is zero or a saved day exists
        // whose date has changed. The && stops IsNewDay from parsing a date that was never stored.
        return !isShowed && (DataController.instance.UserProfile.dataPlayer.fuel == 0 || (IsHasDaySave && IsNewDay()));
    }

    private bool IsNewDay()
    {
        DateTime dateSaved = GetSavedDate();
        DateTime dateNow = DateTime.Now;

        // Only calendar dates are compared, so 23:59 followed by 00:01 the next day counts as a
        // new day.
        bool isNotSame = dateSaved.Date.CompareTo(dateNow.Date) != 0;
        return isNotSame;
    }
}
