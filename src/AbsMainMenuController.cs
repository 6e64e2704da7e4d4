/*
 * Main menu controller base that adds an empty UpdateState hook for subclasses.
 */
using UnityEngine;

public abstract partial class AbsMainMenuController : AbsController
{
    protected UISceneMenuController manager;

    public override void InitConstant()
    {
        base.InitConstant();
        manager = UISceneMenuController.instance;
    }

    public virtual void UpdateState()
    {
    }
}
