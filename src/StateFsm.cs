/*
 * Base class for a state component that holds action and transition arrays. Subclasses implement
 * binding, start, end and the per-frame update.
 */
using UnityEngine;

public abstract class StateFsm : MonoBehaviour
{
    public ActionFsm[] actions;
    public TransitionFsm[] transitions;
    public bool isInit;
    public bool isStartState;

    public abstract void Init(StateControllerFsm stateController);

    public abstract void StartState();

    public abstract void EndState();

    public abstract void UpdateState();
}
