/*
 * Component that the stage-completed panel looks up on its own object and passes the player-info
 * controller to.
 */
using UnityEngine;

public class StageCompletedViewer : MonoBehaviour
{
    public void InitConstant(InfoPlayerController infoPlayerControler)
    {
    }
}
