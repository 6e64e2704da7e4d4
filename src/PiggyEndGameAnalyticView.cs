/*
 * Shows the piggy bank on the end-of-game screen: the pig skin for the current tier, its gem
 * reward, a cheer or idle loop, a bar whose height tracks the percent saved, and a circle that
 * fills once the bank is full. ShowFirst places the bar at the percent remembered in
 * PiggyController, with no animation on the bar. Show then animates the bar from that height to
 * the current percent, so ShowFirst must run first. Below 100 the bar height is percent × 2.6 (50%
 * gives 130). At 100 or more it goes to 270 and the circle fills.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine.SceneManagement;

public class PiggyEndGameAnalyticView : MonoBehaviour
{
    public SkeletonGraphic skeletonAnimation_Pig;
    public NameSkinPiggy[] skinsPig;
    [SpineAnimation()]
    [Header("Animation")]
    public string cheerAnim;
    [SpineAnimation()]
    public string idleAnim;
    [Header("UI")]
    public RectTransform rectTransValue;
    public Image percentCircle;
    public Text valueReward_Text;

    /// <summary>
    /// Divides the distance the bar has to move to give the tween duration. Show raises it to 500.
    /// </summary>
    float speedUpPercent = 5f;
    public void ShowFirst()
    {
        int pigLevel = DataController.instance.PiggyProfile.CurrentlevelPiggy;
        // The pig level indexes skinsPig, so the array needs an entry for every tier.
        // Initialize(true) rebuilds the skeleton so the new initial skin applies before SetSkin.
        skeletonAnimation_Pig.initialSkinName = skinsPig[pigLevel].skinName;
        skeletonAnimation_Pig.Initialize(true);
        skeletonAnimation_Pig.Skeleton.SetSkin(skinsPig[pigLevel].skinName);
        float oldPercent = Singleton<PiggyController>.Instance.rememberValuPercent;
        valueReward_Text.text = Singleton<PiggyController>.Instance.dataPiggy[pigLevel].gemValue.ToString();

        float percent = DataController.instance.PiggyProfile.CurrentPercentToReward;

        // The animation follows the current percent, while the bar below starts from the
        // remembered percent.
        if(percent >= 100)
        {
            skeletonAnimation_Pig.AnimationState.ClearTrack(0);
            skeletonAnimation_Pig.AnimationState.SetAnimation(0, cheerAnim, true);
        }
        else
        {
            skeletonAnimation_Pig.AnimationState.ClearTrack(0);
            skeletonAnimation_Pig.AnimationState.SetAnimation(0, idleAnim, true);
        }

        if (oldPercent >= 100)
        {
            percentCircle.gameObject.SetActive(true);
            // The fill tween starts from the circle's present fillAmount, so a circle that is
            // already full simply stays at 1.
            float fillValue = percentCircle.fillAmount;

            DOTween.To(()=> fillValue, x=> fillValue = x, 1, 0.5f).OnUpdate(()=> {
                percentCircle.fillAmount = fillValue;
            });

            rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, 270);
        }
        else
        {
            percentCircle.gameObject.SetActive(false);
            percentCircle.fillAmount = 0;
            rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, oldPercent * 2.6f);
        }
    }
    public void Show()
    {
        float percent = DataController.instance.PiggyProfile.CurrentPercentToReward;
        speedUpPercent = 500;

        // When the bank was already full and nothing changed, the bar and circle already show
        // full, so the fill animation is not replayed.
        if(Singleton<PiggyController>.Instance.rememberValuPercent == percent && Singleton<PiggyController>.Instance.rememberValuPercent >=100)
        {
            return;
        }
        if (percent >= 100)
        {
            float value = rectTransValue.sizeDelta.y;
            
            // Duration is distance / speed: from 130 to 270 at speed 500 takes 0.28 s.
            DOTween.To(()=> value, x=> value = x, 270, Mathf.Abs(270-value) / speedUpPercent).OnUpdate(()=> {
                rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, value);
            }).OnComplete(()=> {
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

            // A percent of 80 targets a height of 208. Moving down from a taller bar works the
            // same way.
            DOTween.To(() => value, x => value = x, percent * 2.6f, Mathf.Abs(percent * 2.6f - value)/speedUpPercent).OnUpdate(() => {
                rectTransValue.sizeDelta = new Vector2(rectTransValue.sizeDelta.x, value);
            });
        }
    }
}
