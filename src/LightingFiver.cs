using UnityEngine;

/// <summary>
/// The lightning on a fever-1 missile pod's body, turned towards the side of the car its pod sits on.
/// </summary>
public class LightingFiver : MonoBehaviour
{
    public void Init(POSITION_FX_LIGHTING_FIVER position)
    {
        Vector3 scale = transform.localScale;
        scale.x = position == POSITION_FX_LIGHTING_FIVER.LEFT ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
        transform.localScale = scale;
    }
}
