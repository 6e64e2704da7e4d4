/*
 * Drives the boss HUD: InitConstant caches the sibling UI_BossViewer, subscribes to the gameplay
 * manager's boss HP-change and boss-appear events, then shows the avatar picked by the saved boss
 * level data. The handlers only forward values to the viewer, so it must be fetched before
 * subscribing.
 */
using UnityEngine;
using DG.Tweening;

public class UI_BossController : AbsSceneGamePlayController, IListenObserver
{
    private UI_BossViewer uiBossViewer;

    #region INIT_FUNCTION

    public override void InitConstant()
    {
        base.InitConstant();

        uiBossViewer = GetComponent<UI_BossViewer>();

        InitListenObserver();

        int idBoss = DataController.instance.UserProfile.levelBossData.idSpriteBoss;
        // idSpriteBoss indexes listAvatarBoss directly, so it must lie within the list's range.
        Sprite avatar = DataController.instance.dataResource.listAvatarBoss[idBoss];
        SetAvatar(avatar);
    }

    #endregion

    #region UPDATE_FUNCTION

    public void InitListenObserver()
    {
        scenePlayController.evenGamePlayManager.OnBossHPChange += OnHpChange;
        scenePlayController.evenGamePlayManager.OnBossAppear += OnBossAppear;

    }

 

    #endregion

    #region LISTEN_FUNCTION

    public void OnHpChange(float hpMax, float hpCurrent)
    {
        uiBossViewer.SetHpBar(hpMax, hpCurrent);
    }

    public void OnBossAppear()
    {
        FadePanel(1f);
    }
  
    public void FadePanel(float value)
    {
        uiBossViewer.FadePanel(value);
    }
    #endregion

    private void SetAvatar(Sprite avatar)
    {
        uiBossViewer.SetAvatar(avatar);
    }
}
