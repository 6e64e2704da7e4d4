/*
 * Static helpers for spans measured from the local clock, and for storing a DateTime in
 * PlayerPrefs as its ToBinary value written as text.
 */
using System;
using UnityEngine;

public static class TimerHelper
{
    public static TimeSpan GetDistWithTimeCurrent(DateTime nextTime)
    {
        return nextTime - DateTime.Now;
    }

    public static DateTime GetNextTime(TimeSpan distTime)
    {
        return DateTime.Now.Add(distTime);
    }

    public static void SaveTimeNext(DateTime timeSave, string keySave)
    {
        PlayerPrefs.SetString(keySave, timeSave.ToBinary().ToString());
    }
    public static DateTime GetTimeSave(string keySave)
    {
        string timeString = PlayerPrefs.GetString(keySave);
        // A missing key reads as an empty string, so parsing throws unless the key was saved
        // first.
        long  binaryTime = long.Parse(timeString);
        return DateTime.FromBinary(binaryTime);
    }
  
}
