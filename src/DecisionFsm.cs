/*
 * The base class for state-machine conditions. Each subclass returns a yes-or-no answer about the
 * controller's current state.
 */
using UnityEngine;

public abstract class DecisionFsm : MonoBehaviour
{
	public abstract bool Decide(StateControllerFsm controller);
}
