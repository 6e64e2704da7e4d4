using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The end of a run in the gameplay scene (IndexExtraUIObject.GAME_OVER): a death opens the revive
/// offer; the game over, or the stage-cleared panel, opens the results (distance, damage, bonus,
/// rep, the boss card, the rival passed, then the pig), whose last step goes back to the menu.
/// </summary>
public class GameOverController : AbsSceneGamePlayController, IListenObserver
{
    [SerializeField] private AnalyticController analyticController;
    private UI_PanelPlayContinue panelPlayContinue;

    private bool isShowResult;

    public override void InitConstant()
    {
        base.InitConstant();
        panelPlayContinue = scenePlayController.panelPlayContinue;
        LayOut();
        analyticController.InitConstant(this);
        panelPlayContinue.InitFirst(scenePlayController, dataController);
        panelPlayContinue.gameObject.SetActive(false);
        InitListenObserver();
        SetActivePanel(false);
    }

    /// <summary>
    /// What the prefabs hold: the countdown's numbers, the gem button's press effect, the quit
    /// button's image and the hidden gem offer; the boss marks hidden until a boss is beaten; the
    /// pig page's view.
    /// </summary>
    private void LayOut()
    {
        JsonUtility.FromJsonOverwrite("{\"listAvatarNumber\":[\"count_0\",\"count_1\",\"count_2\",\"count_3\",\"count_4\",\"count_5\"]}", panelPlayContinue);
        panelPlayContinue.transform.Find("btnPlayContinue").gameObject.AddComponent<ButtonTouchHandler>();
        panelPlayContinue.transform.Find("btnEndContinue").gameObject.AddComponent<Image>().raycastTarget = false;
        panelPlayContinue.transform.Find("buyGemContinue").gameObject.SetActive(false);
        Transform view = analyticController.transform.Find("analyticViewer");
        view.Find("objComplete").gameObject.SetActive(false);
        view.Find("objX").gameObject.SetActive(false);
        JsonUtility.FromJsonOverwrite("{\"skinsPig\":[{\"skinName\":\"pig_1\"},{\"skinName\":\"pig_2\"},{\"skinName\":\"pig_3\"}],\"cheerAnim\":\"cheer\",\"idleAnim\":\"idle\"}",
            analyticController.piggyEndGameController.gameObject.AddComponent<PiggyEndGameAnalyticView>());
    }

    public void InitListenObserver()
    {
        EventGamePlayManager eventGamePlayManager = scenePlayController.evenGamePlayManager;
        eventGamePlayManager.OnDie += OnDie;
        eventGamePlayManager.OnGameOver += ShowResult;
        eventGamePlayManager.OnWin += OnWin;
    }

    private void OnDie()
    {
        panelPlayContinue.gameObject.SetActive(true);
        panelPlayContinue.Init();
    }

    /// <summary>
    /// The beaten boss's score is kept and the next level opens; the run's experience goes to the
    /// profile now, so the stage-cleared panel shows the level it brings.
    /// </summary>
    private void OnWin()
    {
        PlayerPrefManager.SetScoreBoss(dataController.UserProfile.dataPlayer.levelBoss, ResultCollection.Instance.rep);
        dataController.UserProfile.UpdateLevelBoss();
        ResultCollection.Instance.UpdateData();
    }

    /// <summary>
    /// The results take the revive offer's place; the pig takes the run's gems before they show.
    /// </summary>
    public void ShowResult()
    {
        ResultCollection result = ResultCollection.Instance;
        panelPlayContinue.gameObject.SetActive(false);
        PiggyController.Instance.CollectGem(result.gem);
        result.UpdateData();
        isShowResult = true;
        SetActivePanel(true);
        analyticController.ShowUpData(result.rep.ToString(), result.distance.ToString(), result.damage.ToString(), result.bonus.ToString());
        LevelBossData levelBossData = dataController.UserProfile.levelBossData;
        int scoreBoss = PlayerPrefManager.GetScoreBoss(dataController.UserProfile.dataPlayer.levelBoss);
        analyticController.ShowUpBossData(dataController.dataResource.GetAvatarRival(levelBossData.idSpriteBoss),
            (scoreBoss == -1 ? levelBossData.bossScore : scoreBoss).ToString(), result.hasDefeatedBoss);
        int rivalPassed = dataController.UserProfile.dataPlayer.listRivalData.FindAll(rival => rival.Score <= result.rep).Count;
        analyticController.SetMascotState(true);
        analyticController.SetMascotContentTalk(string.Format(Localization.Get(KeyLocalizationConfig.gameover_mascot_talk_1.ToString()), rivalPassed));
        analyticController.SetStateBoss(true);
    }

    /// <summary>
    /// The results' last step hides them: the run is over, back to the menu.
    /// </summary>
    private void OnDisable()
    {
        if (isShowResult)
        {
            isShowResult = false;
            SceneManager.LoadScene(StringHelper.MAIN_MENU_NAME_SCENE);
        }
    }
}
