/*
 * Renders the boss HUD by tweening the HP bar fill and panel alpha over one second each with
 * DOTween, and swapping the avatar sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_BossViewer : MonoBehaviour
{
    private const float TIME_FILL_HP_BAR = 1f;

    private const float TIME_FADE_PANEL = 1f;

    [SerializeField]
    private Image iHP;
    
    [SerializeField]
    private Image imageAvatar;

    [SerializeField]
    private CanvasGroup canvasGroup;

    private UI_EnemyController uiEnemyController;

    public void InitConstant(UI_EnemyController uiEnemyController)
    {
        this.uiEnemyController = uiEnemyController;
    }

    public void SetHpBar(float hpMax, float hpCurrent)
    {
        // Fill ratio, e.g. 30 of 120 HP gives 0.25; negatives clamp to 0, but values above 1 are
        // not capped.
        float percentHp = hpCurrent / hpMax;
        if(percentHp < 0f)
        {
            percentHp = 0f;
        }
        // Global DOTween default, so this and later tweens run on unscaled time.
        DOTween.defaultTimeScaleIndependent = true;
        ShortcutExtensions46.DOFillAmount(iHP, percentHp, TIME_FILL_HP_BAR);
    }

    public void FadePanel(float value)
    {
        ShortcutExtensions46.DOFade(canvasGroup, value, TIME_FADE_PANEL);
    }

    public void SetAvatar(Sprite avatar)
    {
        imageAvatar.sprite = avatar;
    }
}
