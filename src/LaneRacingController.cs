using UnityEngine;

/// <summary>
/// The road's five lanes between the car's left and right limits.
/// </summary>
public class LaneRacingController : MonoBehaviour
{
    /// <summary>
    /// The middle of the lane at the height of the road's origin.
    /// </summary>
    public Vector3 GetPosLane(Lane lane)
    {
        ScenePlayController scenePlayController = ScenePlayController.instance;
        float left = scenePlayController.listDetectSideMap[0].transform.position.x;
        float right = scenePlayController.listDetectSideMap[1].transform.position.x;
        return new Vector3(left + ((int)lane + 0.5f) * (right - left) / 5f, 0f, 0f);
    }
}
