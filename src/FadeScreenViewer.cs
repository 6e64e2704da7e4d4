/*
 * Tweens the fade overlay Image's colour to a target over a given time using DOTween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FadeScreenViewer : MonoBehaviour
{
    [SerializeField]
    private Image fadeScreen;
    private FadeScreenController fadeScreenController;

    public void InitConstant(FadeScreenController fadeScreenController)
    {
        this.fadeScreenController = fadeScreenController;
    }

    public void Fade(Color color, float time)
    {
        // This is a global DOTween default, so this tween and every tween created afterwards
        // ignore Time.timeScale.
        DOTween.defaultTimeScaleIndependent = true;
        fadeScreen.DOColor(color, time);
    }
}
