using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One language button of the settings' language panel: pressing it changes the game's language,
/// and it shows the selected background while its language is the current one.
/// </summary>
public class LanguageElement : MonoBehaviour
{
    [SerializeField]
    Button btnLanguage;
    [SerializeField]
    Image imgBackground;
    [SerializeField]
    Text txtLanguage;

    Language language;
    SettingController controller;

    public void InitConstant(int index, Language language, SettingController settingController)
    {
        this.language = language;
        controller = settingController;
        name = language.ToString();
        txtLanguage.text = language.ToString();
        btnLanguage.onClick.AddListener(OnClickLanguage);
    }

    public void OnLanguageChange(Language currentLanguage)
    {
        DataResource dataResource = DataController.instance.dataResource;
        imgBackground.sprite = currentLanguage == language ? dataResource.spriteButtonSelected : dataResource.spriteButtonUnSelect;
    }

    private void OnClickLanguage()
    {
        AudioAssistant.Shot("UI_setting_profile");
        controller.ChangeLanguage(language);
    }
}
