using UnityEngine;
using Xunit;

public class EndOfRunTests
{
    /// <summary>
    /// A player past the tutorial starts a run and drives it a while.
    /// </summary>
    private static ScenePlayController StartRun(float drive = 6f, int diamond = 0)
    {
        ScenePlayController scene = TestGame.StartRun(() => PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, diamond));
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait " + drive);
        return scene;
    }

    private static void Die(ScenePlayController scene)
    {
        scene.shipController.HP(scene.shipController.infoParameterShip.hpMax * 10f);
    }

    private static DataPlayer Player
    {
        get { return DataController.instance.UserProfile.dataPlayer; }
    }

    [Fact]
    public void GemsReviveThenTimeoutShowsResultsAndTheMenu()
    {
        ScenePlayController scene = StartRun(diamond: 7);
        Die(scene);
        Assert.Contains("Text txtPlayContinue \"5\"", Engine.Screen());
        Assert.Equal(7 + ResultCollection.Instance.gem, Player.diamond);
        Assert.Null(GameHost.Run("tap btnPlayContinue"));
        Assert.Equal(2 + ResultCollection.Instance.gem, Player.diamond);
        Assert.Equal(1, ResultCollection.Instance.numberClickContinues);
        Assert.False(scene.panelPlayContinue.gameObject.activeSelf);
        Assert.Equal(scene.shipController.infoParameterShip.hpMax, scene.shipController.infoParameterShip.hpCurrent);
        // A destroyed trap stays on the road: every other enemy is gone.
        Assert.All(scene.listEnemyController, enemy => Assert.IsAssignableFrom<TrapEnemy>(enemy));
        Assert.True(scene.shipController.stateParameterShip.isBoosting);

        // The revive's kills drop pickups that the boosting car collects: a nitro boosts it on.
        GameHost.Run("wait 8");
        Die(scene);
        Assert.Contains("Text txtPlayContinue \"10\"", Engine.Screen());
        Assert.Null(GameHost.Run("tap btnPlayContinue"));
        Assert.True(scene.panelPlayContinue.transform.Find("buyGemContinue").gameObject.activeSelf);
        GameHost.Run("wait 6");
        Assert.False(scene.gameOverController.gameObject.activeSelf);
        Assert.Null(GameHost.Run("tap buyGemContinue/btnBack"));
        GameHost.Run("wait 6");
        Assert.True(scene.gameOverController.gameObject.activeSelf);
        GameHost.Run("wait 3");
        ResultCollection result = ResultCollection.Instance;
        Assert.True(result.distance > 0);
        Assert.Equal(scene.scoreGame.Score, result.rep);
        Assert.Contains("Text txtDistance \"" + result.distance + "\"", Engine.Screen());
        Assert.Contains("Text txtRep \"" + result.rep + "\"", Engine.Screen());

        Assert.Null(GameHost.Run("tap btnProcess"));
        Engine.Frame();
        Engine.Frame();
        Assert.Contains("[Button btnPlay]", Engine.Screen());
        TestGame.NoErrors();
    }

    /// <summary>
    /// A player whose pig is open holds the middle lane until the car is wrecked and quits: what its
    /// kills dropped reaches the results, the saved profile once, the pig and the lobby.
    /// </summary>
    [Fact]
    public void ARunsEarningsFromKillsReachTheResultsProfilePigAndLobby()
    {
        ScenePlayController scene = TestGame.StartRun(() => PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.PLAYER_LEVEL, 1));
        GameHost.Run("touch 360 1000");
        for (int second = 0; second < 120 && !scene.shipController.stateParameterShip.isDie; second++)
        {
            GameHost.Run("wait 1");
        }
        GameHost.Run("wait 1");
        Assert.Null(GameHost.Run("tap btnEndContinue"));
        GameHost.Run("wait 3");
        ResultCollection result = ResultCollection.Instance;
        Assert.True(result.coin > 0 && result.gem > 0 && result.xp > 0);
        Assert.Contains("Text txtCoin \"" + result.coin + "\"", Engine.Screen());
        Assert.Contains("Text txtGem \"" + result.gem + "\"", Engine.Screen());
        Assert.Equal(result.coin.ToString(), PlayerPrefs.GetString(USER_DATA_SIMPLE.COIN.ToString()));
        Assert.Equal(result.gem, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, 0));
        Assert.Equal(result.xp, PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.EXP, 0));
        // The first pig holds 100 gems: each gem of the run fills one percent.
        Assert.Equal(result.gem, DataController.instance.PiggyProfile.CurrentPercentToReward);

        Assert.Null(GameHost.Run("tap btnProcess"));
        GameHost.Run("wait 1");
        Assert.Null(GameHost.Run("tap btnProcess"));
        Engine.Frame();
        Engine.Frame();
        Assert.Contains("Text txtCoin \"" + result.coin + "\"", Engine.Screen());
        Assert.Contains("Text txtDiamond \"" + result.gem + "\"", Engine.Screen());
        Assert.Contains("Text txtUserLevel \"1\"", Engine.Screen());
        Assert.Equal(result.xp, Player.exp);
        TestGame.NoErrors();
    }

    /// <summary>
    /// A watched video revives a player short of gems for free, once a run.
    /// </summary>
    [Fact]
    public void APaidVideoRevivesWithoutGemsOnceARun()
    {
        ScenePlayController scene = StartRun();
        Die(scene);
        try { AdsManagerInfo.IsPaid = true; Assert.Null(GameHost.Run("tap btn_AdsToContinue")); }
        finally { AdsManagerInfo.IsPaid = false; }
        Assert.False(scene.panelPlayContinue.gameObject.activeSelf);
        Assert.Equal(scene.shipController.infoParameterShip.hpMax, scene.shipController.infoParameterShip.hpCurrent);
        Assert.Equal(ResultCollection.Instance.gem, Player.diamond);
        // The revive's boost, and the nitros its kills drop, keep the car safe a while.
        for (int second = 0; second < 30 && scene.shipController.stateParameterShip.isBoosting; second++)
        {
            GameHost.Run("wait 1");
        }
        Die(scene);
        Assert.True(scene.panelPlayContinue.gameObject.activeSelf);
        Assert.DoesNotContain("btn_AdsToContinue", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void UnpaidVideoGivesNoReviveAndQuitEndsTheGame()
    {
        ScenePlayController scene = StartRun();
        Die(scene);
        Assert.Null(GameHost.Run("tap btn_AdsToContinue"));
        Engine.Frame();
        Assert.True(scene.panelPlayContinue.gameObject.activeSelf);
        Assert.True(scene.shipController.stateParameterShip.isDie);
        GameHost.Run("wait 1");
        Assert.Null(GameHost.Run("tap btnEndContinue"));
        Assert.True(scene.gameOverController.gameObject.activeSelf);
        TestGame.NoErrors();
    }
}
