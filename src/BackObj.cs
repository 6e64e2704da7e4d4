using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The back button of a pop-up: while allowBack is set, it hides the pop-up and tells
/// delegateOnThisPopUpHide.
/// </summary>
public class BackObj : MonoBehaviour
{
    [SerializeField] private Button btnBack;
    public bool allowBack = true;
    public Action delegateOnThisPopUpHide;

    private void Awake()
    {
        btnBack.onClick.AddListener(OnClickBack);
    }

    private void OnClickBack()
    {
        if (allowBack)
        {
            DoOff();
        }
    }

    public void DoOff()
    {
        AudioAssistant.Shot("UI_setting_profile");
        gameObject.SetActive(false);
        if (delegateOnThisPopUpHide != null) delegateOnThisPopUpHide();
        EventGlobalManager.Instance.OnExtraScreenClose();
    }
}
