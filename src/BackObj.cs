using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The back button of a pop-up: while allowBack is set, it tells delegateOnThisPopUpHide and
/// hides the pop-up (a handler that the pop-up's OnDisable removes still runs).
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
        if (delegateOnThisPopUpHide != null) delegateOnThisPopUpHide();
        gameObject.SetActive(false);
        EventGlobalManager.Instance.OnExtraScreenClose();
    }
}
