/*
 * Runs the lobby screen of the main menu. It reads the player profile from dataController, pushes
 * the derived state into the LobbyScreenView on the same object, and turns the view's button
 * presses into panel openings, a scene change or an ad. InitConstant must run first: it caches the
 * view and hands it this controller, sets the first car skin, and subscribes four handlers to the
 * EventMainMenuManager singleton, which OnDestroy removes again. It then paints the avatar, the
 * reward button and the rest of the state. Two pop-up flags persist in PlayerPrefs, and the play
 * button spends fuel unless energy is unlimited.
 */
using System.Collections.Generic;
using UnityEngine;

public class LobbyScreenUIController : AbsMainMenuController
{
    private LobbyScreenView lobbyView;

	/// <summary>
	/// Stored as a PlayerPrefs int where 1 means true. A missing key reads as 0, so the flag starts
	/// false. Within this class it is only ever set to true, by ActivePopUpBuyCar, and it then
	/// stays set across sessions.
	/// </summary>
	public bool isShowPopUpBuyCar
	{
		get
		{
			return PlayerPrefs.GetInt("isShowPopUpBuyCar",0) == 1;
        }
		set
		{
            PlayerPrefs.SetInt("isShowPopUpBuyCar", value == true ? 1 : 0);
        } 
	}
    /// <summary>
    /// Same 0/1 PlayerPrefs scheme as isShowPopUpBuyCar, under its own key, and set to true only by
    /// ActivePopUp3Drone.
    /// </summary>
    public bool isShowPopUp3Drone
    {
        get
        {
            return PlayerPrefs.GetInt("isShowPopUp3Drone", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isShowPopUp3Drone", value == true ? 1 : 0);
        }
    }

    public override void InitConstant()
    {
        base.InitConstant();

        lobbyView = GetComponent<LobbyScreenView>();

        // idVehicleSelect is the profile's vehicle id. HASH_ID_VEHICLE maps it to the index the
        // view uses for its animation asset, while GetDataVehicle below still takes the profile
        // id.
        int indexCarUser = dataController.UserProfile.dataPlayer.idVehicleSelect;
        int indexVehicle = DataConfig.HASH_ID_VEHICLE[indexCarUser];

        // The view keeps this controller so that its private click handlers can call back into the
        // public methods here.
        lobbyView.InitConstant(this);
        lobbyView.InitSkinFirstTime(indexVehicle, dataController.UserProfile.GetDataVehicle(indexCarUser).currentSkin);

        // The handlers are attached to a singleton, so OnDestroy must detach the same four.
        // Otherwise the manager would keep invoking a destroyed controller.
        EventMainMenuManager.instance.delegateOnCarChange += UpdateAvatarCar;
        EventMainMenuManager.instance.delegateOnStateAvailableDailyRewardChange += InitStateVideoRewardButton;
        EventMainMenuManager.instance.delegateOnAvatarChange += UpdateAvatarUser;
        EventMainMenuManager.instance.delegateOnSpecialTimeChange += ShowSpecialCountDown;

        // Runs the handlers once directly, so the screen matches current data without waiting for
        // the first event.
        UpdateAvatarUser();
        InitStateVideoRewardButton();
        InitState();
    }

    private void OnDestroy()
    {
        EventMainMenuManager.instance.delegateOnCarChange                  -= UpdateAvatarCar;
        EventMainMenuManager.instance.delegateOnAvatarChange               -= UpdateAvatarUser;
        EventMainMenuManager.instance.delegateOnStateAvailableDailyRewardChange -= InitStateVideoRewardButton;
        EventMainMenuManager.instance.delegateOnSpecialTimeChange          -= ShowSpecialCountDown;
    }

    public void ActivePopUpBuyCar()
    {
        // The flag is persisted before the refresh, so the refresh reads the new value.
        isShowPopUpBuyCar = true;
        UpdateStateButtonPopUpBuyCar();
    }
    public void ActivePopUp3Drone()
    {
        isShowPopUp3Drone = true;
        UpdateStateButtonPopUp3Drone();
    }
    public void UpdateStateButtonPopUp3Drone()
    {
        // The element is visible only when the flag is set and the pack has not been bought. The
        // lobby slider is then moved past its current slide.
        lobbyView.SetStatePopUp3Drone(isShowPopUp3Drone && !dataController.UserProfile.dataPlayer.isBought3DronePack);
        lobbyView.SkipCurrentSlide();
    }

    public void UpdateStateButtonPopUpBuyCar()
    {
        lobbyView.SetStatePopUpBuyCar(isShowPopUpBuyCar && !dataController.UserProfile.IsThisCarUnlock(17));
    }

    public override void InitState()
    {
        base.InitState();

        UpdateStateButtonPopUpBuyCar();
        UpdateStateButtonPopUp3Drone();
        lobbyView.SetButtonNewDroneAvailable(!dataController.UserProfile.dataPlayer.isBoughtTimeVoyagerPack);
        DataPlayer dataPlayer = dataController.UserProfile.dataPlayer;
        List<int> listExpLevel = dataController.dataInput.listExpLevel;
        lobbyView.SetUserLevel(dataPlayer.level.ToString());
        // The fill is exp divided by the threshold stored for the current level. For example,
        // level 2 with exp 150 and listExpLevel[2] = 300 gives 0.5. Once the level reaches
        // listExpLevel.Count, the bar shows full (1) instead of indexing past the list.
        lobbyView.SetUserProgress(dataPlayer.level < listExpLevel.Count ? (float)dataPlayer.exp / listExpLevel[dataPlayer.level] : 1f);

        // With unlimited energy the special energy element is hidden. Otherwise this method leaves
        // it as it is.
        if (dataController.UserProfile.dataPlayer.isUnlimitedEnergy)
        {
            lobbyView.SetStateSpecialObject(false);
        }
    }

    private void InitStateVideoRewardButton()
    {
        lobbyView.SetStateButtonWatchVideo(UISceneMenuController.instance.watchVideoDailyManager.GetStateAllowShow);

    }
    /// <summary>
    /// TotalHours is cast to int, so a span over a day keeps counting hours. For example, 25 hours
    /// shows as 25:00:00 rather than wrapping to 01.
    /// </summary>
    private void ShowSpecialCountDown(System.TimeSpan spanner)
    {
        // ex: 00:59:59, as the offer's pop-up shows it
        lobbyView.ShowSpecialCountDown(string.Format("{0:00}:{1:00}:{2:00}", (int)spanner.TotalHours, spanner.Minutes, spanner.Seconds));
    }
    private void UpdateAvatarUser()
    {
        int indexAvartar = dataController.UserProfile.dataPlayer.avatarIndex;
        Sprite spriteAvatar = dataController.dataResource.GetAvatarRival(indexAvartar);
        lobbyView.UpdateAvatarPlayer(spriteAvatar);
    }

    public void OnClickGoToMap()
    {
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.MAP, false);
    }

    public void OnClickButtonPlay()
    {
        // With unlimited energy the fuel check and the deduction are both skipped.
        if (!dataController.UserProfile.dataPlayer.isUnlimitedEnergy)
        {
            int cureentValueFuel = dataController.UserProfile.dataPlayer.fuel;

            if (cureentValueFuel <= 0)
            {
                bool allowWatchVideo = false;
                if (allowWatchVideo)// disable logo ads video 
                {
                    dataController.popUpManager.ShowAskQuestion(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_energy_or_watch_ads.ToString()),
                        Localization.Get(KeyLocalizationConfig.pop_up_btn_watch_video.ToString()), Localization.Get(KeyLocalizationConfig.pop_up_btn_go_shop.ToString()),
                        WatchVideo, OnUserVideClickNo);
                }
                else
                {
                    // Yes opens the shop and no has no callback. The return below means no fuel is
                    // spent and the scene does not change.
                    dataController.popUpManager.ShowAskQuestion(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_energy.ToString()), EventMainMenuManager.instance.OnGoToShop, null);
                }
                return;
            }
            // One fuel is spent only after the check passes, and before the analytics call and the
            // scene load.
            dataController.UserProfile.UpdateFuel(-1);
        }

        Analystics.LogPlay(dataController.UserProfile.dataPlayer.levelBoss, dataController.UserProfile.dataPlayer.idVehicleSelect);
        dataController.UserProfile.UpdateTimePlayToAdsPlay();
        dataController.UserProfile.UpdateQuantityJob((int)JobKey.PLAY);
        AudioAssistant.Shot("start");
        ResultCollection.Instance.timePlayGame += 1;
        DataController.instance.GoToNextScene();
    }

    public void OnClickOpenVideoRewardDaily()
    {
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.VIDEO_REWARD_WATCH_BOX, false);
    }

    private void OnUserVideClickNo()
    {
        Analystics.LogCloseVideoRewardAds(AdsType.energy);
        EventMainMenuManager.instance.OnGoToShop();
    }

    void WatchVideo()
    {
        RocketRewardAds.Instance.Show(null, OnVideoRewardClose, VideoReason.BOOST);
        Analystics.LogShowVideoRewardAds(AdsType.energy);
    }

    /// <summary>
    /// Only a finished video starts the game. That path spends no fuel and skips the play-time, job
    /// and timePlayGame updates that OnClickButtonPlay performs. Failed and skipped results only
    /// log.
    /// </summary>
    void OnVideoRewardClose(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Analystics.LogFailledVideoRewardAds(AdsType.energy);
                break;
            case ShowResult.Finished:
                Analystics.LogFinishedVideoRewardAds(AdsType.energy);
                Analystics.LogPlay(dataController.UserProfile.dataPlayer.levelBoss, dataController.UserProfile.dataPlayer.idVehicleSelect);
                DataController.instance.GoToNextScene();
                AudioAssistant.Shot("start");
                break;
            case ShowResult.Skipped:
                Analystics.LogSkippedVideoRewardAds(AdsType.energy);
                break;
        }
    }

    public void GoToUpgrade()
    {
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.GARAGE, false);
    }
    public void GoToAvatarChooser()
    {
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.AVATAR_CHOOSER, false);
    }
    public void GoToMission()
    {
        AudioAssistant.Shot("UI_setting_profile");
        // Unlike the other panel openers here, this one passes true as the second argument.
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.MISSION, true);
    }
    public void GoToSetting()
    { 
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.SETTING, false);
    }
    /// <summary>
    /// Uses the same id-to-index mapping as InitConstant. The view rebuilds the skeleton for the
    /// newly selected vehicle and its current skin.
    /// </summary>
    public void UpdateAvatarCar()
    {
        int indexCar = DataController.instance.UserProfile.dataPlayer.idVehicleSelect;
        int indexVehicle = DataConfig.HASH_ID_VEHICLE[indexCar];

        lobbyView.UpdateAvatarCar(indexVehicle, dataController.UserProfile.GetDataVehicle(indexCar).currentSkin);
    }

    public void GoToShop()
    {
        EventMainMenuManager.instance.OnGoToShop();
    }
    public void OnClickPiggyBank()
    {
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_DETAIL, false);
    }

    public void OnClickUpgradePiggyBank()
    {
        AudioAssistant.Shot("UI_setting_profile");
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_UPFRADE_OPTION, false);
    }
}
