using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small coroutine helpers: run an action later on a behaviour, or wait in real (unscaled) time.
/// </summary>
public static class CoroutineUtil
{
    public static Coroutine After(MonoBehaviour owner, float seconds, Action action)
    {
        return owner.StartCoroutine(I_After(seconds, action));
    }

    private static IEnumerator I_After(float seconds, Action action)
    {
        yield return Yielders.Get(seconds);
        action();
    }

    public static IEnumerator WaitForRealSeconds(float seconds)
    {
        yield return new WaitForSecondsRealtime(seconds);
    }
}
