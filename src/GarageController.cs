/*
 * Drives the garage through GarageView. InitConstant prepares every car page once, and after that
 * each action re-reads the profile and calls InitState to refresh the shown car. The paging
 * buttons only ask the view to move; the shown car changes through ChangeCurrentIndex, and an
 * owned car becomes the selected one there. Purchases follow the same rule throughout: check the
 * balance, charge the cost, change the profile, then refresh the view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The garage panel: pages through the cars, unlocks a car with gems or a video, upgrades the
/// shown car's armour and guns, and buys and equips its gun sets and skins. Coins short of an
/// upgrade open the exchange pop-up; gems short ask to go to the shop.
/// </summary>
public class GarageController : AbsExtraScreenController
{
    /// <summary>
    /// Opened with the full price when the coins fall short of an upgrade.
    /// </summary>
    [SerializeField] private ExchangeController exchangeController;

    private GarageView garageView;
    private List<ShopDataVehicle> listDataVehicle;
    /// <summary>
    /// The index of the shown car in listDataVehicle. It starts at the selected car; for example,
    /// id 12 maps to 2 through HASH_ID_VEHICLE.
    /// </summary>
    private int currentIndex;

    public override void InitConstant()
    {
        base.InitConstant();
        garageView = GetComponent<GarageView>();
        listDataVehicle = dataController.dataInput.listDataVehicle;
        currentIndex = DataConfig.HASH_ID_VEHICLE[dataController.UserProfile.dataPlayer.idVehicleSelect];
        garageView.InitConstant(listDataVehicle.Count, dataController.dataInput.listDataGunSet.Count, this, currentIndex);
        // Each page starts with its lock state, its skin (skin 0 for a car not owned) and its
        // guns, with no pulse.
        for (int i = 0; i < listDataVehicle.Count; i++)
        {
            VehicleInventory vehicle = dataController.UserProfile.GetDataVehicle(listDataVehicle[i].id);
            garageView.SetStateUnlockCar(i, vehicle != null);
            garageView.InitFirstTimeSkin(i, vehicle != null ? vehicle.currentSkin : 0);
            InitStateGunCar(i, ShowAnimGun.NONE);
        }
        InitStateGunSet();
    }

    public override void InitState()
    {
        base.InitState();
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        VehicleInventory vehicle = dataController.UserProfile.GetDataVehicle(shopData.id);
        bool isEnoughLevel = dataController.UserProfile.dataPlayer.level >= shopData.levelUnlock;
        garageView.InitState(vehicle != null, isEnoughLevel, shopData, vehicle);
        // The paging buttons hide at the ends. With 5 cars, index 0 hides prev and index 4 hides
        // next.
        garageView.SetStatePrevButton(currentIndex > 0);
        garageView.SetStateNextButton(currentIndex < listDataVehicle.Count - 1);
    }

    /// <summary>
    /// Gun sets sold as packs: gunpack01..03 hold the sets after the first, which every player owns.
    /// </summary>
    public void InitStateGunSet()
    {
        List<ShopDataGunSet> listGunSet = dataController.dataInput.listDataGunSet;
        for (int i = 0; i < listGunSet.Count; i++)
        {
            garageView.SetStateUnlockGunSet(i, dataController.UserProfile.IsThisGunSetUnlocked(listGunSet[i].id));
            if (i > 0)
            {
                // Set 0 gets no price; the others take the price of their in-app pack.
                garageView.SetPriceGunSet(i, dataController.inAppController.CheckPrice(GetPackGunSet(i)));
            }
        }
    }

    public void ChangeCurrentIndex(int index)
    {
        currentIndex = index;
        garageView.TurnOffShowDemoGun();
        int idVehicle = listDataVehicle[index].id;
        // A locked car's page shows it but leaves the selected car unchanged.
        if (dataController.UserProfile.IsThisCarUnlock(idVehicle))
        {
            SelectCar(idVehicle);
        }
        InitState();
    }

    public void GoNext()
    {
        AudioAssistant.Shot("SoundButton");
        // currentIndex is not changed here; it changes only through ChangeCurrentIndex.
        garageView.MovePageCarTo(currentIndex + 1);
    }

    public void GoPrev()
    {
        AudioAssistant.Shot("SoundButton");
        garageView.MovePageCarTo(currentIndex - 1);
    }

    public void OnClickBuyButton()
    {
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        switch (shopData.typeUnlock)
        {
            case TypeUnlockVehicle.VIDEO:
                // Only a finished video unlocks the car. When the video is skipped or fails,
                // nothing changes.
                RocketRewardAds.Instance.Show(null, result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        UnlockCar(shopData.id);
                    }
                }, VideoReason.GET_REWARD);
                break;
            case TypeUnlockVehicle.DIAMOND:
                // Gems exactly equal to the price are enough.
                if (dataController.UserProfile.dataPlayer.diamond < shopData.PriceCarGem)
                {
                    AskBuyGem();
                    return;
                }
                dataController.UserProfile.UpdateDiamond(-shopData.PriceCarGem);
                UnlockCar(shopData.id);
                break;
        }
    }

    /// <summary>
    /// Rows 0 armour, 1 main gun, 2 side gun, 3 advance gun: the next level's coins, or gems for
    /// the first side and advance gun level; nothing past the top level.
    /// </summary>
    public void UpgradeElement(int index)
    {
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        VehicleInventory vehicle = dataController.UserProfile.GetDataVehicle(shopData.id);
        // Picks the row's price table and its current level. For example, main gun level 3 with 5
        // prices costs prices[3], while level 5 returns without charging.
        int[] prices = new[] { shopData.quantityCoinUpgradeArmor, shopData.quantityCoinUpgradeMachineGun, shopData.quantityCoinUpgradeExtraGun, shopData.quantityCoinUpgradeAdvanceGun }[index];
        int level = new[] { vehicle.levelAmor, vehicle.levelMachineGun, vehicle.levelExtraGun, vehicle.levelAdvanceGun }[index];
        if (level >= prices.Length)
        {
            return;
        }
        // At level 0 the side and advance guns charge gems in place of prices[0], and no coins are
        // taken.
        if (index >= 2 && level == 0)
        {
            int gemRequired = index == 2 ? shopData.sideGunUnlockCostGem : shopData.AdvanceGunUnlockCostGem;
            if (dataController.UserProfile.dataPlayer.diamond < gemRequired)
            {
                AskBuyGem();
                return;
            }
            dataController.UserProfile.UpdateDiamond(-gemRequired);
        }
        else
        {
            if (dataController.UserProfile.dataPlayer.coin < prices[level])
            {
                exchangeController.ShowPopUpExchange(prices[level], TypeGift.COIN);
                return;
            }
            dataController.UserProfile.UpdateReward(TypeGift.COIN, -prices[level]);
        }
        // The level is raised only after the payment has gone through.
        switch (index)
        {
            case 0:
                dataController.UserProfile.UpdateLevelArmorVehicle(shopData.id, 1);
                break;
            case 1:
                dataController.UserProfile.UpdateLevelMachineGunVehicle(shopData.id, 1);
                break;
            case 2:
                dataController.UserProfile.UpdateLevelExtraGunVehicle(shopData.id, 1);
                break;
            case 3:
                dataController.UserProfile.UpdateLevelAdvanceGunVehicle(shopData.id, 1);
                break;
        }
        AudioAssistant.Shot("UI_Lab_Upgrade_Success");
        // The row number is cast straight to ShowAnimGun, so the pulse chosen follows that enum's
        // values.
        InitStateGunCar(currentIndex, (ShowAnimGun)index);
        InitState();
    }

    /// <summary>
    /// Gun sets are real-money packs, so the purchase goes through the in-app controller, which
    /// unlocks the set once it is paid.
    /// </summary>
    public void BuyGunSet(int index)
    {
        dataController.inAppController.BuyProductID(GetPackGunSet(index));
    }

    /// <summary>
    /// An owned set is equipped on the shown car; either way the preview fires it.
    /// </summary>
    public void ChooseGunSet(int index)
    {
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        // The preview runs before the unlock check, so a locked set can still be tried on screen.
        garageView.ShowDemoGun(shopData.id, index);
        if (!dataController.UserProfile.IsThisGunSetUnlocked(dataController.dataInput.listDataGunSet[index].id))
        {
            return;
        }
        dataController.UserProfile.UpdateGunSetVehicle(shopData.id, (IndexGunSet)index);
        // Equipping pulses the advance gun slot and tells the menu that the car changed.
        InitStateGunCar(currentIndex, ShowAnimGun.ADVANCE_GUN);
        InitState();
        EventMainMenuManager.instance.OnCarChange();
    }

    public void BuySkin(int index)
    {
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        // A skin already owned charges nothing.
        if (dataController.UserProfile.GetDataVehicle(shopData.id).listStateUnlockSkin[index])
        {
            return;
        }
        int gemRequired = shopData.listQuantityGemUnlockSkin[index];
        if (dataController.UserProfile.dataPlayer.diamond < gemRequired)
        {
            AskBuyGem();
            return;
        }
        dataController.UserProfile.UpdateDiamond(-gemRequired);
        dataController.UserProfile.UnlockSkin(shopData.id, index);
        InitState();
    }

    public void ChooseSkin(int index)
    {
        ShopDataVehicle shopData = listDataVehicle[currentIndex];
        // A locked skin cannot be equipped, so this call does nothing for it.
        if (!dataController.UserProfile.GetDataVehicle(shopData.id).listStateUnlockSkin[index])
        {
            return;
        }
        dataController.UserProfile.UpdateCurrentSkin(shopData.id, index);
        garageView.InitSkin(currentIndex, index);
        InitState();
        EventMainMenuManager.instance.OnCarChange();
    }

    private void UnlockCar(int idVehicle)
    {
        dataController.UserProfile.UnlockACar(idVehicle);
        // The page is unlocked and its guns redrawn before the car is selected and the state
        // refreshed.
        garageView.SetStateUnlockCar(currentIndex, true);
        InitStateGunCar(currentIndex, ShowAnimGun.NONE);
        SelectCar(idVehicle);
        InitState();
    }

    private void SelectCar(int idVehicle)
    {
        dataController.UserProfile.UpdateVehicleSelect(idVehicle);
        EventMainMenuManager.instance.OnCarChange();
    }

    /// <summary>
    /// A car not owned yet shows its first levels and no gun set.
    /// </summary>
    private void InitStateGunCar(int index, ShowAnimGun animType)
    {
        VehicleInventory vehicle = dataController.UserProfile.GetDataVehicle(listDataVehicle[index].id);
        IndexGunSet gunSet = vehicle != null ? vehicle.indexGunAdvance : IndexGunSet.NONE;
        // Level 1 for the main gun and 0 for the side gun, so GarageCarDemo hides the side gun.
        int levelMainGun = vehicle != null ? vehicle.levelMachineGun : 1;
        int levelSideGun = vehicle != null ? vehicle.levelExtraGun : 0;
        DataUpdateVehicle dataUpdate = dataController.dataInput.dataUpdateVehicle;
        // The advance gun's bullet comes from CONVERT_GUN_ADVANCE_TO_BULLET, and the main and side
        // barrel counts from their own levels.
        garageView.SetStateGunUnlockedCar(index, (int)gunSet, dataUpdate.GetIdWeapon(gunSet, levelMainGun), DataConfig.CONVERT_GUN_ADVANCE_TO_BULLET[gunSet],
            levelSideGun, dataUpdate.GetMainBulletCount(gunSet, levelMainGun), dataUpdate.GetSideBulletCount(gunSet, levelSideGun), animType);
    }

    private void AskBuyGem()
    {
        // Confirming opens the shop; the null action means declining does nothing.
        dataController.popUpManager.ShowAskQuestion(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_gem.ToString()), EventMainMenuManager.instance.OnGoToShop, null);
    }

    private static string GetPackGunSet(int index)
    {
        // The gun set index is offset by 9 in the pack list, so index 1 reads entry 10.
        return StringHelper.listPackageIdNonConsumable[9 + index];
    }
}
