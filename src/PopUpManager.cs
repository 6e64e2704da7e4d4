/*
 * Drives one reusable pop-up. Each Show call replaces the stored callbacks, so only the latest
 * request's actions can run. Both buttons are wired once, in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shared pop-up: a question with yes/no buttons, or a message with one button. Either button
/// closes it before its action runs.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    [SerializeField] private Text txtQuestion;
    [SerializeField] private Button btnYes;
    [SerializeField] private Text txtYes;
    [SerializeField] private Button btnNo;
    [SerializeField] private Text txtNo;

    private Action onYes;
    private Action onNo;

    private void Awake()
    {
        // The lambdas read the fields when the button is clicked, not when they are added, so they
        // pick up the callbacks from the latest Show.
        btnYes.onClick.AddListener(() => Close(onYes));
        btnNo.onClick.AddListener(() => Close(onNo));
        // The pop-up starts hidden until a Show call.
        gameObject.SetActive(false);
    }

    public void ShowAskQuestion(string question, Action onYes, Action onNo)
    {
        ShowAskQuestion(question, Localization.Get(KeyLocalizationConfig.pop_up_btn_sure.ToString()),
            Localization.Get(KeyLocalizationConfig.pop_up_btn_no_thanks.ToString()), onYes, onNo);
    }

    public void ShowAskQuestion(string question, string yesLabel, string noLabel, Action onYes, Action onNo)
    {
        Show(question, yesLabel, onYes, onNo);
        btnNo.gameObject.SetActive(true);
        txtNo.text = noLabel;
    }

    public void ShowComfirm(string message)
    {
        Show(message, Localization.Get(KeyLocalizationConfig.pop_up_btn_great.ToString()), null, null);
        // With only the Yes button visible and null callbacks, pressing it just closes the pop-up.
        btnNo.gameObject.SetActive(false);
    }

    private void Show(string text, string yesLabel, Action onYes, Action onNo)
    {
        this.onYes = onYes;
        this.onNo = onNo;
        txtQuestion.text = text;
        txtYes.text = yesLabel;
        gameObject.SetActive(true);
    }

    private void Close(Action action)
    {
        AudioAssistant.Shot("UI_setting_profile");
        gameObject.SetActive(false);
        // The pop-up is hidden before the action runs, so an action can open the pop-up again
        // without being hidden straight after.
        if (action != null) action();
    }
}
