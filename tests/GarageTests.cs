using Spine.Unity;
using UnityEngine;
using Xunit;

public class GarageTests
{
    private static UserProfileController Profile
    {
        get { return DataController.instance.UserProfile; }
    }

    private static string LobbySkin()
    {
        return Object.FindObjectOfType<LobbyScreenView>().GetComponentInChildren<SkeletonGraphic>().Skeleton.Skin.Name;
    }

    /// <summary>
    /// Armour upgraded with coins: the coins go, the level rises and is saved, the row shows the
    /// next price, and at the top level the row says so and stops.
    /// </summary>
    [Fact]
    public void UpgradesPayCoinsSaveTheLevelAndStopAtTheTop()
    {
        string save = TestGame.Boot();
        Profile.UpdateReward(TypeGift.COIN, 750);
        Assert.Null(GameHost.Run("tap btnGoToUpgrade"));
        Assert.Contains("Text txtPrice \"100 <sprite", Engine.Screen());
        Assert.Null(GameHost.Run("tap upgradeArmor/btnUpgrade"));
        Assert.Null(GameHost.Run("tap upgradeArmor/btnUpgrade"));
        Assert.Equal(450, Profile.dataPlayer.coin);
        Assert.Equal(3, PlayerPrefManager.GetLevelArmorVehicle(10, 1));
        string screen = Engine.Screen();
        Assert.Contains("Text txtCoin \"450\"", screen);
        Assert.Contains("Text txtPrice \"400 <sprite", screen);

        Assert.Null(GameHost.Run("tap upgradeArmor/btnUpgrade"));
        Assert.Contains("Text maxedText \"满级了\"", Engine.Screen());
        Assert.Equal("button upgradeArmor/btnUpgrade cannot be pressed", GameHost.Run("tap upgradeArmor/btnUpgrade"));
        TestGame.NoErrors();

        GameHost.Run("quit");
        TestGame.Boot(save);
        Assert.Equal(50, Profile.dataPlayer.coin);
        Assert.Equal(4, Profile.GetDataVehicle(10).levelAmor);
        TestGame.NoErrors();
    }

    /// <summary>
    /// Too few coins opens the exchange pop-up, whose gems buy the coins lacking; too few gems (the
    /// side gun's first level) asks to go to the shop; neither changes the profile.
    /// </summary>
    [Fact]
    public void TooFewCoinsOpensTheExchangeAndTooFewGemsTheShop()
    {
        TestGame.Boot();
        Profile.UpdateReward(TypeGift.COIN, 150);
        Profile.UpdateDiamond(15);
        GameHost.Run("tap btnGoToUpgrade");
        Assert.Null(GameHost.Run("tap upgradeMainGun/btnUpgrade"));
        Assert.Equal(150, Profile.dataPlayer.coin);
        Assert.Equal(1, Profile.GetDataVehicle(10).levelMachineGun);
        Assert.True(Object.FindObjectOfType<ExchangeController>().gameObject.activeInHierarchy);
        Assert.Null(GameHost.Run("tap Exchange/btnBuy"));
        Assert.Equal(1150, Profile.dataPlayer.coin);
        Assert.Equal(5, Profile.dataPlayer.diamond);
        Assert.Null(GameHost.Run("tap upgradeMainGun/btnUpgrade"));
        Assert.Equal(2, Profile.GetDataVehicle(10).levelMachineGun);

        int tab = -1;
        EventMainMenuManager.instance.delegateChangeTabIndex += index => tab = index;
        Assert.Null(GameHost.Run("tap upgradeSideGun/btnUpgrade"));
        Assert.Null(GameHost.Run("tap btnYes"));
        Assert.Equal((int)IndexTabMainMenu.SHOP, tab);
        Assert.Equal(0, Profile.GetDataVehicle(10).levelExtraGun);
        TestGame.NoErrors();
    }

    /// <summary>
    /// A locked car shows its price; gems unlock and select it (the lobby shows it), a video
    /// unlocks the video car, and a car above the player's level cannot be bought.
    /// </summary>
    [Fact]
    public void LockedCarsUnlockWithGemsOrVideoAndAreSelected()
    {
        TestGame.Boot();
        Profile.UpdateDiamond(120);
        GameHost.Run("tap btnGoToUpgrade");
        Assert.Equal("no button btnGoPrev", GameHost.Run("tap btnGoPrev"));
        Assert.Null(GameHost.Run("tap btnGoNext"));
        Assert.Contains("Text txtUnlockPrice \"100 <sprite=\"diamond\" index=0>\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnUnlock"));
        Assert.Equal(20, Profile.dataPlayer.diamond);
        Assert.True(Profile.IsThisCarUnlock(11));
        Assert.Equal(11, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.ID_VEHICLE_SELECT, 10));
        Assert.Same(DataController.instance.dataResource.listCarUIAnim[1], Object.FindObjectOfType<LobbyScreenView>().GetComponentInChildren<SkeletonGraphic>().skeletonDataAsset);
        Assert.Contains("Text txtStatus \"Armor\"", Engine.Screen());
        Assert.Equal("no button btnUnlock", GameHost.Run("tap btnUnlock"));

        Assert.Null(GameHost.Run("tap btnGoNext"));
        Assert.Null(GameHost.Run("tap btnUnlock"));
        Engine.Wait(1f);
        Assert.True(Profile.IsThisCarUnlock(12));
        Assert.Equal(12, Profile.dataPlayer.idVehicleSelect);

        Assert.Null(GameHost.Run("tap btnGoNext"));
        Assert.Contains("Text txtUnlockPrice \"Reach level 5 to unlock\"", Engine.Screen());
        Assert.Equal("button btnUnlock cannot be pressed", GameHost.Run("tap btnUnlock"));
        Assert.Equal(12, Profile.dataPlayer.idVehicleSelect);
        TestGame.NoErrors();
    }

    /// <summary>
    /// An owned car offers no unlock; a locked car's gun set and skin cards cannot be pressed.
    /// </summary>
    [Fact]
    public void LockedCarHidesItsCardsAndOwnedCarItsUnlock()
    {
        TestGame.Boot();
        GameHost.Run("tap btnGoToUpgrade");
        Assert.DoesNotContain("btnUnlock", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnGoNext"));
        Assert.Contains("[Button btnUnlock]", Engine.Screen());
        Assert.Equal("button gunSetUpgradeElement1/btnChoose cannot be pressed", GameHost.Run("tap gunSetUpgradeElement1/btnChoose"));
        Assert.Equal("button skinSetUpgradeElement1/btnChoose cannot be pressed", GameHost.Run("tap skinSetUpgradeElement1/btnChoose"));
        TestGame.NoErrors();
    }

    /// <summary>
    /// A gun set's card previews it: the demo car fires that set until the preview is closed; a
    /// set not owned is not equipped; buying one waits for payment, then unlocks and equips it.
    /// </summary>
    [Fact]
    public void GunSetPreviewFiresTheChosenSet()
    {
        TestGame.Boot();
        GameHost.Run("tap btnGoToUpgrade");
        Assert.Null(GameHost.Run("tap gunSetUpgradeElement3/btnChoose"));
        Engine.Wait(3f);
        Assert.Equal(IndexGunSet.HOMING, Object.FindObjectOfType<AbsVehicleDemoController>().idGunDemo);
        Assert.Contains(Engine.AllObjects(), obj => obj.activeInHierarchy && obj.GetComponent<UbhBullet>() != null);
        Assert.Equal(IndexGunSet.NONE, Profile.GetDataVehicle(10).indexGunAdvance);
        Assert.Null(GameHost.Run("tap btnExit"));
        Assert.Null(Object.FindObjectOfType<AbsVehicleDemoController>());

        Assert.Null(GameHost.Run("tap gunSetUpgradeElement1/btnUpgrade"));
        Assert.False(Profile.IsThisGunSetUnlocked(1501));
        try { AdsManagerInfo.IsPaid = true; Assert.Null(GameHost.Run("tap gunSetUpgradeElement1/btnUpgrade")); }
        finally { AdsManagerInfo.IsPaid = false; }
        Assert.Equal(1, PlayerPrefManager.GetQuantityGunSet(1501, 0));
        Assert.Equal((int)IndexGunSet.PIERCING, PlayerPrefManager.GetIndexGunSetVehicle(10));
        TestGame.NoErrors();
    }

    /// <summary>
    /// An owned gun set is equipped and saved; a skin is bought with gems, equipped and shown on
    /// the lobby's car; a skin short of gems is neither bought nor equipped.
    /// </summary>
    [Fact]
    public void GunSetsAndSkinsAreChosenAndTheLobbyShowsThem()
    {
        TestGame.Boot();
        Profile.UpdateDiamond(60);
        GameHost.Run("tap btnGoToUpgrade");
        Assert.Null(GameHost.Run("tap gunSetUpgradeElement0/btnChoose"));
        Assert.Equal((int)IndexGunSet.RAPID, PlayerPrefManager.GetIndexGunSetVehicle(10));
        Assert.Contains("Text txtEquip \"Equipped\"", Engine.Screen());

        Assert.Null(GameHost.Run("tap skinSetUpgradeElement1/btnUpgrade"));
        Assert.Equal(10, Profile.dataPlayer.diamond);
        Assert.True(PlayerPrefManager.GetUnlockStateSkin(10, 1));
        Assert.Equal(1, PlayerPrefManager.GetCurrentSkin(10));
        Assert.Equal(StringHelper.CAR_SKIN_NAME[1], LobbySkin());

        Assert.Null(GameHost.Run("tap skinSetUpgradeElement2/btnUpgrade"));
        Assert.Equal(10, Profile.dataPlayer.diamond);
        Assert.Equal(StringHelper.CAR_SKIN_NAME[1], LobbySkin());
        Assert.Null(GameHost.Run("tap skinSetUpgradeElement0/btnChoose"));
        Assert.Equal(StringHelper.CAR_SKIN_NAME[0], LobbySkin());
        TestGame.NoErrors();
    }
}
