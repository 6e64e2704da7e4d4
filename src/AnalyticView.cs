/*
 * Renders the analytics panel for AnalyticController by typing stat text, showing or marking the
 * boss result, toggling the boss and mascot panels and sliding to the piggy page. Its button
 * forwards clicks to the controller, so InitConstant must run before any click or the controller
 * reference is unset.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticView : MonoBehaviour
{
    [SerializeField]
    private Text txtRep;
    [SerializeField]
    private Text txtDistance;
    [SerializeField]
    private Text txtDamage;
    [SerializeField]
    private Text txtBonus;
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Text txtScoreNeed;

    [SerializeField]
    private GameObject objComplete, objX;

    [SerializeField]
    private GameObject objBossPanel;

    [SerializeField]
    private GameObject objMascotPanel;

    [SerializeField]
    private Text txtMascotTalk;

    [SerializeField]
    private Button btnProcess;

    [SerializeField]
    private RectTransform contentAnalytics;

    private AnalyticController controller;

    public void InitConstant(AnalyticController controller)
    {
        this.controller = controller;

        btnProcess.onClick.AddListener(OnClickProcess);
    }

    public void ShowRep(string repText)
    {
        // DOText reveals the string over 0.5 s, and the controller waits the same time before
        // starting the next field.
        txtRep.DOText(repText, 0.5f);
    }
    public void ShowDistance(string distanceText)
    {
        txtDistance.DOText(distanceText, 0.5f);
    }
    public void ShowDamage(string damageText)
    {
        txtDamage.DOText(damageText, 0.5f);
    }
    public void ShowBonus(string bonusText)
    {
        txtBonus.DOText(bonusText, 0.5f);
    }

    public void ShowDataBoss(Sprite avatar, string score) {
        // A boss not beaten (yet) shows in colour with no marks; SetCompleteLevel adds them.
        imgAvatar.material = null;
        objX.SetActive(false);
        objComplete.SetActive(false);
        imgAvatar.sprite = avatar;
        txtScoreNeed.text = score;
    }

    public void SetCompleteLevel() {
        // The grayscale material plus the X and complete marks show a beaten boss; ShowDataBoss
        // clears all three before the next display.
        imgAvatar.material = DataController.instance.dataResource.matGrayScale;
        objX.SetActive(true);
        objComplete.SetActive(true);
        AudioAssistant.Shot("stage_clear_voice");
    }

    public void SetMascotState(bool isOnMascot)
    {
        objMascotPanel.SetActive(isOnMascot);
    }

    public void SetMascotTalk(string contentTalk) {
        txtMascotTalk.text = contentTalk;
    }

    public void SetPanelBossState(bool isHasBoss) {
        objBossPanel.SetActive(isHasBoss);
    }

    private void OnClickProcess()
    {
        controller.OnClickProcess();
    }    

    public void ChangeContents(int index)
    {
        this.DOKill();
        // Only index 0 does anything; any other index leaves the content where it is.
        if(index == 0)
        {
            controller.piggyEndGameController.InitFirst();

            // The tween starts from the right offset of contentAnalytics and moves a local value
            // to 720 over 0.3 s, writing it into localPosition.x on every update while keeping y.
            float value = contentAnalytics.offsetMax.x;
            DOTween.To(() => {
                return value;
            }, x => value = x, 720, 0.3f).OnUpdate(() => {
                contentAnalytics.localPosition = new Vector2(value, contentAnalytics.localPosition.y);
            }).OnComplete(() => {
                // The piggy controller gets InitFirst before the slide starts and Init only after
                // the slide has finished.
                controller.piggyEndGameController.Init();
            });

            
        }
    }
}
