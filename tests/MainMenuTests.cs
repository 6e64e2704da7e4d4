/*
 * Drives the main menu scene through a test host: each test boots a profile with TestGame.Boot,
 * taps buttons by name through GameHost.Run and reads back the text dump from Engine.Screen,
 * PlayerPrefs keys and profile fields. GameHost.Run gives null when a tap works and a message when
 * the button is missing or cannot be pressed. Boot returns a save that a later Boot can reload, so
 * flags written to PlayerPrefs in between only show up after that second boot. Tab changes are
 * seen by subscribing to EventMainMenuManager's delegateChangeTabIndex before the tap that fires
 * it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// Unity gives back the first loaded object of this type, or null when there is none.
    /// </summary>
    private static T Find<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Offer slides are found by child name under the lobby view, and their isActive field is what
    /// these tests treat as the slide being offered.
    /// </summary>
    private static UILobbyElement Slide(string name)
    {
        return Find<LobbyScreenView>().transform.Find(name).GetComponent<UILobbyElement>();
    }

    [Fact]
    public void LobbyShowsProfileCarAvatarAndOfferSlidesByFlags()
    {
        // The save is kept so the second boot reloads this same profile with the flags written
        // below.
        string save = TestGame.Boot();
        string screen = Engine.Screen();
        // A fresh profile starts with a full 5 of 5 fuel and no coins.
        Assert.Contains("Text txtFuel \"5/5\"", screen);
        Assert.Contains("Text txtCoin \"0\"", screen);
        Assert.Contains("<Image imgAvatar: avatar_rival_0>", screen);
        Assert.Contains("<Skeleton skeletonCarUI: car_ui_0 skin " + StringHelper.CAR_SKIN_NAME[0] + ">", screen);
        // Both the drawn skin in the screen dump and the component's initialSkinName must name
        // skin 0.
        Assert.Equal(StringHelper.CAR_SKIN_NAME[0], Find<LobbyScreenView>().GetComponentInChildren<Spine.Unity.SkeletonGraphic>().initialSkinName);
        // With no flags set, the single drone offer is on and the new car offer is off.
        Assert.True(Slide("elementPopUpNewDrone").isActive);
        Assert.False(Slide("elementPopUpNewCar").isActive);

        // These keys are saved before rebooting because the running lobby reads them only on boot.
        PlayerPrefs.SetInt("isShowPopUpBuyCar", 1);
        PlayerPrefs.SetInt("isShowPopUp3Drone", 1);
        PlayerPrefs.SetInt(USER_DATA_SIMPLE.IS_UNLIMITED_ENERGY.ToString(), 1);
        PlayerPrefs.SetInt(USER_DATA_SIMPLE.IS_BOUGHT_TIME_VOYAGER_PACK.ToString(), 1);
        PlayerPrefs.Save();
        TestGame.Boot(save);
        Assert.True(Slide("elementPopUpNewCar").isActive);
        Assert.True(Slide("elementPopUpNew3Drone").isActive);
        // The three-drone flag replaces the single drone slide rather than adding to it.
        Assert.False(Slide("elementPopUpNewDrone").isActive);
        // Unlimited energy hides the special energy offer and turns the fuel text into an infinity
        // sign.
        Assert.False(Slide("elementPopUpSpecialEnergy").isActive);
        Assert.Contains("Text txtFuel \"∞\"", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void PlaySpendsFuelCountsJobAndLoadsGamePlay()
    {
        TestGame.Boot();
        Assert.Null(GameHost.Run("tap btnPlay"));
        // One play costs one fuel, 5 to 4, and adds one to the PLAY job counter before the scene
        // has loaded.
        Assert.Equal(4, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.FUEL, 0));
        Assert.Equal(1, PlayerPrefManager.GetQuantityJob((int)JobKey.PLAY, 0));
        // Half a second gives the gameplay scene time to become the active scene.
        Engine.Wait(0.5f);
        Assert.Equal(StringHelper.PLAY_NAME_SCENE, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayWithoutFuelAsksToBuyAndYesGoesToShopTab()
    {
        TestGame.Boot();
        // Taking 5 empties the starting fuel, so the next play is refused.
        DataController.instance.UserProfile.UpdateFuel(-5);
        int tab = -1;
        EventMainMenuManager.instance.delegateChangeTabIndex += index => tab = index;
        GameHost.Run("tap btnPlay");
        Assert.Contains("Out of fuel! Buy more fuel in the shop?", Engine.Screen());
        // The refused play leaves the main menu scene in place.
        Assert.Equal(StringHelper.MAIN_MENU_NAME_SCENE, SceneManager.GetActiveScene().name);

        Assert.Null(GameHost.Run("tap btnYes"));
        Assert.Equal((int)IndexTabMainMenu.SHOP, tab);
        // After yes the shop tab is current, which shows its own go-to-shop button as disabled.
        Assert.Contains("[Button btnGotoShop] (disabled)", Engine.Screen());
        Assert.DoesNotContain("Out of fuel", Engine.Screen());
        // Answering yes sends the player to the shop but gives no fuel.
        Assert.Equal(0, DataController.instance.UserProfile.dataPlayer.fuel);
        TestGame.NoErrors();
    }

    [Fact]
    public void TabsOpenOnGarageAndChangeWidthAndCursor()
    {
        TestGame.Boot();
        TabViewButtonElement garage = GameObject.Find("GARAGE").GetComponent<TabViewButtonElement>();
        TabViewButtonElement lab = GameObject.Find("LAB").GetComponent<TabViewButtonElement>();
        // The wait lets the tab widths settle; the selected tab is drawn wider than the others.
        Engine.Wait(0.5f);
        Assert.True(garage.GetComponent<RectTransform>().sizeDelta.x > lab.GetComponent<RectTransform>().sizeDelta.x);

        int tab = -1;
        EventMainMenuManager.instance.delegateChangeTabIndex += index => tab = index;
        Assert.Null(GameHost.Run("tap LAB/btnClicker"));
        Engine.Wait(0.5f);
        // LAB reports index 0, its place in the tab order used by the next test.
        Assert.Equal(0, tab);
        Assert.True(lab.GetComponent<RectTransform>().sizeDelta.x > garage.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Contains("\"Lab\"", Engine.Screen());

        UISceneMenuController.instance.GoToLobby();
        // GoToLobby reports index 2 at once, the garage's place in that order.
        Assert.Equal(2, tab);
        TestGame.NoErrors();
    }

    [Fact]
    public void EachTabShowsOnlyItsOwnPage()
    {
        TestGame.Boot();
        // The array is in tab index order; CREW is recognised by btnOpen, GARAGE by btnPlay and
        // SHOP by its fuel refill item, and each must appear on its own tab only.
        string[] tabs = { "LAB", "CREW", "GARAGE", "RANKING", "SHOP" };
        for (int i = 0; i < tabs.Length; i++)
        {
            Assert.Null(GameHost.Run("tap " + tabs[i] + "/btnClicker"));
            string screen = Engine.Screen();
            Assert.Equal(i == 1, screen.Contains("[Button btnOpen]"));
            Assert.Equal(i == 2, screen.Contains("[Button btnPlay]"));
            Assert.Equal(i == 4, screen.Contains("Fuel Refill"));
        }
        // The loop ends on SHOP, so btnPlay is still found but cannot be pressed.
        Assert.Equal("button btnPlay cannot be pressed", GameHost.Run("tap btnPlay"));
        TestGame.NoErrors();
    }

    /// <summary>
    /// Out of fuel, the special offer opens: the lobby counts its hour down with the pop-up, and
    /// the pop-up's back button closes it.
    /// </summary>
    [Fact]
    public void OfferCountsDownInTheLobbyAndBackClosesIt()
    {
        string save = TestGame.Boot();
        // Fuel is zeroed in the saved prefs rather than through the profile so the offer opens on
        // the next boot.
        PlayerPrefs.SetInt(USER_DATA_SIMPLE.FUEL.ToString(), 0);
        TestGame.Boot(save);
        Assert.Contains("Text txtTimeRemain \"01:00:00\"", Engine.Screen());
        Assert.Contains("Text txtSpecialCountDown \"01:00:00\"", Engine.Screen());
        GameHost.Run("wait 2.5");
        // Both copies start from one hour; the lobby copy keeps counting while the pop-up is open.
        Assert.Contains("Text txtSpecialCountDown \"00:59:58\"", Engine.Screen());

        Assert.Null(GameHost.Run("tap btnBack"));
        // txtTimeRemain belongs to the pop-up, so its absence shows that back closed it.
        Assert.DoesNotContain("txtTimeRemain", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void BadgesRecountWhenTheirKeyChanges()
    {
        TestGame.Boot();
        int crew = -1, garage = -1;
        Find<CrewNotify>().OnChangeStateNotify += n => crew = n;
        Find<GarageNotify>().OnChangeStateNotify += n => garage = n;
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;

        // The field is set before its key is written; the key write is what makes the badges
        // recount.
        dataPlayer.goldCash = 120;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.GOLD_CASH, 120);
        Assert.Equal(2, crew);
        // Only the badge tied to the changed key recounts: the garage handler has not been called
        // yet.
        Assert.Equal(-1, garage);

        dataPlayer.coin = 200;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.COIN, 200);
        Assert.Equal(1, garage);
        TestGame.NoErrors();
    }

    [Fact]
    public void LobbyButtonsWithoutAPanelDoNothingAndBackClosesAPanel()
    {
        TestGame.Boot();
        // These buttons have no panel in this scene; each tap must still succeed and leave the
        // main menu loaded.
        foreach (string button in new[] { "btnGoToUpgrade", "btnGoToMission", "btnGoToMap", "btnAvatar", "btnPiggy", "btnDailyReward" })
        {
            Assert.Null(GameHost.Run("tap " + button));
        }
        Assert.Equal(StringHelper.MAIN_MENU_NAME_SCENE, SceneManager.GetActiveScene().name);

        Assert.Null(GameHost.Run("tap btnSetting"));
        Assert.Contains("[Button btnMusic]", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnBack"));
        Assert.DoesNotContain("[Button btnMusic]", Engine.Screen());
        TestGame.NoErrors();
    }
}
