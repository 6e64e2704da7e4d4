/*
 * Builds and refreshes the garage screen. InitConstant creates one car page per vehicle in a
 * horizontal scroll snap, plus the gun-set and skin elements. It also wires buttons, toggles and
 * page changes to GarageController. It must run before any setter that indexes the lists it fills.
 * InitState redraws the current vehicle from shop data and inventory: either the locked view with
 * its unlock price, or the upgrade rows, gun-set selection and skins. ShowTutorial and
 * OnClickUpgradeAtTut temporarily lift the side-gun upgrade button above a tutorial panel, then
 * restore it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.Events;
using DG.Tweening;

public class GarageView : MonoBehaviour
{
    [SerializeField]
    private Text txtCurrentCar;
    [SerializeField]
    private Text txtUnlockPrice;
    [SerializeField]
    private Button btnUnlock;
    [SerializeField]
    private CanvasGroup canvasNotify;
    [SerializeField]
    private Button btnGoPrev;
    [SerializeField]
    private Text txtChatBox;
    [SerializeField]
    private Button btnGoNext;
    [SerializeField]
    private Transform upgradeParent;
    [SerializeField]
    private GarageCarDemo garageDemo;
    [SerializeField]
    private Toggle tglCustomize;
    [SerializeField]
    private ToggleSwitchImage tglSwitchCustomize;
    [SerializeField]
    private GameObject objPanelCustomize;
    [SerializeField]
    private Toggle tglUpgrade;
    [SerializeField]
    private ToggleSwitchImage tglSwitchUpgrade;
    [SerializeField]
    private GameObject objPanelUpgrade;
    [SerializeField]
    private HorizontalScrollSnap scroller;
    [SerializeField]
    private GameObject lockedPanel;
    [SerializeField]
    private GameObject upgradePanel;

    [SerializeField]
    private GameObject objTutPanel;
    [SerializeField]
    private GameObject objPointFx;
    [SerializeField]
    private CanvasGroup canvasTogglePanel;

    /// <summary>
    /// These four fields are set only by ShowTutorial and are used to undo its changes in
    /// OnClickUpgradeAtTut.
    /// </summary>
    private Canvas canvasTut;
    private GraphicRaycaster raycasterTut;
    private Tween buttonTutTween;
    private Button btnUpgradeSideGun;

    [SerializeField]
    private VerticalLayoutGroup upgradeLayout;

    [SerializeField]
    private BackObj backObj;

    private const string stringStatus = "{0}\n<pos=40%><size=130%><#00FAEEFF>{1}<#00FAEEFF></size>/<#FFAA29FF>{2}<#FFAA29FF>";
    private GarageController controller;
    /// <summary>
    /// The rows are assigned in the inspector, and their order matters. InitState treats 0 as
    /// armor, 1 as machine gun, 2 as side gun and 3 as advance gun, and ShowTutorial takes row 2.
    /// </summary>
    public List<GarageUpgradeElement> listElement = new List<GarageUpgradeElement>();
    private List<GarageCarDemo> listGarage = new List<GarageCarDemo>();

    [SerializeField]
    private GunSetUpgradeElement gunSetUpgradeElement;
    [SerializeField]
    private Transform transfParentGunSet;
    [SerializeField]
    private SkinChooseElement skinSetUpgradeElement;
    [SerializeField]
    private Transform transfParentSkinSet;
    private List<GunSetUpgradeElement> listGunSetElement = new List<GunSetUpgradeElement>();
    private List<SkinChooseElement> listSkinSetElement = new List<SkinChooseElement>();
    [SerializeField]
    private ShowGunDemo showGunDemo;

    /// <summary>
    /// The number of pages created equals amountCar, so scroller page i is car i. listGunSetSprite
    /// must hold at least amountGunSet sprites. Exactly five skin elements are made, matching the
    /// five-slot loop in InitState.
    /// </summary>
    public void InitConstant(int amountCar, int amountGunSet, GarageController controller, int currentIndex)
    {
        this.controller = controller;
        objTutPanel.SetActive(false);
        for (int i = 0; i < listElement.Count; i++)
        {
            listElement[i].InitConstant(i, controller);
        }
        for (int i = 0; i < amountCar; i++)
        {
            GarageCarDemo item = Instantiate(garageDemo);
            item.InitConstant(i);
            scroller.AddChild(item.gameObject);
            listGarage.Add(item);
        }
        for (int i = 0; i < amountGunSet; i++)
        {
            GunSetUpgradeElement item = Instantiate(gunSetUpgradeElement);
            item.InitConstant(i, controller);
            item.SetIcon(DataController.instance.dataResource.listGunSetSprite[i]);
            item.transform.SetParent(transfParentGunSet, false);
            listGunSetElement.Add(item);
        }
        for (int i = 0; i < 5; i++)
        {
            SkinChooseElement item = Instantiate(skinSetUpgradeElement);
            item.InitConstant(i, controller);
            item.transform.SetParent(transfParentSkinSet, false);
            listSkinSetElement.Add(item);
        }

        scroller.OnSelectionPageChangedEvent.AddListener(OnScrollerChange);
        // The starting screen is set after all pages are added, so currentIndex must be below
        // amountCar.
        scroller.StartingScreen = currentIndex;
        btnGoNext.onClick.AddListener(GoNext);
        btnGoPrev.onClick.AddListener(GoPrev);
        btnUnlock.onClick.AddListener(OnClickBuyButton);

        tglCustomize.onValueChanged.AddListener(OnToggleCustomize);
        tglUpgrade.onValueChanged.AddListener(OnToggleUpgrade);
        // Invoke looks the method up by its string name with no compile-time check, so renaming
        // DisableLayoutGroup stops the layout group from being switched off.
        Invoke("DisableLayoutGroup", 0.02f);

        showGunDemo.InitConstant(controller);

    }
    /// <summary>
    /// Undoes ShowTutorial after the side-gun button is clicked. Only the tutorial listener is
    /// removed, so the normal upgrade listener added in InitConstant still fires on the same click.
    /// The raycaster is destroyed before the Canvas because GraphicRaycaster requires a Canvas. The
    /// tutorial step is advanced, and the manager is asked to show the next tutorial.
    /// </summary>
    void OnClickUpgradeAtTut()
    {
        btnUpgradeSideGun.onClick.RemoveListener(OnClickUpgradeAtTut);
        Destroy(raycasterTut);
        Destroy(canvasTut);
        MainMenuTutorialManager.TutorialProcess++;
        MainMenuTutorialManager.TutProcess = TUTORIAL_PROCESS.TUT_2_1;
        FindObjectOfType<MainMenuTutorialManager>().ShowTuts();
        // The yoyo loop never ends by itself. Killing it can leave the button part-way through its
        // pulse, so the scale is reset to one.
        buttonTutTween.Kill();
        btnUpgradeSideGun.transform.localScale = Vector3.one;
        objTutPanel.SetActive(false);
        objPointFx.SetActive(false);
        backObj.allowBack = true;
    }
    /// <summary>
    /// The index must be below the amountGunSet passed to InitConstant.
    /// </summary>
    public void SetIconGunSet(int index, Sprite icon)
    {
        listGunSetElement[index].SetIcon(icon);
    }

    void OnToggleCustomize(bool isOn)
    {
        AudioAssistant.Shot("SoundButton");
        // The switch image and the panel are kept in step with the toggle value.
        tglSwitchCustomize.SetStateToggle(isOn);
        objPanelCustomize.SetActive(isOn);
        if (isOn)
        {
            AudioAssistant.Shot("SoundButton");
        }
    }
    void OnToggleUpgrade(bool isOn)
    {
        AudioAssistant.Shot("SoundButton");
        tglSwitchUpgrade.SetStateToggle(isOn);
        objPanelUpgrade.SetActive(isOn);
        if (isOn)
        {
            AudioAssistant.Shot("SoundButton");
        }
    }

    /// <summary>
    /// Because pages were added in car order, the page index passes straight through as the car
    /// index.
    /// </summary>
    private void OnScrollerChange(int index)
    {
        controller.ChangeCurrentIndex(index);
    }

    /// <summary>
    /// isUnlocked picks one of two branches. The locked branch fills the chat box, unlock button
    /// and unlock price. The unlocked branch fills the four upgrade rows, the gun-set selection and
    /// the skin slots. isEnoughLevel only matters for a locked car: it enables the unlock button
    /// and decides whether a price or a level requirement is shown.
    /// </summary>
    public void InitState(bool isUnlocked, bool isEnoughLevel, ShopDataVehicle shopDataVehicle, VehicleInventory inventoryData)
    {
        txtCurrentCar.text = shopDataVehicle.nameItem;
        lockedPanel.SetActive(!isUnlocked);
        upgradePanel.SetActive(isUnlocked);
        canvasTogglePanel.interactable = isUnlocked;
        canvasTogglePanel.alpha = isUnlocked ? 1 : 0;
        // These flags carry over from one loop iteration to the next. When a row is maxed, its
        // stale price is hidden by the row itself, and InitStateEnough receives false because
        // isAvailable is false.
        bool isAvailable = true;
        bool isAllowUpgrade = false;
        bool isNotify = true;
        btnUnlock.interactable = isEnoughLevel;
        if (!isUnlocked)
        {
            txtChatBox.text = shopDataVehicle.description;
            // For a locked car the upgrade toggle is forced on, so the upgrade tab is the one
            // shown.
            tglUpgrade.isOn = true;
            if (isEnoughLevel)
            {
                var type = shopDataVehicle.typeUnlock;
                Debug.Log("设置购买汽车的价格==========================");
                switch (type)
                {
                    case TypeUnlockVehicle.VIDEO:
                        txtUnlockPrice.text = "看视频";

                        SetStateNotify(true);
                        break;
                    case TypeUnlockVehicle.DIAMOND:
                        txtUnlockPrice.text = $"{shopDataVehicle.PriceCarGem} <sprite=\"diamond\" index=0>";
                        // For example, a gem price of 50 with 50 diamonds shows the notify mark;
                        // with 49 diamonds it hides it.
                        bool isNotifyDiamond = DataController.instance.UserProfile.dataPlayer.diamond >= shopDataVehicle.PriceCarGem;
                        SetStateNotify(isNotifyDiamond);
                        break;
                }


            }
            else
            {
                // The localized text is used as a format string with levelUnlock as its only
                // argument.
                txtUnlockPrice.text = string.Format(Localization.Get(KeyLocalizationConfig.shop_car_lb_not_available.ToString()),
                                                    shopDataVehicle.levelUnlock);
                SetStateNotify(false);
            }
        }
        else
        {
            long coinPlayer = DataController.instance.UserProfile.dataPlayer.coin;
            string stringPrice = "Price";
            string stringStatus = "Status";
            for (int i = 0; i < listElement.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        int levelAmor = inventoryData.levelAmor;
                        // The level is an index into the cost array, and reaching the array length
                        // means the upgrade is maxed. For example, with five costs, level 2 shows
                        // the cost at index 2, while level 5 makes the row unavailable.
                        isAvailable = levelAmor < shopDataVehicle.quantityCoinUpgradeArmor.Length;
                        if (isAvailable)
                        {
                            int requiredCoinA = shopDataVehicle.quantityCoinUpgradeArmor[levelAmor];
                            stringPrice = $"{Utils.RoundBigNumber(requiredCoinA)} <sprite=\"money\" index=0>";
                            // Upgrading is allowed when the next cost is at or below the player's
                            // coins.
                            isAllowUpgrade = requiredCoinA <= coinPlayer;
                        }
                        stringStatus = Localization.Get(KeyLocalizationConfig.shop_car_lb_armor.ToString());

                        break;
                    case 1:
                        int levelMachineGun = inventoryData.levelMachineGun;
                        isAvailable = levelMachineGun < shopDataVehicle.quantityCoinUpgradeMachineGun.Length;
                        if (isAvailable)
                        {
                            int requiredCoinM = shopDataVehicle.quantityCoinUpgradeMachineGun[levelMachineGun];
                            stringPrice = $"{Utils.RoundBigNumber(requiredCoinM)} <sprite=\"money\" index=0>";
                            isAllowUpgrade = requiredCoinM <= coinPlayer;
                        }
                        stringStatus = Localization.Get(KeyLocalizationConfig.shop_car_lb_mahine_gun.ToString());
                        break;
                    case 2:
                        int levelSideGun = inventoryData.levelExtraGun;
                        isAvailable = levelSideGun < shopDataVehicle.quantityCoinUpgradeExtraGun.Length;
                        if (isAvailable)
                        {
                            // Level 0 of the side gun is an unlock paid in diamonds through
                            // sideGunUnlockCostGem. Index 0 of the coin array is never shown as a
                            // price here.
                            if (levelSideGun == 0)
                            {
                                int gemRequired = shopDataVehicle.sideGunUnlockCostGem;
                                int gemPlayer = DataController.instance.UserProfile.dataPlayer.diamond;
                                isAllowUpgrade = gemRequired <= gemPlayer;
                                stringPrice = $"{shopDataVehicle.sideGunUnlockCostGem} <sprite=\"diamond\" index=0>";
                            }
                            else
                            {
                                int requiredCoinS = shopDataVehicle.quantityCoinUpgradeExtraGun[levelSideGun];
                                stringPrice = $"{Utils.RoundBigNumber(requiredCoinS)} <sprite=\"money\" index=0>";
                                isAllowUpgrade = requiredCoinS <= coinPlayer;
                            }
                        }
                        stringStatus = Localization.Get(KeyLocalizationConfig.shop_car_lb_extra_gun.ToString());
                        break;
                    case 3:
                        int levelAdvanceGun = inventoryData.levelAdvanceGun;
                        isAvailable = levelAdvanceGun < shopDataVehicle.quantityCoinUpgradeAdvanceGun.Length;
                        if (isAvailable)
                        {
                            // As with the side gun, level 0 of the advance gun is a diamond
                            // unlock. Coin prices apply from level 1.
                            if (levelAdvanceGun == 0)
                            {
                                int gemRequired = shopDataVehicle.AdvanceGunUnlockCostGem;
                                int gemPlayer = DataController.instance.UserProfile.dataPlayer.diamond;
                                isAllowUpgrade = gemRequired <= gemPlayer;
                                stringPrice = $"{shopDataVehicle.AdvanceGunUnlockCostGem} <sprite=\"diamond\" index=0>";
                            }
                            else
                            {
                                int requiredCoinG = shopDataVehicle.quantityCoinUpgradeAdvanceGun[levelAdvanceGun];
                                stringPrice = $"{Utils.RoundBigNumber(requiredCoinG)} <sprite=\"money\" index=0>";
                                isAllowUpgrade = requiredCoinG <= coinPlayer;
                            }


                        }

                        stringStatus = Localization.Get(KeyLocalizationConfig.shop_car_lb_advance_gun.ToString());
                        break;
                }
                // Every row receives the values computed in its own case.
                listElement[i].InitState(isAvailable, stringPrice, stringStatus);
                listElement[i].InitStateEnough(isAvailable && isAllowUpgrade);
            }


            // isNotify stays true only when armor, extra gun and machine gun are all maxed. In
            // that case the chat box shows the vehicle description; otherwise it shows the
            // need-update text.
            if (inventoryData.levelAmor < shopDataVehicle.quantityCoinUpgradeArmor.Length)
                isNotify = false;
            if (inventoryData.levelExtraGun < shopDataVehicle.quantityCoinUpgradeExtraGun.Length)
                isNotify = false;
            if (inventoryData.levelMachineGun < shopDataVehicle.quantityCoinUpgradeMachineGun.Length)
                isNotify = false;

            txtChatBox.text = isNotify ? shopDataVehicle.description : Localization.Get(KeyLocalizationConfig.shop_car_lb_need_update.ToString());

            for (int i = 0; i < listGunSetElement.Count; i++)
            {
                // Exactly one gun-set element is marked as chosen: the one whose position equals
                // indexGunAdvance.
                listGunSetElement[i].SetBeChoose(i == (int)inventoryData.indexGunAdvance);
            }

            //skin
            for (int i = 0; i < 5; i++)
            {
                // Slots past the number of skin prices are hidden. For example, with three prices,
                // slots 3 and 4 are turned off and skipped.
                if (i >= shopDataVehicle.listQuantityGemUnlockSkin.Length)
                {
                    listSkinSetElement[i].SetActive(false);
                    continue;
                }
                // HASH_ID_VEHICLE maps the vehicle id to the index of its sprite list, so that
                // list must hold a sprite for every slot shown.
                int indexCar = DataConfig.HASH_ID_VEHICLE[shopDataVehicle.id];
                listSkinSetElement[i].SetIcon(DataController.instance.dataResource.listCarIndexSprite[indexCar].listSprite[i]);
                bool isSkinUnlocked = inventoryData.listStateUnlockSkin[i];
                listSkinSetElement[i].SetStateUnlocked(isSkinUnlocked);
                // Unlocked skins show the chosen mark only for currentSkin. Locked skins are never
                // marked as chosen and show their diamond price instead.
                if (isSkinUnlocked)
                {
                    listSkinSetElement[i].SetBeChoose(i == inventoryData.currentSkin);
                }
                else
                {
                    listSkinSetElement[i].SetBeChoose(false);
                    listSkinSetElement[i].SetPrice($"{shopDataVehicle.listQuantityGemUnlockSkin[i]} <sprite=\"diamond\" index=0>");
                }
            }
        }
    }

    public void SetStateNextButton(bool isInterac)
    {
        // The navigation buttons are hidden outright rather than made non-interactable.
        btnGoNext.gameObject.SetActive(isInterac);
    }

    public void SetStatePrevButton(bool isInterac)
    {
        btnGoPrev.gameObject.SetActive(isInterac);
    }
    void OnClickBuyButton()
    {
        controller.OnClickBuyButton();
    }

    void GoNext()
    {
        controller.GoNext();
    }

    void GoPrev()
    {
        controller.GoPrev();
    }
    public void ShowDemoGun(int idVehicle, int indexGun)
    {
        // The demo object is activated before Init runs on it.
        showGunDemo.gameObject.SetActive(true);
        showGunDemo.Init(idVehicle, indexGun);
    }
    public void TurnOffShowDemoGun()
    {
        showGunDemo.OnClickExit();
    }
    public void MovePageCarTo(int index)
    {
        scroller.ChangePage(index);
    }

    public void SetStateUnlockCar(int index, bool isUnlock)
    {
        // These per-car setters index listGarage, which InitConstant fills, so the index must be
        // below amountCar.
        listGarage[index].SetStateUnlock(isUnlock);
    }

    public void SetStateUnlockGunSet(int index, bool isUnlocked)
    {
        listGunSetElement[index].SetStateUnlocked(isUnlocked);
    }

    public void SetPriceGunSet(int index, string price)
    {
        price = (index + 0.55f) + "$";
        listGunSetElement[index].SetPrice(price);
    }
    void DisableLayoutGroup()
    {
        upgradeLayout.enabled = false;
    }

    public void SetStateGunUnlockedCar(int index, int currentGunSet, IdWeapon idMainGun, IdWeapon idSideGun, int levelSideGun, int amountMainGun, int amountSideGun, ShowAnimGun animType = ShowAnimGun.NONE)
    {
        // The gun set is applied before the gun state is initialized. animType defaults to NONE.
        listGarage[index].SetCurrentGunSet(currentGunSet);
        listGarage[index].InitStateGun(idMainGun, idSideGun, levelSideGun, amountMainGun, amountSideGun, animType);
    }

    public void InitSkin(int index, int currentSkin)
    {
        listGarage[index].InitStateSkin(currentSkin);
    }

    public void InitFirstTimeSkin(int index, int current)
    {
        listGarage[index].InitFirstTimeStateSkin(current);
    }

    public void SetStateNotify(bool isEnoughMoney)
    {
        canvasNotify.alpha = isEnoughMoney ? 1 : 0;
    }
    /// <summary>
    /// Blocks the back action and spotlights the side-gun upgrade button in row 2. The tutorial
    /// listener is added alongside the normal one. Adding a GraphicRaycaster also adds a Canvas if
    /// the button has none, because the raycaster requires one; that is why GetComponent then finds
    /// a Canvas. Sorting that Canvas at order 5 on the UI layer draws the button above the tutorial
    /// panel and lets it take clicks.
    /// </summary>
    public void ShowTutorial()
    {
        objTutPanel.SetActive(true);
        backObj.allowBack = false;
        btnUpgradeSideGun = listElement[2].btnUpgrade;
        btnUpgradeSideGun.onClick.AddListener(OnClickUpgradeAtTut);
        raycasterTut = btnUpgradeSideGun.gameObject.AddComponent<GraphicRaycaster>();
        canvasTut = btnUpgradeSideGun.GetComponent<Canvas>();
        canvasTut.overrideSorting = true;
        canvasTut.sortingLayerName = "UI";
        canvasTut.sortingOrder = 5;
        objPointFx.SetActive(true);
        objPointFx.transform.position = btnUpgradeSideGun.transform.position;
        // The button pulses between its scale and 1.2 every 0.25 seconds without end, until
        // OnClickUpgradeAtTut kills the tween.
        buttonTutTween = btnUpgradeSideGun.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.25f).SetLoops(-1, LoopType.Yoyo);
    }
}
