using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay HUD: the car's HP and armour bars, the run's gems and coins, and fxOverHit, the red
/// overlay shown once the car falls below half its HP; the run's score and the next rival it has to pass.
/// </summary>
public class UIScenePlayView : MonoBehaviour
{
    public GameObject fxOverHit;
    public Image imgHpBar;
    public Image imgAmorBar;
    public Text txtGem;
    public Text txtCoin;
    public Text txtScore;
    public Text txtRival;

    public void InitConstant(ScenePlayController scenePlayController)
    {
        fxOverHit.SetActive(false);
        // As the prefab holds them: the bars are filled images with their art.
        imgHpBar.sprite = Resources.Load<Sprite>("hp_bar");
        imgAmorBar.sprite = Resources.Load<Sprite>("amor_bar");
        imgAmorBar.fillAmount = 0f;
        SetUpRival(0);
        scenePlayController.evenGamePlayManager.OnPlayerHPChange += (hpMax, hp) => imgHpBar.fillAmount = hp / hpMax;
        scenePlayController.evenGamePlayManager.OnGemChange += gem => txtGem.text = gem.ToString();
        scenePlayController.evenGamePlayManager.OnCrashChange += coin => txtCoin.text = coin.ToString();
        scenePlayController.evenGamePlayManager.OnPlayerAmorChange += (amorMax, amor) => imgAmorBar.fillAmount = amorMax > 0f ? amor / amorMax : 0f;
    }

    /// <summary>
    /// Shows the score, and the rival with the lowest score above it (none once all are passed).
    /// </summary>
    public void SetUpRival(int score)
    {
        txtScore.text = score.ToString();
        RivalData next = null;
        foreach (RivalData rival in DataController.instance.UserProfile.dataPlayer.listRivalData)
        {
            if (rival.Score > score && (next == null || rival.Score < next.Score))
            {
                next = rival;
            }
        }
        txtRival.text = next == null ? "" : next.Name + " " + next.Score;
    }
}
