/*
 * Base for missile warnings. Init shows the warning object and hides the road barricade.
 * Subclasses must assign both objects before Init and supply the per-frame Update.
 */
using UnityEngine;

public abstract class AbsWarningMissile : AbsObjectController
{
    #region VARIABLES
    protected GameObject warning;
    protected GameObject roadBarricade;
    private float zoneUp;
    #endregion

    #region METHOD OVERRIDE
    public abstract void Update();

    public virtual void Init()
    {
        warning.SetActive(true);
        roadBarricade.SetActive(false);
    }
    #endregion
}
