/*
 * Tests the piggy bank: gems collected in runs raise a percent held in PiggyProfile and saved in
 * PlayerPrefs, capped at 100; a full pig is claimed for diamonds and then cools down, and while it
 * cools down gems add nothing. Paid packs raise the pig's level and with it the reward. Most tests
 * call PiggyController directly and check screen text, prefs keys and the size of the fill bar.
 * BootUnlocked boots twice so that a player level written to prefs is read in at start-up.
 */
using System;
using UnityEngine;
using Xunit;

public class PiggyTests
{
    private static PiggyProfile Profile
    {
        get { return DataController.instance.PiggyProfile; }
    }

    /// <summary>
    /// A profile that has reached the pig's unlock level.
    /// </summary>
    private static void BootUnlocked()
    {
        // A fresh profile is below the pig's unlock level, so the level is saved and the same save
        // booted again.
        string save = TestGame.Boot();
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.PLAYER_LEVEL, 1);
        PlayerPrefs.Save();
        TestGame.Boot(save);
    }

    [Fact]
    public void RunGemsFillThePigWhichIsClaimedWhenFullAndCoolsDown()
    {
        BootUnlocked();
        Assert.DoesNotContain("Unlock at level", Engine.Screen());
        PiggyController.Instance.CollectGem(60);
        // 60 gems give 60 percent; rememberValuPercent stays 0 during the collection.
        Assert.Equal(60, Profile.CurrentPercentToReward);
        Assert.Equal(0, PiggyController.Instance.rememberValuPercent);
        PiggyController.Instance.CollectGem(50);
        // 60 plus 50 would be 110, but the percent stops at 100, and the capped value is also
        // saved as a float.
        Assert.Equal(100, Profile.CurrentPercentToReward);
        Assert.Equal(100f, PlayerPrefs.GetFloat("percentCountRewardPiggy"));
        GameObject badge = GameObject.Find("notifyFullPercent");
        Assert.True(badge.activeSelf);
        Engine.Wait(1.5f);
        // After the animation the fill bar reaches its full height of 270.
        Assert.Equal(270, GameObject.Find("rectTransValue").GetComponent<RectTransform>().sizeDelta.y);

        Assert.Null(GameHost.Run("tap btnPiggy"));
        Assert.Contains("Text state_Txt \"100%\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnClaim"));
        // Claiming at level 0 pays 100 diamonds, clears the percent and starts the cooldown.
        Assert.Equal(100, DataController.instance.UserProfile.dataPlayer.diamond);
        Assert.Equal(0, Profile.CurrentPercentToReward);
        Assert.Equal(StatePiggy.PiggyCoolDowning, PiggyController.Instance.GetStatePiggy());
        // Only the start of the seconds is matched, so a second passing during the test does not
        // fail it.
        Assert.Contains("Text state_Txt \"Ready in 23:59:5", Engine.Screen());
        Assert.Contains("[Button btnClaim] (disabled)", Engine.Screen());
        Assert.False(badge.activeSelf);

        PiggyController.Instance.CollectGem(60);
        // Gems collected during the cooldown are dropped, not stored for later.
        Assert.Equal(0, Profile.CurrentPercentToReward);
        TestGame.NoErrors();
    }

    [Fact]
    public void LockedPigShowsUnlockLevelAndEndedCooldownCollectsAgain()
    {
        TestGame.Boot();
        Assert.Contains("Text txtUnlock \"Unlock at level 1\"", Engine.Screen());
        PiggyController.Instance.CollectGem(60);
        // Below the unlock level gems are ignored as well.
        Assert.Equal(0, Profile.CurrentPercentToReward);
        Profile.CurrentPercentToReward = 130;
        // A stored value above 100 is read back as 100 by the getter.
        Assert.Equal(100, Profile.GetCurrentPercentToReward());

        BootUnlocked();
        // The cooldown start is stored as a DateTime.ToBinary string; 25 hours back lies past the
        // 24-hour countdown shown after a claim.
        Profile.TimeStartCoolDown = DateTime.Now.AddHours(-25).ToBinary().ToString();
        bool done = false;
        // The listener is added before the state query because that query is what notices the
        // ended cooldown, sends PIGGY_COOL_DOWN_DONE and clears the saved start time.
        EventDispatcher.Instance.RegisterListener(EventID.PIGGY_COOL_DOWN_DONE, sender => done = true);
        Assert.Equal(StatePiggy.PiggyCollectPercent, PiggyController.Instance.GetStatePiggy());
        Assert.True(done);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("timeStartCoolDown"));
        TestGame.NoErrors();
    }

    [Fact]
    public void EndOfRunAnimatesFromRememberedPercentAndFillsRing()
    {
        BootUnlocked();
        Profile.CurrentPercentToReward = 40;
        PiggyController.Instance.CollectGem(60);
        GameObject page = new GameObject("piggyEndGame");
        // The view's serialized skin list is filled from JSON before the controller is added, so
        // the controller finds one pig skin.
        JsonUtility.FromJsonOverwrite("{\"skinsPig\":[{\"skinName\":\"pig_1\"}]}", page.AddComponent<PiggyEndGameAnalyticView>());
        PiggyEndGameAnalyticController controller = page.AddComponent<PiggyEndGameAnalyticController>();
        PiggyEndGameAnalyticView view = page.GetComponent<PiggyEndGameAnalyticView>();

        controller.InitFirst();
        // InitFirst draws the remembered 40 percent, not the new 100, and keeps the ring hidden
        // until the animation.
        Assert.Equal(104, view.rectTransValue.sizeDelta.y, 3);
        Assert.False(view.percentCircle.gameObject.activeSelf);
        Assert.Equal("100", view.valueReward_Text.text);
        controller.Init();
        Engine.Wait(1.5f);
        // Init animates the bar from there up to its full height and then shows the full ring.
        Assert.Equal(270, view.rectTransValue.sizeDelta.y, 3);
        Assert.True(view.percentCircle.gameObject.activeSelf);
        Assert.Equal(1, view.percentCircle.fillAmount, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void BadgesStartOffAndBackFromUpgradeShowsThePigPanel()
    {
        BootUnlocked();
        // GameObject.Find sees only active objects, so null here means both badges start hidden.
        Assert.Null(GameObject.Find("notifyFullPercent"));
        Assert.Null(GameObject.Find("notifyOther"));
        GameHost.Run("tap btnPiggy");
        Assert.Null(GameHost.Run("tap btnUpgradePiggy"));
        Assert.Null(GameHost.Run("tap piggyUpgrade/btnBack"));
        // Back from the upgrade page returns to the pig's panel instead of closing it.
        Assert.Contains("[Button btnUpgradePiggy]", Engine.Screen());
        Assert.DoesNotContain("newLevel_Txt", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void PaidPackRaisesLevelWithinDataAndDonePanelReopensDetail()
    {
        BootUnlocked();
        PiggyController.Instance.UpgradePiggy(1);
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_UPGRADE_DONE);
        // The stored level is one below the displayed one: level 1 reads LV.2 and doubles the
        // reward to 200.
        Assert.Contains("Text level_Txt \"LV.2\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap piggyUpgradeDone/btnBack"));
        Assert.Contains("Text valueReward_Txt \"200\"", Engine.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("levelPiggy"));
        PiggyController.Instance.UpgradePiggy(5);
        // Asking for 5 leaves the level at 2, within the levels the data holds.
        Assert.Equal(2, Profile.CurrentlevelPiggy);
        TestGame.NoErrors();
    }

    [Fact]
    public void UpgradeWaitsUnpaidAndPaidRaisesLevelAndShowsNewPig()
    {
        BootUnlocked();
        GameHost.Run("tap btnPiggy");
        Assert.Null(GameHost.Run("tap btnUpgradePiggy"));
        Assert.Contains("[Button btnUpgrade] (disabled)", Engine.Screen());
        PiggyUpgradeController upgrade = UnityEngine.Object.FindObjectOfType<PiggyUpgradeController>();
        // Without payment the pack waits and the level stays 0.
        upgrade.BuyPack();
        Assert.Equal(0, Profile.CurrentlevelPiggy);
        // IsPaid is static and shared, so finally resets it even if the purchase throws.
        try { AdsManagerInfo.IsPaid = true; upgrade.BuyPack(); }
        finally { AdsManagerInfo.IsPaid = false; }
        Assert.Equal(1, PlayerPrefs.GetInt("levelPiggy"));
        Assert.Contains("Text level_Txt \"LV.2\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap piggyUpgradeDone/btnBack"));
        Assert.Contains("Text valueReward_Txt \"200\"", Engine.Screen());
        TestGame.NoErrors();
    }
}
