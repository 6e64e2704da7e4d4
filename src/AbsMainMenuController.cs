/*
 * Main menu controller base that adds an empty UpdateState hook for subclasses.
 */
using UnityEngine;

public class AbsMainMenuController : AbsController
{
    public virtual void UpdateState()
    {
    }
}
