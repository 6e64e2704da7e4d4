/*
 * Counts whole periods against TimeServer's clock and reports them in one call to onRegen. The
 * counter is created through CreateACounter, which either restores the saved next time and catches
 * up on what passed while closed (reported with isInGame false) or starts a full period from now.
 * After that, Update checks every frame and reports with isInGame true.
 */
using System;
using UnityEngine;

/// <summary>
/// Calls back once per period, counting also the periods that passed while the game was closed.
/// The next time is kept in PlayerPrefs under the counter's key.
/// </summary>
public class CounterRegen : MonoBehaviour
{
    /// <summary>
    /// The moment the next period ends. It is saved to PlayerPrefs each time it moves.
    /// </summary>
    public DateTime nextTime;
    private string key;
    private TimeSpan timeSpan;
    private Action<int, bool> onRegen;

    public static CounterRegen CreateACounter(string key, TimeSpan timeSpan, Action<int, bool> onRegen,
        Transform parent)
    {
        CounterRegen counter = new GameObject(key).AddComponent<CounterRegen>();
        counter.transform.SetParent(parent);
        counter.key = key;
        counter.timeSpan = timeSpan;
        counter.onRegen = onRegen;
        if (PlayerPrefs.HasKey(key))
        {
            counter.nextTime = TimerHelper.GetTimeSave(key);
            // This catch-up runs before the first Update, so the periods that passed while the
            // game was closed come through with isInGame false.
            counter.CountPassed(false);
        }
        else
        {
            counter.ResetTimeSpan();
        }
        return counter;
    }

    private void Update()
    {
        CountPassed(true);
    }

    private void CountPassed(bool isInGame)
    {
        DateTime now = TimeServer.Instance.CurrentTime;
        if (now < nextTime) return;
        // Counts the period that just ended plus every whole one after it. For example, with
        // 10-minute periods, nextTime 12:00 and now 12:25, the result is 1 + 2 = 3 and nextTime
        // moves to 12:30.
        int amount = 1 + (int)((now - nextTime).Ticks / timeSpan.Ticks);
        nextTime = nextTime.AddTicks(timeSpan.Ticks * amount);
        // The new time is saved before the callback runs.
        TimerHelper.SaveTimeNext(nextTime, key);
        onRegen(amount, isInGame);
    }

    public TimeSpan DeltaTimeSpan()
    {
        return nextTime - TimeServer.Instance.CurrentTime;
    }

    public void ResetTimeSpan()
    {
        nextTime = TimeServer.Instance.CurrentTime.Add(timeSpan);
        TimerHelper.SaveTimeNext(nextTime, key);
    }
}
