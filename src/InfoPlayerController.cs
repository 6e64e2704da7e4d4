using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's card: level and the stage (boss level) reached.
/// </summary>
public class InfoPlayerController : MonoBehaviour
{
    [SerializeField] private Text txtLevel;
    [SerializeField] private Text txtStage;

    public void InitState(DataPlayer dataPlayer)
    {
        txtLevel.text = Localization.Get(KeyLocalizationConfig.commond_level.ToString()) + " " + dataPlayer.level;
        txtStage.text = Localization.Get(KeyLocalizationConfig.level_boss_new_stage.ToString()) + " " + (dataPlayer.levelBoss + 1);
    }
}
