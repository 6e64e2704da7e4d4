/*
 * Drives a small piggy icon that uses the same bar-and-circle display as the end-game view. It is
 * reachable through a static instance, so PiggyProfile's percent setter pushes every change to it.
 * Start shows the content only in the PiggyCollectPercent state and snaps the bar to the stored
 * percent. Later calls animate at speed 200, so a full 0→260 rise takes 1.3 s. At 100% or more the
 * bar goes to 270, and after that the circle fills from 0 to 1 over 0.5 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PiggyIconValue : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. It is null whenever no icon exists, so callers check
    /// before use.
    /// </summary>
    public static PiggyIconValue instance;
    [Header("UI")]
    public GameObject content;
    public RectTransform rectTransValue;
    public Image percentCircle;
    float speedUpPercent = 5;
    void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        StatePiggy state = Singleton<PiggyController>.Instance.GetStatePiggy();
        if(state == StatePiggy.PiggyCollectPercent)
        {
            ActiveContent(true);
        }
        else
        {
            ActiveContent(false);
        }
        OnPercentToRewardChange(DataController.instance.PiggyProfile.CurrentPercentToReward, true);
    }
    void OnDestroy()
    {
        instance = null;
    }

    public void ActiveContent(bool isActive)
    {
        content.SetActive(isActive);
    }
    public void OnPercentToRewardChange(float percent, bool isStart = false)
    {
        // Every call resets the speed to 200, whatever it was before.
        speedUpPercent = 200;
        // The first call jumps straight to the target height so the icon does not animate up when
        // the scene opens.
        if (isStart)
        {
            if (percent >= 100)
            {
                percentCircle.gameObject.SetActive(true);
                float fillValue = percentCircle.fillAmount;

                DOTween.To(() => fillValue, x => fillValue = x, 1, 0.5f).OnUpdate(() => {
                    percentCircle.fillAmount = fillValue;
                });

                // At start a full bank shows the bar at 270 at once. Only the circle tween runs.
                rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, 270);
            }
            else
            {
                percentCircle.gameObject.SetActive(false);
                percentCircle.fillAmount = 0;
                rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, percent * 2.6f);
            }
        }
        else
        {
            // When the bank becomes full, the bar first rises to 270 and the circle fills from
            // zero only after that.
            if (percent >= 100)
            {
                float value = rectTransValue.sizeDelta.y;

                DOTween.To(() => value, x => value = x, 270, Mathf.Abs(270 - value) / speedUpPercent).OnUpdate(() => {
                    rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, value);
                }).OnComplete(() => {
                    percentCircle.fillAmount = 0;
                    percentCircle.gameObject.SetActive(true);
                    float fillValue = 0;
                    DOTween.To(() => fillValue, x => fillValue = x, 1, 0.5f).OnUpdate(() => {
                        percentCircle.fillAmount = fillValue;
                    });
                });
            }
            else
            {
                percentCircle.gameObject.SetActive(false);
                float value = rectTransValue.sizeDelta.y;

                // Duration is distance / 200: moving from 130 to 208 (percent 80) takes 0.39 s.
                DOTween.To(() => value, x => value = x, percent * 2.6f, Mathf.Abs(percent * 2.6f - value) / speedUpPercent).OnUpdate(() => {
                    rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, value);
                });
            }
        }
    }
}
