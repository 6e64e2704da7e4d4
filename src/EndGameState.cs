/*
 * An end-of-game state whose Init casts the state controller and caches the scene controller.
 * Start, update and end do nothing.
 */
using UnityEngine;

public class EndGameState : StateFsm{
	ScenePlayStateController stateController;
	ScenePlayController sceneController;

    public override void EndState()
    {
    }

    public override void Init(StateControllerFsm stateController)
    {
        // Passing any controller that is not a ScenePlayStateController throws
        // InvalidCastException here.
        this.stateController =(ScenePlayStateController)stateController;
        sceneController = this.stateController.gamePlayController;
		isInit = true;
    }

    public override void StartState()
    {
    }

    public override void UpdateState()
    {
    }
}
