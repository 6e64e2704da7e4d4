/*
 * Checks the starting menu and profile, and fuel regeneration across restarts: Boot returns a save
 * that a later Boot reloads, and the tests edit PlayerPrefs or the saved regen time between boots
 * to fake time spent with the game closed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
    [Fact]
    public void StartLoadsMainMenuWithDefaultProfile()
    {
        TestGame.Boot();

        Assert.Equal(StringHelper.MAIN_MENU_NAME_SCENE, SceneManager.GetActiveScene().name);
        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        Assert.Equal(5, dataPlayer.fuel);
        Assert.Equal(10, dataPlayer.idVehicleSelect);
        Assert.Contains(dataPlayer.listVehicleInventory, x => x.id == 10);
        TestGame.NoErrors();
    }

    [Fact]
    public void ProfileIsSavedAndFuelRegensWhileClosed()
    {
        string save = TestGame.Boot();
        DataController.instance.UserProfile.UpdateFuel(-3);
        TimeSpan shown = TimeSpan.Zero;
        EventGlobalManager.Instance.delegateOnCounterShow = t => shown = t;
        Engine.Wait(2f);
        // Two seconds after spending, the counter shows 29 to 30 minutes left, so one regen period
        // is 30 minutes.
        Assert.InRange(shown.TotalMinutes, 29, 30);

        TestGame.Boot(save);
        // Reopening at once regenerates nothing: 5 minus the 3 spent leaves 2.
        Assert.Equal(2, DataController.instance.UserProfile.dataPlayer.fuel);

        // Two periods and a bit have passed since the next regen was due: three units, up to max.
        TimerHelper.SaveTimeNext(DateTime.Now.AddMinutes(-65), "KEY_REGEN_ENERGY");
        TestGame.Boot(save);
        Assert.Equal(5, DataController.instance.UserProfile.dataPlayer.fuel);
        TestGame.NoErrors();
    }

    [Fact]
    public void RefillToFullWhileClosedStartsAFreshPeriodOnTheNextPlay()
    {
        string save = TestGame.Boot();
        PlayerPrefs.SetInt(USER_DATA_SIMPLE.FUEL.ToString(), 4);
        PlayerPrefs.SetInt("KEY_CHECK_IS_COUNTER", 1);
        // Fuel is 4 of 5 with a unit due 5 minutes ago, so reopening adds that unit and reaches
        // the maximum.
        TimerHelper.SaveTimeNext(DateTime.Now.AddMinutes(-5), "KEY_REGEN_ENERGY");
        TestGame.Boot(save);
        Assert.Equal(5, DataController.instance.UserProfile.dataPlayer.fuel);

        Assert.Null(GameHost.Run("tap btnPlay"));
        // After Play, the next regen lies a whole period from now, not at the stale due time.
        Assert.InRange((TimerHelper.GetTimeSave("KEY_REGEN_ENERGY") - DateTime.Now).TotalMinutes, 29.9, 30);
        TestGame.NoErrors();
    }
}
