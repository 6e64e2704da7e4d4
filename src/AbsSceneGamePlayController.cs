/*
 * Gameplay controller base that caches the ScenePlayController singleton before the base
 * InitConstant runs.
 */
using UnityEngine;

public class AbsSceneGamePlayController : AbsController
{
    protected ScenePlayController scenePlayController;
    public override void InitConstant()
    {
        scenePlayController = ScenePlayController.instance;
        base.InitConstant();
    }

}
