using UnityEngine;

public class StageCompletedController : AbsSceneGamePlayController, IListenObserver
{
    private StageCompletedViewer stageCompletedViewer;

    public override void InitConstant()
    {
        base.InitConstant();
        InitListenObserver();
        SetActivePanel(false);
    }

    public void InitListenObserver()
    {
        var eventGamePlayManager = scenePlayController.evenGamePlayManager;
        eventGamePlayManager.OnWin += OnWin;
    }

    public void OnWin()
    {
        SetActivePanel(true);
    }
}
