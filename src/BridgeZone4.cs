/*
 * A decoration whose lower limit sits 10 units below the camera's bottom edge, and which is
 * mirrored horizontally on half of its placements.
 */
using UnityEngine;

public class BridgeZone4 : AbsDecorateController
{
    private Vector3 scale;

    public override void Init (ScenePlayController scenePlayController, Vector3 v3PosSpawn)
    {
        base.Init(scenePlayController, v3PosSpawn);
        // Example: an orthographicSize of 5 gives a limit of -15.
        zoneLimitedDown = - sceneController.cameraFollow.orthographicSize - 10f;
    }
    public override void InitPosition(Vector3 v3PosSpawn)
    {
        base.InitPosition(v3PosSpawn);
        // Range(0, 2) yields 0 or 1, so the flip happens half the time. The y and z scale stay 1.
        bool optionRandom = (Random.Range(0,2) == 0) ? true: false;
        scale = Vector3.one;
        if(optionRandom)
        {
            scale.x = -1;
        }else
        {
            scale.x = 1;
        }
        mTrans.localScale = scale;
    }
    

}
