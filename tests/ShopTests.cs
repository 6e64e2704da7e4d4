/*
 * Drives the shop, the exchange popup and the special offer by tapping named buttons, then checks
 * gems, coins, fuel and flags in the profile, in PlayerPrefs and on the screen. Each test boots on
 * its own save folder, and a test that keeps the returned folder boots it again to show that a
 * change outlasts a restart. Money packs grant anything only while AdsManagerInfo.IsPaid is true.
 * Both tests that set it put it back in a finally block.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Read again on each access, so after TestGame.Boot it gives the newly loaded profile, not the
    /// one from the earlier boot.
    /// </summary>
    private static DataPlayer Player => DataController.instance.UserProfile.dataPlayer;

    private static void OpenShop()
    {
        // The tests take a null reply from GameHost.Run as a tap that went through, so Assert.Null
        // fails on a missing or refused button.
        Assert.Null(GameHost.Run("tap SHOP/btnClicker"));
    }

    [Fact]
    public void GemPackTakesGemsAndGivesCoinsAndTooFewGemsChangesNothing()
    {
        string save = TestGame.Boot();
        // 15 gems buys one 10-gem MiniPack1 and leaves 5, too few for a second.
        DataController.instance.UserProfile.UpdateDiamond(15);
        Assert.DoesNotContain("Text txtAmount \"1K\"", Engine.Screen());
        OpenShop();
        // The 1K label appears only once the shop is open, so it belongs to the shop panel.
        Assert.Contains("Text txtAmount \"1K\"", Engine.Screen());
        Assert.Contains("Text txtLimit \"1/1\"", Engine.Screen());

        Assert.Null(GameHost.Run("tap MiniPack1/btnBuy"));
        Assert.Equal(5, Player.diamond);
        // The coins reach the saved key at once, not only the profile in memory.
        Assert.Equal(1000, PlayerPrefManager.GetDataUserSimpleLong(USER_DATA_SIMPLE.COIN, 0));
        Assert.Equal(1, DataController.instance.dataInput.listMiniPacks[1].TimeBuyThisItem);
        Engine.Wait(0.1f);
        Assert.Contains("<Image imageCurrency(Clone): icon_coin>", Engine.Screen());
        Engine.Wait(2f);
        Assert.DoesNotContain("imageCurrency(Clone)", Engine.Screen());

        // With 5 gems against a 10-gem price, only the prompt appears, and gems, coins and the buy
        // count stay as they were.
        Assert.Null(GameHost.Run("tap MiniPack1/btnBuy"));
        Assert.Contains("Not enough gems! Buy more in the shop?", Engine.Screen());
        Assert.Equal(5, Player.diamond);
        Assert.Equal(1000, Player.coin);
        Assert.Equal(1, DataController.instance.dataInput.listMiniPacks[1].TimeBuyThisItem);

        // Booting the same folder again shows that the 1000 coins were saved.
        TestGame.Boot(save);
        Assert.Equal(1000, Player.coin);
        TestGame.NoErrors();
    }

    [Fact]
    public void GemPackOfFuelFillsTheTankAndHidesOnceFuelIsUnlimited()
    {
        string save = TestGame.Boot();
        // Exactly BigPack0's price, so the buy leaves 0 gems and 10 fuel.
        DataController.instance.UserProfile.UpdateDiamond(20);
        OpenShop();
        Assert.Null(GameHost.Run("tap BigPack0/btnBuy"));
        Assert.Equal(10, Player.fuel);
        Assert.Equal(0, Player.diamond);
        Assert.Contains("Fuel Refill", Engine.Screen());

        // The shop is built again on the next boot, and with UNLIMITED_FUEL granted it offers
        // neither fuel pack.
        DataController.instance.UserProfile.UpdateReward(TypeGift.UNLIMITED_FUEL, -1);
        TestGame.Boot(save);
        OpenShop();
        Assert.DoesNotContain("Fuel Refill", Engine.Screen());
        Assert.DoesNotContain("Unlimited Fuel", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void MoneyPacksStayUnpaidAndGrantOnlyWhenPaid()
    {
        TestGame.Boot();
        OpenShop();
        // While unpaid, both taps, even after a second of waiting, give no gems and no Time
        // Voyager pack.
        Assert.Null(GameHost.Run("tap MiniPack0/btnBuy"));
        Assert.Null(GameHost.Run("tap prefabFreezePackController(Clone)/btnBuy"));
        Engine.Wait(1f);
        Assert.Equal(0, Player.diamond);
        Assert.False(Player.isBoughtTimeVoyagerPack);

        AdsManagerInfo.IsPaid = true;
        try
        {
            Assert.Null(GameHost.Run("tap MiniPack0/btnBuy"));
            // MiniPack0 adds 100 gems and BigPack1 adds 500 more: 100 + 500 = 600.
            Assert.Equal(100, Player.diamond);
            Assert.Null(GameHost.Run("tap BigPack1/btnBuy"));
            Assert.Equal(600, Player.diamond);
            Assert.DoesNotContain("Golden Pack", Engine.Screen());
            Assert.Null(GameHost.Run("tap prefabFreezePackController(Clone)/btnBuy"));
            Assert.True(PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_BOUGHT_TIME_VOYAGER_PACK, 0) == 1);
            Assert.DoesNotContain("txtPriceTMP", Engine.Screen());
            // Buying the ninth non-consumable id through the in-app controller unlocks car 17.
            DataController.instance.inAppController.BuyProductID(StringHelper.listPackageIdNonConsumable[8]);
            Assert.True(DataController.instance.UserProfile.IsThisCarUnlock(17));
        }
        finally
        {
            // Reset even when an assert above throws, because the flag is static and shared by
            // tests that run one at a time.
            AdsManagerInfo.IsPaid = false;
        }
        TestGame.NoErrors();
    }

    [Fact]
    public void ExchangeSwapsGemsForTheCoinsLackingOrOffersTheShop()
    {
        TestGame.Boot();
        DataController.instance.UserProfile.UpdateDiamond(49);
        DataController.instance.UserProfile.UpdateReward(TypeGift.COIN, 300);
        ExchangeController exchange = Object.FindObjectOfType<ExchangeController>(true);

        // Asking for 1200 coins while holding 300 costs 10 gems and adds 1000 coins: 300 + 1000 =
        // 1300, and 49 − 10 = 39.
        exchange.ShowPopUpExchange(1200, TypeGift.COIN);
        Assert.Contains("Text txtPrice \"10\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap Exchange/btnBuy"));
        Assert.Equal(1300, Player.coin);
        Assert.Equal(39, Player.diamond);

        // Asking for 3000 while holding 1300 costs 40 gems, more than the 39 left, so the coins
        // stay at 1300 and the prompt follows.
        exchange.ShowPopUpExchange(3000, TypeGift.COIN);
        Assert.Contains("Text txtPrice \"40\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap Exchange/btnBuy"));
        Assert.Equal(1300, Player.coin);
        Assert.Contains("Not enough gems! Buy more in the shop?", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnYes"));
        Assert.Contains("[Button btnGotoShop] (disabled)", Engine.Screen());
        // Prints each logged error, so it shows in the output if NoErrors fails.
        foreach (var e in Engine.Errors) System.Console.WriteLine("ERR " + e);
        TestGame.NoErrors();
    }

    [Fact]
    public void SpecialOfferShowsWhenOutOfFuelCountsDownPutsItsPackOnSaleAndSellsWhenPaid()
    {
        string save = TestGame.Boot();
        Assert.DoesNotContain("Text txtTimeRemain", Engine.Screen());
        // Draining 5 fuel and booting again brings up the out-of-fuel offer, which the first boot
        // didn't show.
        DataController.instance.UserProfile.UpdateFuel(-5);
        TestGame.Boot(save);
        string screen = Engine.Screen();
        Assert.Contains("Text txtTimeRemain \"01:00:00\"", screen);
        Assert.Contains("Text txtOldPrice \"$ 9.99\"", screen);
        Assert.Contains("Text txtNewPrice \"$ 6.99\"", screen);
        Assert.Contains("Text txtPercentSale \"-30%\"", screen);
        // A little over two seconds, so two whole ticks have passed: 01:00:00 becomes 00:59:58.
        Engine.Wait(2.05f);
        Assert.Contains("Text txtTimeRemain \"00:59:58\"", Engine.Screen());

        Assert.Null(GameHost.Run("tap SPECIAL_OFFER_ENERGY_UNLIMITED/btnBuy"));
        Assert.False(Player.isUnlimitedEnergy);
        AdsManagerInfo.IsPaid = true;
        try
        {
            Assert.Null(GameHost.Run("tap SPECIAL_OFFER_ENERGY_UNLIMITED/btnBuy"));
        }
        finally
        {
            AdsManagerInfo.IsPaid = false;
        }
        // Asserted after the flag is reset, since the paid tap has already granted it.
        Assert.True(Player.isUnlimitedEnergy);
        Assert.DoesNotContain("Text txtTimeRemain", Engine.Screen());

        TestGame.Boot(save);
        Assert.DoesNotContain("Text txtTimeRemain", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void SaleBadgeEndsWithTheCountdown()
    {
        string save = TestGame.Boot();
        DataController.instance.UserProfile.UpdateFuel(-5);
        TestGame.Boot(save);
        OpenShop();
        Assert.Contains("Text txtPercentSale \"-30%\"", Engine.Screen());
        // Calls the countdown-done handler directly instead of waiting out the hour, and the
        // shop's −30% badge goes with it.
        EventMainMenuManager.instance.OnNewSpecialOfferCountDone();
        Assert.DoesNotContain("-30%", Engine.Screen());
        TestGame.NoErrors();
    }
}
