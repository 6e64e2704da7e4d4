/*
 * Base class for the rewarded-video offer popups. InitConstant links the view and hooks the close
 * and watch buttons. It then selects this ad type's DataVideoReward and computes and shows the
 * rewards; InitState, run on each opening, records the showing. A finished video grants each
 * computed amount, flies currency icons to their targets and, after 1.5 seconds, reports Finished
 * through EventGlobalManager;
 * closing the popup reports Skipped instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_VideoRewardController : AbsExtraScreenController
{
    public AdsType adType;
    protected DataVideoReward data;
    [SerializeField]
    protected BackObj backObject;
    [SerializeField]
    protected Button btn_WatchAds;
    [SerializeField]
    protected Sprite spriteCantWatch;
    protected UI_VideoRewardView videoRewardView;
    protected int numberElement;
    /// <summary>
    /// Amounts are stored in data.reward order, so index i matches view element i and the grant
    /// made in OnResultFinish.
    /// </summary>
    protected int[] valueRewards;

    public override void InitConstant()
    {
        base.InitConstant();
        videoRewardView = GetComponent<UI_VideoRewardView>();
        backObject.delegateOnThisPopUpHide += OnCloseVideoRewardPanel;
        btn_WatchAds.onClick.AddListener(OnWatchVideoReward);
        // InitData must run before SetUpReward, which reads data, numberElement and the view
        // elements that InitData creates.
        InitData();
        SetUpReward();
    }
    public override void InitState()
    {
        base.InitState();
        // Each display increments the show counter and resets the profile's ad play timer.
        data.CountShowPopUp += 1;
        Analystics.LogShowVideoRewardAds(adType);
        dataController.UserProfile.ResetTimePlayAds();
        SoundNPC();
    }

    protected virtual void InitData()
    {
        // adType is mapped through HASH_ADS_TYPE_TO_INDEX to pick this popup's entry in
        // listDataReward.
        IndexCommon indexCommon = DataConfig.HASH_ADS_TYPE_TO_INDEX[adType];
        data = dataController.dataInput.listDataReward[(int)indexCommon];
        dataController = DataController.instance;
        numberElement = data.reward.Count;
        videoRewardView.InitConstant(numberElement, this);
    }
    public virtual void SoundNPC()
    {
    }
    public virtual bool CanShow()
    {
        if (!Singleton<RocketRewardAds>.Instance.IsReady() || !data.CanShow() || !ResultCollection.Instance.isHasResult)
        {
            return false;
        }

        var listData = dataController.dataInput.listDataReward;
        // A lower priority number wins. With this offer at 2 and another showable offer at 1, this
        // one is not shown.
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].priority < data.priority && listData[i].CanShow())
            {
                return false;
            }
        }

        return true;
    }

    public virtual void SetUpReward()
    {
        int currentUserLeyel = dataController.UserProfile.dataPlayer.level;
        valueRewards = new int[numberElement];
        int index = 0;
        foreach (var item in data.reward)
        {
            // Each amount is the base amount times the level factor, truncated toward zero; for
            // example, 50 × 1.5 gives 75 and 10 × 1.25 gives 12.
            valueRewards[index] = (int)(item.Value * data.GetFactorReward(item.Key, currentUserLeyel));
            videoRewardView.SetIcon(index, dataController.dataResource.listIconReward[(int)item.Key]);
            videoRewardView.SetValue(index, valueRewards[index]);
            index++;
        }
        videoRewardView.SetDecription(data.adDescription);
    }

    public virtual void OnCloseVideoRewardPanel()
    {
        AudioAssistant.Shot("UI_setting_profile");
        // Closing raises this offer's priority number, so next time it loses to showable offers
        // with smaller numbers.
        data.priority += 1;
        Analystics.LogCloseVideoRewardAds(adType);
        if (EventGlobalManager.Instance.OnCompletedShowVideoReward != null)
        {
            EventGlobalManager.Instance.OnCompletedShowVideoReward.Invoke(adType, ShowResult.Skipped);
        }
    }

    public virtual void OnWatchVideoReward()
    {
        AudioAssistant.Shot("UI_setting_profile");
        if (Singleton<RocketRewardAds>.Instance.IsReady())
        {
            Singleton<RocketRewardAds>.Instance.Show(HandleAdsOpen, HandleShowResult, VideoReason.GET_REWARD);
        }
    }
    public virtual void HandleAdsOpen()
    {
    }
    public virtual void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Analystics.LogFinishedVideoRewardAds(adType);
                data.CountFinishPopUp++;
                OnResultFinish();
                break;
            case ShowResult.Skipped:
                Analystics.LogSkippedVideoRewardAds(adType);
                data.CountClosePopUp++;
                OnResultSkip();
                break;
            case ShowResult.Failed:
                // A failed video closes the popup like a skip but is not counted as a close.
                Analystics.LogFailledVideoRewardAds(adType);

                OnResultSkip();
                break;
        }
    }
    public virtual void OnResultFinish()
    {
        // The watch button is grayed and stops receiving taps, so the reward cannot be claimed
        // twice.
        btn_WatchAds.GetComponent<Image>().sprite = spriteCantWatch;
        btn_WatchAds.GetComponent<Image>().raycastTarget = false;

        int index = 0;
        foreach (var item in data.reward)
        {
            dataController.UserProfile.UpdateReward(item.Key, valueRewards[index]);
            dataController.SpawnCurrency(dataController.dataResource.listIconReward[(int)item.Key], dataController.dataResource.listFxIconReward[(int)item.Key], videoRewardView.GetTransform(index).position, EventGlobalManager.Instance.OnGetRewardTransform(item.Key).position, 3);
            index++;
        }
        StartCoroutine(DelayToShowPresent());
    }
    public virtual IEnumerator DelayToShowPresent()
    {
        yield return CoroutineUtil.WaitForRealSeconds(1.5f);
        EventGlobalManager.Instance.OnCompletedShowVideoReward.Invoke(adType, ShowResult.Finished);
    }

    public virtual void OnResultSkip()
    {
        gameObject.SetActive(false);
    }

    public virtual void OnResultFail()
    {
        gameObject.SetActive(false);
    }
}
