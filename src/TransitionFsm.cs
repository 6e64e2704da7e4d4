/*
 * Links a decision to its true and false target states.
 */
using UnityEngine;

public class TransitionFsm : MonoBehaviour
{
	public DecisionFsm decision;

	public StateFsm trueState;

	public StateFsm falseState;
}
