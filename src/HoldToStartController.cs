/*
 * Shows a hold-to-start panel while the player is not touching. InitConstant subscribes to swipe
 * and death events and shows the panel; starting a swipe hides it and ending one shows it again.
 * Death hides it, and the win/die checks keep it hidden afterwards.
 */
using UnityEngine;

public class HoldToStartController : AbsSceneGamePlayController , IListenObserver
{
    public override void InitConstant()
    {
        base.InitConstant();

        InitListenObserver();
        SetActivePanel(true);
    }

    public void InitListenObserver()
    {
        this.scenePlayController.playerInput.OnSwipeStarted += OnSwipeStarted;

        this.scenePlayController.playerInput.OnSwipeEnded += OnSwipeEnded;

        this.scenePlayController.evenGamePlayManager.OnDie += OnDie;
    }

     private void OnSwipeStarted(Vector3 pos)
     {
        // Once the ship has won or died, swipes no longer toggle the panel.
        if (this.scenePlayController.shipController.stateParameterShip.isWin || this.scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }

        SetActivePanel(false);
     }

     private void OnSwipeEnded(Vector3 pos)
     {
         if (this.scenePlayController.shipController.stateParameterShip.isWin || this.scenePlayController.shipController.stateParameterShip.isDie)
         {
             return;
         }

         SetActivePanel(true);
     }

    private void OnDie()
    {
        SetActivePanel(false);
    }

}
