/// <summary>
/// A state of an enemy's state machine; Init binds it to its controller and the controller's enemy.
/// </summary>
public abstract class AbsEnemyState : StateFsm
{
    public AbsEnemyController enemyController;
    public AbsStateEnemyController stateController;

    public override void Init(StateControllerFsm stateController)
    {
        this.stateController = (AbsStateEnemyController)stateController;
        enemyController = this.stateController.enemyController;
        isInit = true;
    }
}
