/*
 * Shop shortcut button. A click raises the main menu's go-to-shop event, and a tab-change
 * subscription keeps the button disabled while the shop tab is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoToShopButton : MonoBehaviour
{
    [SerializeField] private Button btnGotoShop;
    public void Init()
    {
        this.btnGotoShop.onClick.AddListener(this.OnClickGoToShop);

        // Each call adds another click listener and another subscription, so Init should run once.
        EventMainMenuManager.instance.delegateChangeTabIndex += SetStateButton;
    }

    public void SetStateButton(int index)
    {
        btnGotoShop.interactable = (index != (int)IndexTabMainMenu.SHOP);
    }

    private void OnClickGoToShop()
    {
        EventMainMenuManager.instance.OnGoToShop();
    }
}
