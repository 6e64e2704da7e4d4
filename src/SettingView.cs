/*
 * The settings screen's view. It wires its buttons and sensitivity slider to a SettingController,
 * builds one LanguageElement per entry in listLanguages, and exposes setters the controller calls
 * to show the music, sound, sensitivity, language-panel and version state. InitConstant must run
 * before OnLanguageChange, since that method indexes the element list it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Sirenix.OdinInspector;

public class SettingView : SerializedMonoBehaviour
{
    [SerializeField]
    Button btnMusic;
    [SerializeField]
    GameObject objMusic;
    [SerializeField]
    Button btnSound;
    [SerializeField]
    Button btnPage;
    [SerializeField]
    Button btnShare;
    [SerializeField]
	Button btnLanguage;
    [SerializeField]
	Button btnLanguageOk;
    [SerializeField]
	GameObject pnLanguages;
    [SerializeField]
    GameObject objSound;
    [SerializeField]
    Text txtVersion;
    [SerializeField]
    ContentScaler contentScaler;
    [SerializeField]
    Slider controlSensitivity;

    [Header("Language")]
	[SerializeField]
	LanguageElement languageElement;
	[SerializeField]
	Transform transElementParent;
	[SerializeField]
	List<Language> listLanguages = new List<Language> { Language.English, Language.Vietnamese };
	
	List<LanguageElement> listLanguageElements = new List<LanguageElement>();

    SettingController controller;

    public void InitConstant(SettingController settingController)
    {
        controller = settingController;
        contentScaler.Init();
        btnMusic.onClick.AddListener(OnMusicChange);
        btnSound.onClick.AddListener(OnSoundChange);
		btnLanguage.onClick.AddListener(OnPanelLanguageChange);
		btnLanguageOk.onClick.AddListener(OnPanelLanguageChange);
        // Each call adds these listeners again. The slider listener is already attached when the
        // controller first sets the slider value.
        controlSensitivity.onValueChanged.AddListener(OnSensitivityChange);
		InitLanguageElement();
    }

	public void InitLanguageElement()
	{
		for(int i = 0; i < listLanguages.Count; ++i)
		{
			LanguageElement element = Instantiate<LanguageElement>(languageElement);
			element.InitConstant(i, listLanguages[i], controller);
            // Parented without keeping world position, so the prefab's local layout holds under
            // the parent.
            element.transform.SetParent(transElementParent, false);
			listLanguageElements.Add (element);
		}
		// The current language string is parsed back to the enum so that the matching element is
		// marked at start.
		OnLanguageChange(ParseHelper.ParseEnum<Language>(Localization.language));
	}
    
    public void InitState()
    {

    }

    public void SetStateMusic(bool isOn)
    {
        objMusic.SetActive(isOn);
    }

    public void SetStateSound(bool isOn)
    {
        objSound.SetActive(isOn);
    }

    public void SetStateControllSensi(float value)
    {
        // The inverse of the controller's +1, clamped at 0, e.g. 1.4 shows 0.4 and 0.6 shows 0.
        // When this changes the slider value, it can fire OnSensitivityChange, which stores value
        // + 1 again.
        float tempValue = value - 1;
        if (tempValue < 0)
        {
            tempValue = 0;
        }
        controlSensitivity.value = tempValue;
    }
    private void OnMusicChange()
    {
        controller.OnMusicChange();
    }

    private void OnSoundChange()
    {
        controller.OnSoundChange();
    }

    void OnSensitivityChange(float value)
    {
        controller.OnSensiChange(value);
    }

    private void OnClickPage()
    {
        controller.OnClickPage();
    }

    private void OnClickShare()
    {
        controller.OnClickShare();
    }

	private void OnPanelLanguageChange()
	{
		controller.OnPanelLanguageChange();
	}

    public void SetStateLanguage(bool isOn)
    {
        pnLanguages.SetActive(isOn);
    }

	public void OnLanguageChange(Language language)
	{
		for (int i = 0; i < listLanguages.Count; ++i)
		{
			listLanguageElements[i].OnLanguageChange(language);
		}
	}
    
    public void SetVersionGame(string version)
    {
        txtVersion.text = version;
    }
}
