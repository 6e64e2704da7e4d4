/*
 * Maps a horizontal position to a lane index. Init caches the x positions of the lane markers, and
 * these must be sorted from left to right. DetectWhereLane compares its input against that cache.
 */
using UnityEngine;

public class DetechWhereCol : MonoBehaviour
{
    public Transform[] mTranLands;
    float[] cachePosX;
    public ScenePlayController scenePlayController;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
        cachePosX = new float[mTranLands.Length];
        for (int i = 0; i < mTranLands.Length; i++)
            cachePosX[i] = mTranLands[i].position.x;
    }


    /// <summary>
    /// With markers at -3, -1, 1 and 3, x 0 falls between markers 1 and 2 and returns 1. x 2 is
    /// caught by the last two markers and returns 2. x -5, or a value exactly on a marker in the
    /// early checks, returns 0.
    /// </summary>
    public int DetectWhereLane(float x)
    {
        int detected = 0;

        for (int i = 0; i < cachePosX.Length; i++)
        {
            if (i < cachePosX.Length - 2)
            {
                if (x > cachePosX[i] && x < cachePosX[i + 1])
                {
                    detected = i;
                    break;
                }
            }
            else
            {
                if (x > cachePosX[i])
                {
                    detected = i;
                }
            }
        }

        return detected;
    }
}
