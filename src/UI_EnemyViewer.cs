/*
 * Shows an enemy's score, name and avatar, and fades the whole panel through its CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_EnemyViewer : MonoBehaviour
{
    private const float TIME_FADE_PANEL = 1;
    [SerializeField] private Text txtScore, txtBossFight, txtName;
    [SerializeField] private Image iAvatar;
    [SerializeField] private GameObject infoEnemy;
    [SerializeField] private CanvasGroup canvasGroup;
    private UI_EnemyController uiEnemyController;
    public void InitConstant(UI_EnemyController uiEnemyController)
    {
        this.uiEnemyController = uiEnemyController;
    }

    public void SetScore(int score)
    {
        txtScore.text = score.ToString();
    }
    public void SetName(string name)
    {
        txtName.text = name;
    }
    public void SetAvatar(Sprite avatar)
    {
        iAvatar.sprite = avatar;
    }
    public void FadePanel(float value)
    {
        // DOFade tweens the CanvasGroup alpha from its current value to the target over
        // TIME_FADE_PANEL seconds, so 0 hides the panel gradually and 1 brings it back; nothing
        // here kills a fade already running.
        canvasGroup.DOFade(value, TIME_FADE_PANEL);
    }
}
