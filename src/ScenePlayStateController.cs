/// <summary>
/// The gameplay scene's state machine: its states reach the scene through gamePlayController.
/// </summary>
public class ScenePlayStateController : StateControllerFsm
{
    public ScenePlayController gamePlayController;

    public override void Init()
    {
        isInit = true;
    }

    public override void UpdateState()
    {
        if (currentState != null)
        {
            currentState.UpdateState();
        }
    }
}
