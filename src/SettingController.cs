/*
 * Handles the settings screen's actions. SettingView forwards button and slider events here, and
 * this class changes the audio, sensitivity and language state and then pushes the results back to
 * the view.
 */
using UnityEngine;

public class SettingController : AbsExtraScreenController
{
    SettingView settingView;
    bool isOpenPanelLanguage;
    public override void InitConstant()
    {
        settingView = GetComponent<SettingView>();
        settingView.InitConstant(this);
        base.InitConstant();

        // Stored sensitivity is the slider value plus one, and the view subtracts one, e.g. a
        // stored 1.5 shows as 0.5.
        settingView.SetStateControllSensi(dataController.UserProfile.dataPlayer.sensitivity);
        settingView.SetStateMusic(!dataController.audioAssitant.mute);
        settingView.SetStateSound(!dataController.audioAssitant.quiet_mode);
        settingView.SetVersionGame(Application.version);

        isOpenPanelLanguage = false;
    }

    public void OnMusicChange()
    {
        // After the toggle the icon follows the assistant's flag, so it shows music on when mute
        // is false.
        dataController.audioAssitant.MuteButton();
        bool stateMusic = !dataController.audioAssitant.mute;
        settingView.SetStateMusic(stateMusic);
    }

    public void OnSoundChange()
    {
        dataController.audioAssitant.QuietButton();
        bool stateSound = !dataController.audioAssitant.quiet_mode;
        settingView.SetStateSound(stateSound);
    }

    public void OnSensiChange(float value)
    {
        float tempValue = value + 1;

        dataController.UserProfile.UpdateSensitivity(tempValue);
    }

    public void OnClickPage()
    {
        AudioAssistant.Shot("UI_setting_profile");
    }
    public void OnClickShare()
    {
        AudioAssistant.Shot("UI_setting_profile");
    }

    public void OnPanelLanguageChange()
    {
        AudioAssistant.Shot("UI_setting_profile");
        isOpenPanelLanguage = !isOpenPanelLanguage;
        settingView.SetStateLanguage(isOpenPanelLanguage);
    }

    /// <summary>
    /// The enum's name becomes the localization language. Every LocalizeBehaviour found is then
    /// refreshed, and the version text is set afterwards so that it is the last value written to
    /// that label.
    /// </summary>
    public void ChangeLanguage(Language language)
    {
        Localization.language = language.ToString();
        settingView.OnLanguageChange(language);

        LocalizeBehaviour[] behaviours = FindObjectsOfType<LocalizeBehaviour>();
        for (int i = 0; i < behaviours.Length; ++i)
            behaviours[i].OnLocalize();

        settingView.SetVersionGame(Application.version);

    }
}
