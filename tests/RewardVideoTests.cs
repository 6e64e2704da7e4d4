/*
 * Tests the video reward offer the lobby shows on return from a run, along with the reward ad
 * wrapper and the daily video chest. The constructor switches the remote kill switch off through
 * RocketRemoteConfig.Overrides, and Dispose clears the overrides and ResultCollection's run flags;
 * xUnit builds a new instance for each test and disposes it afterwards, so every test starts from
 * the same shared state. BackFromRuns counts plays and reloads the main menu with a run result
 * set, which is when the lobby decides whether to offer a video.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RewardVideoTests : IDisposable
{
    public RewardVideoTests()
    {
        // Without this override the offer stays hidden, as the kill switch test shows by clearing
        // it.
        RocketRemoteConfig.Overrides["video_ads_reward_off"] = "false";
    }

    public void Dispose()
    {
        RocketRemoteConfig.Overrides.Clear();
        // ResultCollection.Instance outlives each test, so flags left set would carry into the
        // next one.
        ResultCollection.Instance.isHasResult = false;
        ResultCollection.Instance.numberClickContinues = 0;
    }

    /// <summary>
    /// Counts plays as the Play button does, then comes back to the main menu from a run.
    /// </summary>
    private static void BackFromRuns(int plays)
    {
        for (int i = 0; i < plays; i++)
        {
            DataController.instance.UserProfile.UpdateTimePlayToAdsPlay();
        }
        // With a result set, the reload counts as a return from a run; the 0.2 second wait lets
        // the scene finish loading.
        ResultCollection.Instance.isHasResult = true;
        SceneManager.LoadScene(StringHelper.MAIN_MENU_NAME_SCENE);
        Engine.Wait(0.2f);
    }

    private static DataVideoReward Data(int index)
    {
        // Offers are the shared input data objects, so priorities changed by a test stay on them.
        return DataController.instance.dataInput.listDataReward[index];
    }

    [Fact]
    public void OfferShowsAtPlayFrequencyAndWatchingAddsItsRewards()
    {
        TestGame.Boot();
        DataController.instance.UserProfile.dataPlayer.level = 1;
        // Two plays are below the offer's frequency; the third, added next, reaches it and resets
        // the ads play counter to 0.
        BackFromRuns(2);
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());

        BackFromRuns(1);
        Assert.Contains("Text txtAmount \"300\"", Engine.Screen());
        Assert.Contains("for free coins!", Engine.Screen());
        Assert.Equal(0, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_ADS_REWARD, -1));

        // Watching pays the 300 coins, counts one finished offer and hides the offer from the
        // lobby.
        Assert.Null(GameHost.Run("tap btn_WatchAds"));
        Engine.Wait(2f);
        Assert.Equal(300, PlayerPrefManager.GetDataUserSimpleLong(USER_DATA_SIMPLE.COIN, 0));
        Assert.Equal(1, Data(0).CountFinishPopUp);
        Assert.Contains("Text txtCoin \"300\"", Engine.Screen());
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void ClosingOfferAddsNothingAndRaisesItsPriority()
    {
        TestGame.Boot();
        BackFromRuns(3);
        // Closing pays nothing; it raises offer 0's priority and show count to 1 each.
        Assert.Null(GameHost.Run("tap btnBack"));
        Engine.Wait(2f);
        Assert.Equal(0, PlayerPrefManager.GetDataUserSimpleLong(USER_DATA_SIMPLE.COIN, 0));
        Assert.Equal(1, Data(0).priority);
        Assert.Equal(1, Data(0).CountShowPopUp);
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void OfferStaysHiddenWhileKillSwitchIsOnOrWithoutRunResult()
    {
        RocketRemoteConfig.Overrides.Clear();
        TestGame.Boot();
        BackFromRuns(3);
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());

        RocketRemoteConfig.Overrides["video_ads_reward_off"] = "false";
        // With the switch off again but no run result, the reloaded lobby still shows no offer.
        ResultCollection.Instance.isHasResult = false;
        SceneManager.LoadScene(StringHelper.MAIN_MENU_NAME_SCENE);
        Engine.Wait(0.2f);
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void OfferTwoGivesGemsByRevivesOfferFourShowsARangeAndBothHideThemselves()
    {
        TestGame.Boot();
        // Offer 0 set to 9 gives way to the gem offer, whose amount, 10 here, follows the one
        // revive counted below.
        Data(0).priority = 9;
        ResultCollection.Instance.numberClickContinues = 1;
        BackFromRuns(3);
        Assert.Contains("Text txtAmount \"10\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap btn_WatchAds"));
        Engine.Wait(2f);
        Assert.Equal(10, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, 0));
        Assert.Equal(100, PlayerPrefManager.GetDataUserSimpleLong(USER_DATA_SIMPLE.COIN, 0));
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());

        // With offers 1 and 2 also at 9 the range offer shows, with a low end under 100 and a high
        // end over it.
        Data(1).priority = Data(2).priority = 9;
        BackFromRuns(3);
        Match range = Regex.Match(Engine.Screen(), "txtAmount \"(\\d+)-(\\d+)\"");
        Assert.True(int.Parse(range.Groups[1].Value) < 100 && int.Parse(range.Groups[2].Value) > 100);
        Assert.Null(GameHost.Run("tap btn_WatchAds"));
        Engine.Wait(2f);
        Assert.Equal(100, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.GOLD_CASH, 0));
        Assert.Equal(30, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.EXP, 0));
        Assert.DoesNotContain("btn_WatchAds", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void RewardAdsSetUpOnceAndReportEachVideoOpenedAndFinished()
    {
        TestGame.Boot();
        Assert.Same(RocketRewardAds.Instance, Singleton<RocketRewardAds>.Instance);
        Assert.True(RocketRewardAds.Instance.IsReady());
        int opened = 0;
        List<ShowResult> results = new List<ShowResult>();
        // The half-second waits let each video finish before the next starts, so both report
        // Finished and both open callbacks run.
        RocketRewardAds.Instance.Show(() => opened++, results.Add, VideoReason.BOOST);
        Engine.Wait(0.5f);
        RocketRewardAds.Instance.Show(() => opened++, results.Add, VideoReason.GET_REWARD);
        Engine.Wait(0.5f);
        Assert.Equal(new[] { ShowResult.Finished, ShowResult.Finished }, results);
        Assert.Equal(2, opened);
        TestGame.NoErrors();
    }

    [Fact]
    public void VideoChestGlowsWhileTodaysVideosLastAndAgainNextDay()
    {
        string save = TestGame.Boot();
        Func<bool> glows = () => UnityEngine.Object.FindObjectOfType<LobbyScreenView>().transform.Find("effectChestReward").gameObject.activeSelf;
        Assert.True(glows());
        // Five watches use up the day's videos and turn the chest glow off.
        for (int i = 0; i < 5; i++)
        {
            UISceneMenuController.instance.watchVideoDailyManager.OnWatchVideoDaily();
        }
        Assert.False(glows());

        // An earlier saved day makes the next boot count as a new day, and the glow comes back.
        PlayerPrefs.SetString("DAY_WATCH_VIDEO_DAILY", "20000101");
        PlayerPrefs.Save();
        TestGame.Boot(save);
        Assert.True(glows());
        TestGame.NoErrors();
    }
}
