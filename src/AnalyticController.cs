/*
 * Drives the end-of-game analytics panel by revealing run stats and boss results on timed
 * coroutines, then advancing or closing the panel on each process click. The view's button calls
 * back into OnClickProcess, and currentShowAnalytic carries the step from one click to the next.
 * InitConstant must run first so gameOverController and the view's listener are set.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticController : MonoBehaviour
{
    [SerializeField]
    private AnalyticView analyticViewer;

    public PiggyEndGameAnalyticController piggyEndGameController;

    /// <summary>
    /// Step counter for OnClickProcess: 0 means the first page is showing, and reaching 1 closes
    /// the panel.
    /// </summary>
    private int currentShowAnalytic;

    private GameOverController gameOverController;

    public void InitConstant(GameOverController gameOverController)
    {
        this.gameOverController = gameOverController;

        currentShowAnalytic = 0;

        analyticViewer.InitConstant(this);
    }

    public void ShowUpData(string rep, string distance, string damage, string bonus) {
        StartCoroutine(IShowData(rep, distance, damage, bonus));
    }
    /// <summary>
    /// Each stat starts 0.5 s after the previous one, matching the view's 0.5 s typing tween, so
    /// the four lines type in one after another.
    /// </summary>
    private IEnumerator IShowData(string rep, string distance, string damage, string bonus) {
        ResultCollection result = ResultCollection.Instance;
        analyticViewer.ShowRep(rep);
        yield return Yielders.Get(0.5f);
        analyticViewer.ShowDistance(distance);
        yield return Yielders.Get(0.5f);
        analyticViewer.ShowDamage(damage);
        yield return Yielders.Get(0.5f);
        analyticViewer.ShowBonus(bonus);
    }


    public void ShowUpBossData(Sprite sprBoss , string score, bool isKillBoss) {
        StartCoroutine(I_ShowDataBoss(sprBoss, score,isKillBoss));
    }

    public void SetStateBoss(bool isHasBoss) {
        analyticViewer.SetPanelBossState(isHasBoss);
        // With no boss panel, the panel advances as if the player had already clicked.
        if (!isHasBoss) OnClickProcess();
    }

    public void SetMascotState(bool isOn)
    {
        analyticViewer.SetMascotState(isOn);
    }

    public void SetMascotContentTalk(string talk) {
        analyticViewer.SetMascotTalk(talk);
    }

    private IEnumerator I_ShowDataBoss(Sprite sprBoss, string score, bool isKillBoss) {
        analyticViewer.ShowDataBoss(sprBoss, score);

        if (isKillBoss) {
            yield return Yielders.Get(0.5f);
            analyticViewer.SetCompleteLevel();
        }
    }

    /// <summary>
    /// With the piggy in PiggyCollectPercent, the counter stays 0, so ChangeContents(0) slides to
    /// the piggy page and the counter becomes 1; the next click then closes the panel. In any other
    /// piggy state the counter jumps to 1 and the first click closes the panel at once.
    /// </summary>
    public void OnClickProcess()
    {
        if (currentShowAnalytic == 0)
        {
            StatePiggy state = PiggyController.Instance.GetStatePiggy();
            if (state != StatePiggy.PiggyCollectPercent)
            {
                currentShowAnalytic += 1;
            }
        }

        float maxAnalytic = 1;
        if (currentShowAnalytic >= maxAnalytic)
        {
            currentShowAnalytic = 0;
            gameOverController.gameObject.SetActive(false);
        }
        else
        {
            analyticViewer.ChangeContents(currentShowAnalytic);
            currentShowAnalytic += 1;
        }
    }
}
