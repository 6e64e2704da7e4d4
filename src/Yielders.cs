using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches one WaitForSeconds per duration, so coroutines do not allocate a new one on every wait.
/// </summary>
public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> timeInterval = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        WaitForSeconds wait;
        if (!timeInterval.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            timeInterval.Add(seconds, wait);
        }
        return wait;
    }
}
