/*
 * Requests one slow motion from SlowMotionController when the object starts, using its freeze
 * duration, time scale and delay.
 */
using UnityEngine;

/// <summary>
/// Applies slow motion by request.
/// </summary>
public class ApplyingSlowMotion : MonoBehaviour
{
    public System.Action callback;

    public string identifier = string.Empty;

    public float delay = 1f;
    public float desiredFreezeDuration = 5f;
    public float desiredTimeScale = 0.5f;
    public float desiredEndTimeScale = 1;

    void Start()
    {
        SlowMotionController.AddSlowMotion(desiredFreezeDuration, desiredTimeScale, delay);
    }
}
/// <summary>
/// One from/to code pair that ArabicTable.Convert looks up.
/// </summary>
class ArabicMapping
{
    public readonly int from;

  public readonly int to;

  public ArabicMapping(int from, int to)
  {
    this.from = from;
    this.to = to;
  }
}
