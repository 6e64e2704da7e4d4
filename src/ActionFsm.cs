/*
 * A single state-machine action, which its controller runs through Act.
 */
using UnityEngine;

public abstract class ActionFsm : MonoBehaviour
{
    #region METHOD OVERRIDE
    public abstract void Act(StateControllerFsm controller);
    #endregion
}
