// Stand-in for the spline path plug-in (as the game changed it): a path through its child transforms, read by a 0..1 parameter.
using System;
using UnityEngine;

public class Spline : MonoBehaviour
{
    /// <summary>
    /// The point at param along the path (straight between the nodes); at the end it calls
    /// onComplete. A path without nodes answers Vector3.zero.
    /// </summary>
    public Vector3 GetPositionOnSpline(float param, Action onComplete)
    {
        int count = transform.childCount;
        if (count == 0)
        {
            return Vector3.zero;
        }
        if (param >= 1f)
        {
            onComplete?.Invoke();
            return transform.GetChild(count - 1).position;
        }
        float scaled = Mathf.Clamp01(param) * (count - 1);
        int index = Mathf.Min((int)scaled, count - 2);
        if (index < 0)
        {
            return transform.GetChild(0).position;
        }
        return Vector3.Lerp(transform.GetChild(index).position, transform.GetChild(index + 1).position, scaled - index);
    }
}
