using System.Collections;
using UnityEngine;

/// <summary>
/// Slows the game for a while by request: after delay (real seconds) the time scale becomes
/// timeScale for duration real seconds, then returns to 1.
/// </summary>
public class SlowMotionController : Singleton<SlowMotionController>
{
    public static void AddSlowMotion(float duration, float timeScale, float delay)
    {
        Instance.StartCoroutine(Instance.I_SlowMotion(duration, timeScale, delay));
    }

    private IEnumerator I_SlowMotion(float duration, float timeScale, float delay)
    {
        yield return CoroutineUtil.WaitForRealSeconds(delay);
        Time.timeScale = timeScale;
        yield return CoroutineUtil.WaitForRealSeconds(duration);
        Time.timeScale = 1f;
    }
}
