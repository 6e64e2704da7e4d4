/*
 * Regenerates fuel on a 30-minute CounterRegen timer. The IsCounter flag is stored in PlayerPrefs,
 * so it survives restarts. It is switched by fuel and unlimited-energy changes reported through
 * PlayerPrefManager.UpdateData. Regen callbacks add fuel only up to the maximum. UpdateEachSecond
 * pushes the remaining time to the UI while the counter runs. ApplicationPause schedules a
 * full-energy notification when the tank is empty.
 */
using System;
using UnityEngine;

public class EnergyRegener : MonoBehaviour
{
    private const string keyRegen = "KEY_REGEN_ENERGY";
    private const string keyCheckIsCounter = "KEY_CHECK_IS_COUNTER";
    TimeSpan timeSpan;
    private CounterRegen counter;

    private bool IsCounter
    {
        get { return PlayerPrefs.GetInt(keyCheckIsCounter, 0) == 1; }
        set { PlayerPrefs.SetInt(keyCheckIsCounter, value ? 1 : 0); }
    }

    public void Init()
    {
        timeSpan = new TimeSpan(0, 30,  0);
        // This subscription is removed again in OnDestroy.
        PlayerPrefManager.UpdateData += UpdateStateFuel;
        counter = CounterRegen.CreateACounter(keyRegen, timeSpan, OnRegenDone, transform);
    }

    private void OnDestroy()
    {
        PlayerPrefManager.UpdateData -= UpdateStateFuel;
    }

    public void UpdateEachSecond()
    {
        if (!IsCounter) return;
        // A negative remaining time is not shown.
        if (counter.DeltaTimeSpan().TotalSeconds < 0) return;
        ShowTimeCountDown(counter.DeltaTimeSpan());
    }

    void OnRegenDone(int amountRegen, bool isDoneInGame)
    {
        UserProfileController userProfileController = DataController.instance.UserProfile;
        // Unlimited energy skips regen entirely.
        if (userProfileController.dataPlayer.isUnlimitedEnergy) return;
        int fuelMax = userProfileController.dataPlayer.fuelMax;
        int currentFuel = userProfileController.dataPlayer.fuel;

        if (currentFuel >= fuelMax) return;
        int numberRegenReach = fuelMax - currentFuel;
        // The added fuel is capped at the missing amount. With max 5, fuel 3 and a regen of 4,
        // only 2 is added.
        int numberRegen = numberRegenReach <= amountRegen ? numberRegenReach : amountRegen;

        userProfileController.UpdateFuel(numberRegen);
    }

    private void ShowTimeCountDown(TimeSpan timeSpan)
    {
        EventGlobalManager.Instance.OnCounterShow(timeSpan);
    }

    void UpdateStateFuel(USER_DATA_SIMPLE userSimpleData)
    {
        if (userSimpleData != USER_DATA_SIMPLE.FUEL
            && userSimpleData != USER_DATA_SIMPLE.IS_UNLIMITED_ENERGY) return;
        if (userSimpleData == USER_DATA_SIMPLE.IS_UNLIMITED_ENERGY)
        {
            // Turning on unlimited energy stops the counter without raising the state-change
            // event.
            if (IsCounter) IsCounter = false;
            return;
        }
        UserProfileController userProfileController = DataController.instance.UserProfile;
        int fuelMax = userProfileController.dataPlayer.fuelMax;
        int currentFuel = userProfileController.dataPlayer.fuel;

        if (IsCounter)
        {
            if (fuelMax > currentFuel)
            {
                // The counter is already running and fuel is still short, so nothing changes.
                return;
            }
            IsCounter = false;
        }
        else
        {
            if (fuelMax <= currentFuel) return;
            IsCounter = true;
            // The countdown restarts from a full period when counting begins.
            if (counter != null) counter.ResetTimeSpan();
        }
        EventGlobalManager.Instance.OnStateCounterEnergyChange(IsCounter);
    }

    public void ApplicationPause()
    {
        if (DataController.instance.UserProfile.dataPlayer.fuel == 0)
        {
            DateTime time = counter.nextTime;
            // nextTime is when the next unit arrives, and each of the remaining fuelMax minus 1
            // units takes 30 minutes. With a max of 5, the tank is full 120 minutes after
            // nextTime.
            time = time.AddMinutes(30 * (DataController.instance.UserProfile.dataPlayer.fuelMax - 1));
            PushNotificationManager.instance.timePushNotifies.Add(new TimePushNotify(TypeNotify.energy_full,time));
        }
    }
}
