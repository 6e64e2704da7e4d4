/*
 * Holds the lobby's serialized UI references and stays passive. It forwards button clicks to
 * LobbyScreenUIController and exposes setters the controller uses to show state. InitConstant must
 * be called with the controller before any click, since every forwarding handler goes through that
 * reference. It also wires the garage and mission notifiers, plays the gate animation and
 * initializes the slider. Several navigation handlers request an interstitial from AdsManagerInfo
 * before forwarding. The car preview is a Spine SkeletonGraphic that loops "idle_show" on track 0,
 * while a coroutine overlays random one-shot idles on track 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LobbyScreenView : MonoBehaviour {

    /// <summary>
    /// Assigned in InitConstant and null until then.
    /// </summary>
    private LobbyScreenUIController controller;
 
    [SerializeField] private Button btnPlay;
    [SerializeField] private Button btnGoToUpgrade;
    [SerializeField] private Button btnOpenPopUpNewCar;
    [SerializeField] private UILobbyElement elementPopUpNewCar;
    [SerializeField] private Button btnGoToMission;
    [SerializeField] private Button btnGoToMap;
    [SerializeField] private Button btnSetting;
    [SerializeField] private Button btnAvatar;
    [SerializeField] private Image imgAvatar;

    [SerializeField] private Image imgFillLevelProgress;
    [SerializeField] private Text txtInforUser;
    [SerializeField] private Text txtUserLevel;

    [SerializeField] private Spine.Unity.SkeletonGraphic skeletonCarUI;
    [SerializeField] private Animation aimStart;

    [SerializeField] private GarageNotify garageNotify;
    [SerializeField] private JobNotify missionNotify;

    [SerializeField] private CanvasGroup canvasNotify;
    [SerializeField] private Image imgNumberNotify;

    [SerializeField] private CanvasGroup canvasMissionNotify;
    [SerializeField] private Image imgNumberMissionNotify;

    [SerializeField] private GameObject effectChestReward;
    [SerializeField] private Button btnDailyReward;
    [SerializeField] private Text txtSpecialCountDown;

    [SerializeField] private Button btnOpenSpecialOffer;
    [SerializeField] private UILobbyElement elementPopUpSpecialEnergy;

    [SerializeField] private Button btnNewDrone;
    [SerializeField] private UILobbyElement elementPopUpNewDrone;

    [SerializeField] private Button btn3Drone;
    [SerializeField] private UILobbyElement elementPopUpNew3Drone;

    [SerializeField] private DG.Tweening.DOTweenAnimation tweenDailyReward;
    [SerializeField] private UILobbySlider sliderUI;

    [SerializeField] private Button btnPiggy;
   


    public void InitConstant(LobbyScreenUIController controller)
    {
        this.controller = controller;

        // Each button is wired to a private handler in this class, which calls the matching
        // controller method.
        btnPlay.onClick.AddListener(OnClickButtonPlay);
        btnGoToUpgrade.onClick.AddListener(GoToUpgrade);
        btnGoToMission.onClick.AddListener(GoToMission);
        btnGoToMap.onClick.AddListener(OnClickGoToMap);
        btnOpenPopUpNewCar.onClick.AddListener(OnClickButtonPopUpNewCar);
        btn3Drone.onClick.AddListener(OnclickButtonPopUp3Drone);
        btnSetting.onClick.AddListener(GoToSetting);
        btnOpenSpecialOffer.onClick.AddListener(OnClickOpenSpecialObject);

        btnAvatar.onClick.AddListener(GoToAvatarChooser);
        btnPiggy.onClick.AddListener(OnClickPiggyBank);
        btnNewDrone.onClick.AddListener(GoToShop);
        btnDailyReward.onClick.AddListener(ShowDailyRewardVideo);


        // Handlers are attached before Init, so a notification raised while Init runs also reaches
        // them.
        garageNotify.OnChangeStateNotify += OnChangeNotifyGarage;

        garageNotify.Init(DataController.instance);

        missionNotify.OnChangeStateNotify += OnChangeNotifyMission;
        missionNotify.Init(DataController.instance);
       
        PlayAnimGateOpen();
        sliderUI.InitConstant();
    }

    /// <summary>
    /// The skin name is set as initialSkinName before Initialize(true), so the skeleton is built
    /// with it. UpdateAvatarCar instead applies the skin after initializing. The idle-variation
    /// coroutine is started only here.
    /// </summary>
    public void InitSkinFirstTime(int index, int currentSkin)
    {
        skeletonCarUI.skeletonDataAsset = DataController.instance.dataResource.listCarUIAnim[index];
        skeletonCarUI.initialSkinName = StringHelper.CAR_SKIN_NAME[currentSkin];
        skeletonCarUI.Initialize(true);
        skeletonCarUI.AnimationState.SetAnimation(0, "idle_show", true);
        StartCoroutine(I_changeAnim());
    }



    private void OnClickOpenSpecialObject()
    {
        EventMainMenuManager.instance.OnClickSpecialButton();
    }

    /// <summary>
    /// Hiding the special energy element also moves the slider past its current slide. Showing it
    /// does not move the slider.
    /// </summary>
    public void SetStateSpecialObject(bool isActive)
    {
        elementPopUpSpecialEnergy.SetActive(isActive);

        if (!isActive)
        {
            sliderUI.SkipCurrentSlide();
        }
    }

    /// <summary>
    /// Attaches the same garage handler that InitConstant added. The other Reregister methods do
    /// the same for their own buttons.
    /// </summary>
    public void ReregisterGarageEvent()
    {
        btnGoToUpgrade.onClick.AddListener(GoToUpgrade);
    }
    public void ReregisterMissionEvent()
    {
        btnGoToMission.onClick.AddListener(GoToMission);
    }
    public void SkipCurrentSlide()
    {
        sliderUI.SkipCurrentSlide();
    }
    /// <summary>
    /// Deactivates the whole garage button object, not just its interactivity.
    /// </summary>
    public void SetDisableCar()
    {
        btnGoToUpgrade.gameObject.SetActive(false);
    }

    void OnClickButtonPopUpNewCar()
    {
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.POP_UP_BUY_CAR, false);
    }
    void OnclickButtonPopUp3Drone()
    {
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.POPUP_BUY_3_DRONE, false);
    }

    public void SetStatePopUpBuyCar(bool allowShow)
    {
        elementPopUpNewCar.SetActive(allowShow);
    }

    public void SetStatePopUp3Drone(bool allowShow)
    {
        elementPopUpNew3Drone.SetActive(allowShow);
    }
    public void ReregisterPiggyBankDetailEvent()
    {
        btnPiggy.onClick.AddListener(OnClickPiggyBank);
    }
    public void ReregisterMapEvent()
    {
        btnGoToMap.onClick.AddListener(OnClickGoToMap);
    }

    /// <summary>
    /// Called by the controller with the inverse of the TimeVoyager pack purchase.
    /// </summary>
    public void SetButtonNewDroneAvailable(bool isAvailable)
    {
        elementPopUpNewDrone.SetActive(isAvailable);
    }

    public void ShowDailyRewardVideo()
    {
        controller.OnClickOpenVideoRewardDaily();
    }

    public void ShowSpecialCountDown(string counterShow)
    {
        txtSpecialCountDown.text = counterShow;
    }

    public void PlayAnimGateOpen()
    {
        AudioAssistant.Shot("UI_DoorSlide");
        aimStart.Play("GateOpen");
    }

    /// <summary>
    /// These getters hand the raw buttons to outside code. The Play button's only handler from this
    /// class is OnClickButtonPlay.
    /// </summary>
    public Button GetStartButton()
    {
        return btnPlay;
    }
    public Button GetMissionButton()
    {
        return btnGoToMission;
    }
    public Button GetGarageButton()
    {
        return btnGoToUpgrade;
    }
    public Button GetMapButton()
    {
        return btnGoToMap;
    }

    /// <summary>
    /// An alpha of 0 hides the badge when the count is 0 or less. The badge sprite is picked by
    /// using the count as an index, so 3 selects listSpriteNumberNofitication[3].
    /// </summary>
    void OnChangeNotifyGarage(int numberNoti)
    {
        canvasNotify.alpha = numberNoti <= 0 ? 0 : 1;
        imgNumberNotify.sprite = DataController.instance.dataResource.listSpriteNumberNofitication[numberNoti];
    }

    /// <summary>
    /// The chest effect and the tween are toggled together. DOPause keeps the tween's position, so
    /// a later DOPlay resumes from there.
    /// </summary>
    public void SetStateButtonWatchVideo(bool isAllow)
    {
        effectChestReward.SetActive(isAllow);

        if (isAllow)
            tweenDailyReward.DOPlay();
        else tweenDailyReward.DOPause();
    }

    void OnChangeNotifyMission(int numberNoti)
    {
        canvasMissionNotify.alpha = numberNoti <= 0 ? 0 : 1;
        imgNumberMissionNotify.sprite = DataController.instance.dataResource.listSpriteNumberNofitication[numberNoti];
    }

    /// <summary>
    /// The interstitial request gets an empty callback, and the controller call follows it straight
    /// away without waiting for the ad.
    /// </summary>
    void OnClickGoToMap()
    {
        print("打开地图界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "1");
        controller.OnClickGoToMap();
    }


    /// <summary>
    /// Unlike the navigation handlers, Play requests no interstitial.
    /// </summary>
    void OnClickButtonPlay()
    {
        controller.OnClickButtonPlay();
    }

    void GoToUpgrade()
    {
        print("打开升级界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "native");
        controller.GoToUpgrade();
    }

    void GoToAvatarChooser()
    {
        print("打开选择角色界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "native");
        controller.GoToAvatarChooser();
    }

    void GoToMission()
    {
        print("打开任务界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "1");
        controller.GoToMission();
    }

    void GoToSetting()
    {
        print("打开设置界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "native");
        controller.GoToSetting();
    }

    void GoToShop()
    {
        print("打开商店界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "1");
        controller.GoToShop();
    }
    void OnClickPiggyBank()
    {
        print("打开银行界面-------------");
        AdsManagerInfo.Instance.AddInsertScreenAds(() => { }, "native");
        controller.OnClickPiggyBank();
    }
    void OnClickUpgradePiggyBank()
    {
        controller.OnClickUpgradePiggyBank();
    }

    public void UpdateAvatarPlayer(Sprite avatar)
    {
        imgAvatar.sprite = avatar;
    }

    /// <summary>
    /// Rebuilds the skeleton from the new asset and then sets the skin directly on it. Restarting
    /// "idle_show" on track 0 is needed because Initialize(true) rebuilds the animation state.
    /// </summary>
    public void UpdateAvatarCar(int indexCar, int currentSkin)
    {
        skeletonCarUI.skeletonDataAsset = DataController.instance.dataResource.listCarUIAnim[indexCar];
        skeletonCarUI.Initialize(true);
        skeletonCarUI.Skeleton.SetSkin(StringHelper.CAR_SKIN_NAME[currentSkin]);
        skeletonCarUI.AnimationState.SetAnimation(0, "idle_show", true);
    }

    public void SetUserLevel(string level)
    {
        txtUserLevel.text = level;
    }

    /// <summary>
    /// Image.fillAmount is clamped by Unity to 0–1. The controller passes either the exp ratio or
    /// 1.
    /// </summary>
    public void SetUserProgress(float progress)
    {
        imgFillLevelProgress.fillAmount = progress;
    }

    public void SetUserInformation(string information)
    {
        txtInforUser.text = information;
    }

    /// <summary>
    /// Every 2 seconds, plays either "idle_glass" or "idle_light" once on track 1, above the
    /// looping track 0. Random.Range(0, 2) yields 0 or 1, and 1 picks "idle_light". The counter
    /// starts at 0, so the first pick happens on the first pass. The step is the Time.deltaTime
    /// read at start: each loop waits that long and subtracts it. The loop runs until Unity stops
    /// the coroutine with its object.
    /// </summary>
    IEnumerator I_changeAnim()
    {
        float counter = 0;
        float deltaTime = Time.deltaTime;
		while (true)
        {
            counter -= deltaTime;

            if (counter <= 0)
            {
                counter = 2;
                skeletonCarUI.AnimationState.SetAnimation(1,  Random.Range(0, 2) != 1 ? "idle_glass" : "idle_light", false);
            }
            yield return Yielders.Get(deltaTime);
        }
    }

}
