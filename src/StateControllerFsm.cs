/*
 * Base class for state-machine components that hold the running state. Subclasses supply setup and
 * the per-frame update, and a transition ends the old state before starting the new one.
 */
using UnityEngine;

public abstract class StateControllerFsm : MonoBehaviour
{
    public StateFsm currentState;
    public StateFsm remainState;
    public bool isInit;

    public abstract void Init();

    public abstract void UpdateState();

    public virtual void TransitionToState(StateFsm nextState)
    {
        // remainState acts as a "stay put" value: passing it leaves the current state running. Any
        // other state, including the current one, is ended and then started.
        if (nextState != remainState)
        {
            currentState.EndState();
            currentState = nextState;
            currentState.StartState();
        }
    }
}
