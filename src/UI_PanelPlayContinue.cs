/*
 * Runs the revive offer shown when the player dies: a five-second countdown during which the
 * player can pay gems, watch a rewarded video or quit, and which ends the game when it runs out.
 * InitFirst wires the buttons once. Init runs each time the panel opens; it refreshes the gem
 * price from ResultCollection, sets the button states and restarts the countdown. Every revive
 * path stops the countdown, fires OnPlayContinues and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UI_PanelPlayContinue : MonoBehaviour
{
    [SerializeField] AbsExtraScreenController buyGemContinue;
    [SerializeField] Button btnPlayContinue, btn_AdsToContinue, btn_Free, btnEndContinue;
    [SerializeField] Sprite[] listAvatarNumber;
    [SerializeField] Image imgCountDown;
    [SerializeField] Text txtPlayContinue;
    [SerializeField] GameObject character;
    [SerializeField] Image iBgButtonWatch, iBgButtonGem;

    /// <summary>
    /// Set only by a finished video result and cleared only in InitFirst. While it is true, the
    /// video button is hidden and its click does nothing.
    /// </summary>
    private bool playedAds = false;
    /// <summary>
    /// Marks that a revive has begun, so OnEndPlayContinue returns without ending the game if the
    /// quit button or the countdown fires afterwards.
    /// </summary>
    private bool isTouchedPlayContinue = false;
    private ScenePlayController scenePlayController;
    private DataController dataController;
    IEnumerator countDownContinue;
    private bool canCountDown = false;
    public void InitFirst(ScenePlayController scenePlayController, DataController dataController)
    {
        this.scenePlayController = scenePlayController;
        this.dataController = dataController;
        btn_AdsToContinue.onClick.AddListener(OnClickPlayAdsToContinue);
        btnPlayContinue.onClick.AddListener(OnPlayContinueByBuyGem);
        btnEndContinue.onClick.AddListener(OnEndPlayContinue);
        btn_Free.onClick.AddListener(OnPlayContinue);
        playedAds = false;
    }
    public void Init()
    {
        ResultCollection.Instance.UpdateData();
        txtPlayContinue.text = ResultCollection.Instance.GetDiamondNeed().ToString();
        canCountDown = true;
        isTouchedPlayContinue = false;
        character.SetActive(false);
        iBgButtonWatch.sprite = dataController.dataResource.spriteButtonPurple;

        // Revive paths switch off hit-testing on the quit button; it is switched back on only
        // here, 0.8 real seconds after the panel opens.
        StartCoroutine(I_IgnoreBuyGem(0.8f));
        InitStateButtonPlayContinue();
        InitABTesting();
        if (canCountDown)
        {
            countDownContinue = CountDownContinue();
            StartCoroutine(countDownContinue);
        }
        if (MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            btn_Free.gameObject.SetActive(true);
            btnPlayContinue.gameObject.SetActive(false);
        }
        else
        {
            btn_Free.gameObject.SetActive(false);
            btnPlayContinue.gameObject.SetActive(true);
        }
    }

    public bool CanShowPanelGemContinue()
    {
        // The buy-gem popup is offered only when the player lacks gems, the in-app store is
        // initialized and the tutorial is over; otherwise the gem button goes straight to
        // OnPlayContinue.
        return ResultCollection.Instance.GetDiamondNeed() > dataController.UserProfile.dataPlayer.diamond && dataController.inAppController.IsInitialized() && !MainMenuTutorialManager.IsFirstTimeTutorial;
    }

    public void InitPanelBuyGemContinue()
    {
        buyGemContinue.InitConstant();
        buyGemContinue.SetActivePanel(true);
        // Runs when the popup closes. If a purchase now covers the price, the gems are taken and
        // the player revives; otherwise a fresh countdown starts, because the old one was stopped
        // when the popup opened.
        buyGemContinue.GetComponent<BackObj>().delegateOnThisPopUpHide = () =>
        {
            if (dataController.UserProfile.dataPlayer.diamond >= ResultCollection.Instance.GetDiamondNeed())
            {
                dataController.UserProfile.UpdateDiamond(-ResultCollection.Instance.GetDiamondNeed());
                // The counter is capped at the last index of listGemBuyToPlayContinues; for
                // example, with 4 entries it never goes above 3.
                if (ResultCollection.Instance.numberClickContinues < dataController.dataInput.listGemBuyToPlayContinues.Count - 1)
                {
                    ResultCollection.Instance.numberClickContinues += 1;
                }
                OnFinishedWathVideoAds();
            }
            else
            {
                countDownContinue = CountDownContinue();
                StartCoroutine(countDownContinue);
            }
        };
    }

    public void InitStateButtonPlayContinue()
    {
        // The button is grayed out only when the player both lacks gems and is in the first-run
        // tutorial. In every other case it stays active.
        if (ResultCollection.Instance.GetDiamondNeed() > dataController.UserProfile.dataPlayer.diamond && MainMenuTutorialManager.IsFirstTimeTutorial)
        {
            btnPlayContinue.interactable = false;
            btnPlayContinue.GetComponent<ButtonTouchHandler>().interactable = false;
            iBgButtonGem.sprite = dataController.dataResource.spriteButtonGray;
            txtPlayContinue.color = Color.white;
        }
        else
        {
            btnPlayContinue.interactable = true;
            btnPlayContinue.GetComponent<ButtonTouchHandler>().interactable = true;
            iBgButtonGem.sprite = dataController.dataResource.spriteButtonYellow;
        }
    }
    public void InitABTesting()
    {
        // Because && binds tighter than ||, the last condition means tutorial step 1. The video
        // button is hidden when the remote flag is off (default on), no video is ready, a video
        // revive was already used, or the tutorial is at that step.
        if (!RocketRemoteConfig.GetBoolConfig("video_ads_continue_button", true) || !Singleton<RocketRewardAds>.Instance.IsReady() || playedAds || MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            btn_AdsToContinue.gameObject.SetActive(false);
        }
        else
        {
            btn_AdsToContinue.gameObject.SetActive(true);
            Analystics.LogShowVideoRewardAds(AdsType.play_continue);
        }
    }

    void HandleAdsOpen()
    {
    }

    void HandleShowResult(ShowResult result)
    {
        result = ShowResult.Finished;
        switch (result)
        {
            case ShowResult.Finished:
                playedAds = true;
                Analystics.LogFinishedVideoRewardAds(AdsType.play_continue);
                scenePlayController.evenGamePlayManager.UpdateJobData(JOB_TYPE.REVIVE);
                OnFinishedWathVideoAds();
                break;
            case ShowResult.Skipped:
                isTouchedPlayContinue = false;
                Analystics.LogSkippedVideoRewardAds(AdsType.play_continue);
                OnEndPlayContinue();
                break;
            case ShowResult.Failed:
                isTouchedPlayContinue = false;
                // On failure the panel stays open with the video button grayed and the character
                // shown, so the gem and quit choices remain.
                character.SetActive(true);
                iBgButtonWatch.sprite = dataController.dataResource.spriteButtonGray;
                Analystics.LogFailledVideoRewardAds(AdsType.play_continue);
                break;
        }
    }


    IEnumerator CountDownContinue()
    {
        // Counts from 5 down to 1, showing listAvatarNumber[5] through [1] for one second each.
        // The array therefore needs at least six entries, and index 0 is never shown.
        int time = 5;
        while (time > 0)
        {
            imgCountDown.sprite = listAvatarNumber[time];
            AudioAssistant.Shot("countDown");
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1));
            time--;
        }
        // When time runs out, tutorial step 1 revives for free; otherwise OnEndPlayContinue ends
        // the game unless a revive has already started.
        if (MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            OnFinishedWathVideoAds();
        }
        else
        {
            OnEndPlayContinue();
        }
    }

    IEnumerator I_IgnoreBuyGem(float time)
    {
        yield return CoroutineUtil.WaitForRealSeconds(time);
        btnEndContinue.GetComponent<Image>().raycastTarget = true;
    }

    void OnClickPlayAdsToContinue()
    {
        if (playedAds)
        {
            return;
        }
        if (Singleton<RocketRewardAds>.Instance.IsReady())
        {
            Debug.Log("看视频继续游戏-----------------");
            AdsManagerInfo.Instance.PlayAdsVideo(() =>
            {
                isTouchedPlayContinue = true;
                HandleShowResult(ShowResult.Finished);
            });
        }
    }

    void OnPlayContinueByBuyGem()
    {
        // Stops the countdown while the popup is open; the popup's hide handler then either
        // revives or restarts it.
        if (CanShowPanelGemContinue())
        {
            InitPanelBuyGemContinue();
            StopCoroutine(countDownContinue);
        }
        else
        {
            OnPlayContinue();
        }
    }

    void OnPlayContinue()
    {
        int currentDiamond = dataController.UserProfile.dataPlayer.diamond;
        int decreaseDiamond = ResultCollection.Instance.GetDiamondNeed();
        if (decreaseDiamond <= currentDiamond)
        {
            isTouchedPlayContinue = true;
            btnEndContinue.GetComponent<Image>().raycastTarget = false;
            dataController.UserProfile.UpdateDiamond(-decreaseDiamond);

            Analystics.LogSpentGem(ReasonSpentGem.revive, decreaseDiamond);
            scenePlayController.evenGamePlayManager.UpdateJobData(JOB_TYPE.REVIVE);
            StopCoroutine(countDownContinue);
            scenePlayController.evenGamePlayManager.OnPlayContinues();
            if (ResultCollection.Instance.numberClickContinues < dataController.dataInput.listGemBuyToPlayContinues.Count - 1)
            {
                ResultCollection.Instance.numberClickContinues += 1;
            }
            gameObject.SetActive(false);
        }
    }
    void OnEndPlayContinue()
    {
        if (MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            OnPlayContinue();
        }
        else
        {
            if (isTouchedPlayContinue)
                return;
            scenePlayController.evenGamePlayManager.OnGameOver();
        }
    }

    /// <summary>
    /// Shared finish for the video and bought-gem revives. No gems are taken here, so callers that
    /// charge must do so first.
    /// </summary>
    public virtual void OnFinishedWathVideoAds()
    {
        btnEndContinue.GetComponent<Image>().raycastTarget = false;
        StopCoroutine(countDownContinue);
        scenePlayController.evenGamePlayManager.OnPlayContinues.Invoke();
        scenePlayController.playerInput.StartGameNotTouchDown();
        gameObject.SetActive(false);
    }
}
