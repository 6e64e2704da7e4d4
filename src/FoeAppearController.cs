/*
 * Scene panel controller that hides its panel on constant initialization; its listener setup
 * subscribes to nothing.
 */
using UnityEngine;

public class FoeAppearController : AbsSceneGamePlayController, IListenObserver
{
    public override void InitConstant()
    {
        base.InitConstant();

        InitListenObserver();

        SetActivePanel(false);
    }

    public void InitListenObserver()
    {
    }
}
