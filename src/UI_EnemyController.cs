/*
 * Fades out the enemy panel when the boss appears. After InitConstant links the viewer and
 * subscribes to OnBossAppear, that event calls FadePanel with alpha 0, which the viewer tweens
 * over one second.
 */
using UnityEngine;

public class UI_EnemyController : AbsSceneGamePlayController, IListenObserver
{
    UI_EnemyViewer uiEnemyViewer;

    public override void InitConstant()
    {
        base.InitConstant();

        uiEnemyViewer = GetComponent<UI_EnemyViewer>();
        uiEnemyViewer.InitConstant(this);
        
        InitListenObserver();
    }

    /* Action */
    public void InitListenObserver()
    {
        scenePlayController.evenGamePlayManager.OnBossAppear += OnBossAppear;
    }

    public void OnBossAppear()
    {
        FadePanel(0);
    }
    /* public */
    public void FadePanel(float value)
    {
        uiEnemyViewer.FadePanel(value);
    }
}
