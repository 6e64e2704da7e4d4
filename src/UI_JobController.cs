/*
 * Shows the job hint panel only between swipes. It starts hidden, hides when a swipe starts,
 * reappears and refreshes through the inherited InitState when a swipe ends, and hides on death.
 * Once the ship has won or died, swipe events are ignored, so the panel stays as it was left.
 */
using UnityEngine;

public class UI_JobController : JobController, IListenObserver
{
    protected ScenePlayController scenePlayController;


    /* Func */
    public override void InitConstant()
    {
        base.InitConstant();
        // Read from the singleton before subscribing, because InitListenObserver uses it.
        scenePlayController = ScenePlayController.instance;

        InitListenObserver();
        SetActivePanel(false);

    }

    public void InitListenObserver()
    {
        scenePlayController.playerInput.OnSwipeStarted += OnSwipeStarted;
        scenePlayController.playerInput.OnSwipeEnded += OnSwipeEnded;
        scenePlayController.evenGamePlayManager.OnDie += OnDie;
    }

    void OnSwipeStarted(Vector3 pos)
    {
        if (scenePlayController.shipController.stateParameterShip.isWin || scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }

        SetActivePanel(false);
    }

    void OnSwipeEnded(Vector3 pos)
    {
        if (scenePlayController.shipController.stateParameterShip.isWin || scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }

        SetActivePanel(true);
        InitState();
    }

    void OnDie()
    {
        SetActivePanel(false);
    }
}
