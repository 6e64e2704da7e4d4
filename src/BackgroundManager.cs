using UnityEngine;

/// <summary>
/// The road: the main background scrolls with the road speed, and the distance run grows by the
/// road's step each frame.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
    public MainBackground scrollBackgroundMain;

    private ScenePlayController scenePlayController;
    private float distance;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
        distance = 0f;
        scrollBackgroundMain.Init(scenePlayController);
    }

    public void UpdateFrame()
    {
        scrollBackgroundMain.UpdateFrame();
        distance += scenePlayController.stepMoveEnemyManager.stepRoadSpeed;
        if (scenePlayController.evenGamePlayManager.OnDistanceChange != null)
        {
            scenePlayController.evenGamePlayManager.OnDistanceChange(distance);
        }
    }

    public float GetDistance()
    {
        return distance;
    }
}
