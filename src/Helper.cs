using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Small helpers of the bosses: an action that waits for its condition, a delayed action that
/// needs no MonoBehaviour, and a point at a distance from another.
/// </summary>
public static class Helper
{
    /// <summary>
    /// A coroutine that waits until condition holds, then runs action once.
    /// </summary>
    public static IEnumerator StartAction(Action action, Func<bool> condition)
    {
        yield return new WaitUntil(condition);
        action();
    }

    /// <summary>
    /// Runs action after time seconds through a tween instead of a coroutine.
    /// </summary>
    public static void StartActionNotUseCorutines(Action action, float time)
    {
        float elapsed = 0f;
        DOTween.To(() => elapsed, value => elapsed = value, time, time).OnComplete(() => action());
    }

    public static Vector3 GetPointDistanceFromObject(float distance, Vector2 direction, Vector3 from)
    {
        return from + (Vector3)(direction.normalized * distance);
    }
}
