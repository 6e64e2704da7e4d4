/*
 * Shows the stage-completed panel when the gameplay win event fires, and passes control to the
 * game-over result screen when Next is pressed. InitConstant sets up the viewer, three star icons
 * and the button, subscribes to the win event, and then hides the panel. A win fills in the player
 * info from the user profile's player data and lights stars according to how many continues were
 * used.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageCompletedController : AbsSceneGamePlayController, IListenObserver
{
    private const int NUMBER_STAR = 3;

    private StageCompletedViewer stageCompletedViewer;
    [SerializeField] private InfoPlayerController infoPlayerController;
    [SerializeField] private StarCounter starCounter;
    [SerializeField] private Button btnNext;

    public override void InitConstant()
    {
        base.InitConstant();
        stageCompletedViewer = GetComponent<StageCompletedViewer>();
        stageCompletedViewer.InitConstant(infoPlayerController);
        starCounter.InitConstant(NUMBER_STAR);
        btnNext.onClick.AddListener(OnClickNext);
        InitListenObserver();
        SetActivePanel(false);
    }

    public void InitListenObserver()
    {
        var eventGamePlayManager = scenePlayController.evenGamePlayManager;
        eventGamePlayManager.OnWin += OnWin;
    }

    /// <summary>
    /// The player's level and the next stage; one star less for each revive bought, at least one.
    /// </summary>
    public void OnWin()
    {
        SetActivePanel(true);
        infoPlayerController.InitState(dataController.UserProfile.dataPlayer);
        // With 0 continues all 3 stars light, and with 1 continue 2 stars light. From 2 continues
        // on, the floor of 1 keeps one star lit.
        starCounter.InitState(Mathf.Max(1, NUMBER_STAR - ResultCollection.Instance.numberClickContinues));
    }

    private void OnClickNext()
    {
        SetActivePanel(false);
        scenePlayController.gameOverController.ShowResult();
    }
}
