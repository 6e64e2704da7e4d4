/*
 * Drives one upgrade row in the garage screen. InitConstant must run first: it stores the row
 * index and controller and wires the button, so a click calls UpgradeElement with that index.
 * InitState switches between showing the price and showing the maxed label. InitStateEnough shows
 * or hides the notify mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageUpgradeElement : MonoBehaviour
{
    [SerializeField]
    private Text txtStatus;
    [SerializeField]
    private TMPro.TextMeshProUGUI txtPrice;
    [SerializeField]
    private CanvasGroup canvasNotify;

    public Button btnUpgrade;
    private int index;

    private GarageController controller;

    public Text maxedText;

    /// <summary>
    /// Each call adds another click listener, so calling it twice would send two upgrade requests
    /// per click.
    /// </summary>
    public void InitConstant(int index, GarageController controller)
    {
        this.controller = controller;
        this.index = index;
        btnUpgrade.onClick.AddListener(OnClickUpgradeButton);
    }

    public void InitState(bool isAvailable, string price, string status)
    {
        btnUpgrade.interactable = isAvailable;
        txtStatus.text = status;
        // When the row is unavailable, the price is hidden and the fixed label is shown instead,
        // so the price argument is ignored.
        if (isAvailable == false)
        {
            maxedText.gameObject.SetActive(true);
            txtPrice.gameObject.SetActive(false);
            maxedText.text = "满级了";

        }
        else
        {
            maxedText.gameObject.SetActive(false);
            txtPrice.gameObject.SetActive(true);
            txtPrice.text = price;
        }
    }

    public void InitStateEnough(bool isAllowNotify)
    {
        // Only the alpha changes, so the notify mark is hidden but stays in place.
        canvasNotify.alpha = isAllowNotify ? 1 : 0;
    }

    private void OnClickUpgradeButton()
    {
        controller.UpgradeElement(index);
    }
}
