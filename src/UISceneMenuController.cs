using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// The main menu scene's root: it lays out and starts every main-menu controller and view (the
/// tab bar, the lobby, the top bar with coins, gems and fuel), and opens the extra panel that
/// EventMainMenuManager.OnClickOpenExtraPanel names.
/// </summary>
public class UISceneMenuController : MonoBehaviour
{
    public static UISceneMenuController instance;

    [SerializeField] private EventMainMenuManager eventMainMenuManager;
    [SerializeField] private TabViewController tabViewController;
    [SerializeField] private LobbyScreenView lobbyView;
    [SerializeField] private CanvasGroup upperCanvas;
    [SerializeField] private Text txtCoin;
    [SerializeField] private Text txtDiamond;
    [SerializeField] private Text txtFuel;
    [SerializeField] private GoToShopButton goToShopButton;
    [SerializeField] private SettingView settingView;
    public WatchVideoDailyManager watchVideoDailyManager;
    public SpecialOfferManager specialOfferController;
    [SerializeField] private MusicController musicController;
    [SerializeField] private MainMenuTutorialManager tutorialManager;
    [SerializeField] private CrewController crewController;

    private LobbyScreenUIController lobbyController;
    private GemShopController gemShopController;
    private ExchangeController exchangeController;
    private SpecialOffUnlimitController specialOffer;
    private DataController dataController;
    private readonly Dictionary<IndexExtraUIObject, AbsExtraScreenController> extraScreens = new Dictionary<IndexExtraUIObject, AbsExtraScreenController>();

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        dataController = DataController.instance;
        // Back from the tutorial's first run, the saved profile replaces the made-up one.
        if (MainMenuTutorialManager.IsFirstTimeTutorial) dataController.UserProfile.Init(dataController.dataInput);
        eventMainMenuManager.Init();
        LayOut();

        TabViewButtonElement tabPrefab = tabViewController.GetComponentInChildren<TabViewButtonElement>(true);
        tabPrefab.gameObject.AddComponent<RectTransform>();
        tabViewController.InitConstant(this);
        tabPrefab.gameObject.SetActive(false);
        TabViewButtonElement[] tabs = tabViewController.GetComponentsInChildren<TabViewButtonElement>();
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].name = ((IndexTabMainMenu)i).ToString();
        }
        lobbyController.InitConstant();
        goToShopButton.Init();
        foreach (AbsExtraScreenController screen in extraScreens.Values)
        {
            screen.InitConstant();
            screen.SetActivePanel(false);
        }
        HideGaragePrefabs();
        EventMainMenuManager.instance.delegateOnClickOpenExtraPanel += OpenExtraPanel;
        PlayerPrefManager.UpdateData += UpdateUpperCanvas;
        UpdateUpperCanvas(USER_DATA_SIMPLE.FUEL);
        musicController.Init();
        EventGlobalManager.Instance.OnCompletedShowVideoReward += OnCompletedShowVideoReward;
        EventGlobalManager.Instance.delegateGetRewardTrans += GetRewardTransform;
        ShowVideoRewardOffer();
        gemShopController.InitConstant();
        gemShopController.InitState();
        exchangeController.InitConstant();
        exchangeController.gameObject.SetActive(false);
        extraScreens[IndexExtraUIObject.SPECIAL_OFFER_ENERGY_UNLIMITED] = specialOffer;
        specialOfferController.Init(specialOffer);
        crewController.gameObject.AddComponent<CrewView>();
        crewController.InitConstant();
        tutorialManager.InitConstant();
    }

    /// <summary>
    /// The shop tab's page (its pack element prefabs kept in a hidden holder), the exchange pop-up
    /// and the special offer pop-up.
    /// </summary>
    private void AddShop()
    {
        GameObject shop = new GameObject("GemShop");
        shop.AddComponent<GemShopView>();
        GameObject prefabs = new GameObject("prefabs");
        prefabs.transform.SetParent(shop.transform, false);
        prefabs.SetActive(false);
        foreach (string prefab in new[] { "shopBigPackElement", "shopSmallPackElement", "shopSpeacialPackElement", "shopMiddlePackElement", "prefabFreezePackController" })
        {
            shop.transform.Find(prefab).SetParent(prefabs.transform, false);
        }
        gemShopController = shop.AddComponent<GemShopController>();
        shop.transform.SetParent(transform, false);

        GameObject exchange = new GameObject("Exchange");
        exchange.AddComponent<ExchangeViewer>();
        exchangeController = exchange.AddComponent<ExchangeController>();
        exchange.transform.SetParent(transform, false);

        // The offer's prefab is set up only once it may show. Its view and its BackObj share one
        // back button: the mascot's sad animation plays as the pop-up closes.
        GameObject offer = new GameObject(IndexExtraUIObject.SPECIAL_OFFER_ENERGY_UNLIMITED.ToString());
        offer.SetActive(false);
        Button back = offer.AddComponent<SpecialOfferUnlimitView>().transform.Find("btnBack").GetComponent<Button>();
        specialOffer = offer.AddComponent<SpecialOffUnlimitController>();
        Transform backObjButton = offer.transform.GetChild(offer.transform.childCount - 1);
        back.onClick = backObjButton.GetComponent<Button>().onClick;
        backObjButton.gameObject.SetActive(false);
        specialOffer.indexUI = IndexExtraUIObject.SPECIAL_OFFER_ENERGY_UNLIMITED;
        offer.transform.SetParent(transform, false);
    }

    private void Update()
    {
        musicController.UpdateFrame();
    }

    /// <summary>
    /// What the scene's prefabs hold: the tab bar's art, the lobby's offer slides with their
    /// buttons, the top bar's parts, and the extra panels by their index.
    /// </summary>
    private void LayOut()
    {
        JsonUtility.FromJsonOverwrite("{\"listSpriteMenu\":[\"tab_lab\",\"tab_crew\",\"tab_garage\",\"tab_ranking\",\"tab_shop\"],"
            + "\"listSpriteMenuSelected\":[\"tab_lab_selected\",\"tab_crew_selected\",\"tab_garage_selected\",\"tab_ranking_selected\",\"tab_shop_selected\"]}", tabViewController);
        lobbyController = lobbyView.gameObject.AddComponent<LobbyScreenUIController>();
        UILobbySlider slider = lobbyView.GetComponentInChildren<UILobbySlider>();
        string[,] slides = { { "elementPopUpNewCar", "btnOpenPopUpNewCar" }, { "elementPopUpSpecialEnergy", "btnOpenSpecialOffer" }, { "elementPopUpNewDrone", "btnNewDrone" }, { "elementPopUpNew3Drone", "btn3Drone" } };
        for (int i = 0; i < slides.GetLength(0); i++)
        {
            Transform element = lobbyView.transform.Find(slides[i, 0]);
            lobbyView.transform.Find(slides[i, 1]).SetParent(element, false);
            slider.listElement.Add(element.GetComponent<UILobbyElement>());
        }
        slider.listElement[1].isActive = true;
        foreach (Component part in new Component[] { txtCoin, txtDiamond, txtFuel, goToShopButton })
        {
            part.transform.SetParent(upperCanvas.transform, false);
        }
        extraScreens[IndexExtraUIObject.SETTING] = settingView.gameObject.AddComponent<SettingController>();
        AddShop();
        LayOutPages();
        LayOutGarage();
        LayOutPiggy();
        AddVideoRewardOffer<UI_VideoRewardOffer1Controller>(IndexExtraUIObject.VIDEO_REWARD_OFFER_1, AdsType.offer_1);
        AddVideoRewardOffer<UI_VideoRewardOffer2Controller>(IndexExtraUIObject.VIDEO_REWARD_OFFER_2, AdsType.offer_2).GEM_REWARD_FOLLOW_NUMBER_CLICK = new[] { 5, 10, 20 };
        AddVideoRewardOffer<UI_VideoRewardOffer3Controller>(IndexExtraUIObject.VIDEO_REWARD_OFFER_3, AdsType.offer_3);
        AddVideoRewardOffer<UI_VideoRewardOffer4Controller>(IndexExtraUIObject.VIDEO_REWARD_OFFER_4, AdsType.offer_4);
        musicController.listMusicPlay = new List<string> { StringHelper.SOUND_MAIN01, StringHelper.SOUND_MAIN02 };
        AddLabel(lobbyView.transform.Find("btnPlay"), KeyLocalizationConfig.main_btn_Play);
        foreach (KeyLocalizationConfig key in new[] { KeyLocalizationConfig.setting_tit_setting, KeyLocalizationConfig.setting_lb_music, KeyLocalizationConfig.setting_lb_sound, KeyLocalizationConfig.setting_lb_sensitivity })
        {
            AddLabel(settingView.transform, key);
        }
    }

    /// <summary>
    /// The tabs' pages in their scroll snap at the tab's index (0 lab, 1 crew, 2 lobby, 3 ranking,
    /// 4 shop); lab and ranking have no page of their own and stay empty.
    /// </summary>
    private void LayOutPages()
    {
        HorizontalScrollSnap snap = tabViewController.GetComponentInChildren<HorizontalScrollSnap>(true);
        foreach (GameObject page in new[] { new GameObject("pageLab"), crewController.gameObject, lobbyView.gameObject, new GameObject("pageRanking"), gemShopController.gameObject })
        {
            snap.AddChild(page);
        }
    }

    /// <summary>
    /// The pig's prefabs: its lobby button (fill icon, lock label, badges that start off, sleeping
    /// or awake pig) and its detail, upgrade and upgrade-done panels, each with the pig's skin per
    /// level.
    /// </summary>
    private void LayOutPiggy()
    {
        const string skins = "{\"skinsPig\":[{\"skinName\":\"pig_1\"},{\"skinName\":\"pig_2\"},{\"skinName\":\"pig_3\"}]}";
        GameObject btnPiggy = lobbyView.transform.Find("btnPiggy").gameObject;
        PiggyNotifyMainMenu notify = btnPiggy.AddComponent<PiggyNotifyMainMenu>();
        JsonUtility.FromJsonOverwrite("{\"sleepingAnim\":\"sleeping\",\"awakingAnim\":\"awaking\"}", notify);
        notify.notifyFullPercent.SetActive(false);
        notify.notifyOther.SetActive(false);
        new GameObject("piggyIconValue").AddComponent<PiggyIconValue>().transform.SetParent(btnPiggy.transform, false);
        GameObject detail = new GameObject("piggyDetail");
        GameObject upgrade = new GameObject("piggyUpgrade");
        GameObject upgradeDone = new GameObject("piggyUpgradeDone");
        extraScreens[IndexExtraUIObject.PIGGY_DETAIL] = detail.AddComponent<PiggyDetailController>();
        extraScreens[IndexExtraUIObject.PIGGY_UPFRADE_OPTION] = upgrade.AddComponent<PiggyUpgradeController>();
        JsonUtility.FromJsonOverwrite(skins, upgrade.AddComponent<PiggyUpgradeView>());
        JsonUtility.FromJsonOverwrite(skins, upgradeDone.AddComponent<PiggyUpgradeDoneView>());
        extraScreens[IndexExtraUIObject.PIGGY_UPGRADE_DONE] = upgradeDone.AddComponent<PiggyUpgradeDoneController>();
        JsonUtility.FromJsonOverwrite(skins, extraScreens[IndexExtraUIObject.PIGGY_DETAIL]);
        foreach (GameObject panel in new[] { detail, upgrade, upgradeDone })
        {
            panel.transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// The garage panel: its four upgrade rows (armour, main gun, side gun, advance gun) on the
    /// upgrade panel, its back button, the unlock button and price on the locked panel, and the
    /// gun set and skin cards on the toggle panel.
    /// </summary>
    private void LayOutGarage()
    {
        GameObject garage = new GameObject("garageView");
        garage.transform.SetParent(transform, false);
        garage.AddComponent<BackObj>();
        GarageView view = garage.AddComponent<GarageView>();
        string[,] parts = { { "btnUnlock", "lockedPanel" }, { "txtUnlockPrice", "lockedPanel" }, { "transfParentGunSet", "canvasTogglePanel" }, { "transfParentSkinSet", "canvasTogglePanel" } };
        for (int i = 0; i < parts.GetLength(0); i++)
        {
            garage.transform.Find(parts[i, 0]).SetParent(garage.transform.Find(parts[i, 1]), false);
        }
        foreach (string row in new[] { "upgradeArmor", "upgradeMainGun", "upgradeSideGun", "upgradeAdvanceGun" })
        {
            GameObject element = new GameObject(row);
            element.transform.SetParent(garage.transform.Find("upgradePanel"), false);
            view.listElement.Add(element.AddComponent<GarageUpgradeElement>());
        }
        extraScreens[IndexExtraUIObject.GARAGE] = garage.AddComponent<GarageController>();
    }

    /// <summary>
    /// The garage's car page, gun set and skin card are prefabs the view copies: once copied they
    /// are put away, and each copy is named after its place.
    /// </summary>
    private void HideGaragePrefabs()
    {
        Transform garage = extraScreens[IndexExtraUIObject.GARAGE].transform;
        string[,] prefabs = { { "garageDemo", "scroller" }, { "gunSetUpgradeElement", "canvasTogglePanel/transfParentGunSet" }, { "skinSetUpgradeElement", "canvasTogglePanel/transfParentSkinSet" } };
        for (int i = 0; i < prefabs.GetLength(0); i++)
        {
            garage.Find(prefabs[i, 0]).gameObject.SetActive(false);
            Transform parent = garage.Find(prefabs[i, 1]);
            for (int j = 0; j < parent.childCount; j++)
            {
                parent.GetChild(j).name = prefabs[i, 0] + j;
            }
        }
    }

    /// <summary>
    /// A fixed label of the prefab, in the current language.
    /// </summary>
    private static void AddLabel(Transform parent, KeyLocalizationConfig key)
    {
        GameObject label = new GameObject(key.ToString());
        label.transform.SetParent(parent, false);
        label.AddComponent<LocalizeText>().key = key;
    }

    /// <summary>
    /// An offer pop-up's prefab: its view (with the reward element prefab kept hidden), back
    /// button and watch button with its image.
    /// </summary>
    private T AddVideoRewardOffer<T>(IndexExtraUIObject index, AdsType adType) where T : UI_VideoRewardController
    {
        GameObject panel = new GameObject(index.ToString());
        panel.AddComponent<UI_VideoRewardView>();
        panel.transform.Find("rewardElement").gameObject.SetActive(false);
        T offer = panel.AddComponent<T>();
        offer.adType = adType;
        panel.transform.Find("btn_WatchAds").gameObject.AddComponent<Image>();
        panel.transform.SetParent(transform, false);
        extraScreens[index] = offer;
        return offer;
    }

    /// <summary>
    /// Back from a run, opens the offer pop-up that may show now, if any.
    /// </summary>
    private void ShowVideoRewardOffer()
    {
        foreach (KeyValuePair<IndexExtraUIObject, AbsExtraScreenController> screen in extraScreens)
        {
            UI_VideoRewardController offer = screen.Value as UI_VideoRewardController;
            if (offer != null && offer.CanShow())
            {
                EventMainMenuManager.instance.OnClickOpenExtraPanel((int)screen.Key, false);
                return;
            }
        }
    }

    /// <summary>
    /// An offer that reports its video watched or its pop-up closed is done: it is hidden.
    /// </summary>
    private void OnCompletedShowVideoReward(AdsType adType, ShowResult result)
    {
        foreach (AbsExtraScreenController screen in extraScreens.Values)
        {
            if (screen is UI_VideoRewardController) screen.SetActivePanel(false);
        }
    }

    /// <summary>
    /// Where a reward's currency flies to: its counter on the top bar.
    /// </summary>
    private Transform GetRewardTransform(TypeGift typeGift)
    {
        if (typeGift == TypeGift.DIAMOND) return txtDiamond.transform;
        if (typeGift == TypeGift.FUEL) return txtFuel.transform;
        return txtCoin.transform;
    }

    private void OnDestroy()
    {
        PlayerPrefManager.UpdateData -= UpdateUpperCanvas;
        EventGlobalManager.Instance.OnCompletedShowVideoReward -= OnCompletedShowVideoReward;
        EventGlobalManager.Instance.delegateGetRewardTrans -= GetRewardTransform;
    }

    private void UpdateUpperCanvas(USER_DATA_SIMPLE key)
    {
        DataPlayer dataPlayer = dataController.UserProfile.dataPlayer;
        txtCoin.text = dataPlayer.coin.ToString();
        txtDiamond.text = dataPlayer.diamond.ToString();
        txtFuel.text = dataPlayer.isUnlimitedEnergy ? "∞" : dataPlayer.fuel + "/" + dataPlayer.fuelMax;
    }

    private void OpenExtraPanel(int index, bool isHighPreority)
    {
        AbsExtraScreenController screen;
        if (!extraScreens.TryGetValue((IndexExtraUIObject)index, out screen))
        {
            Debug.Log("No extra panel " + (IndexExtraUIObject)index);
            return;
        }
        screen.SetActivePanel(true);
        screen.InitState();
    }

    public void GoToLobby()
    {
        tabViewController.GoToLobby();
    }

    public void SetStateMainScrollRect(bool isActive)
    {
        tabViewController.GetComponentInChildren<HorizontalScrollSnap>(true).enabled = isActive;
    }

    public void SetInteractiveUpperCanvas(bool isInteractive)
    {
        upperCanvas.interactable = isInteractive;
    }
}
