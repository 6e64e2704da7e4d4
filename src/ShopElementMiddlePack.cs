/*
 * Shows one middle gem pack. InitConstant stores its index and controller, sets the icon and hooks
 * the buy button; SetAmountReceive and InitPrice fill the texts, and a click reports the stored
 * index to GemShopController.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One middle pack of the gem shop: icon, amount received and price.
/// </summary>
public class ShopElementMiddlePack : MonoBehaviour
{
    [SerializeField] private Image imgAvatar;
    [SerializeField] private Text txtAmount;
    [SerializeField] private Text txtPrice;
    [SerializeField] private Button btnBuy;

    private int index;
    private GemShopController controller;

    public void InitConstant(int index, GemShopController controller, Sprite avatar)
    {
        this.index = index;
        this.controller = controller;
        // The name carries the index: index 0 gives "MiddlePack0".
        name = "MiddlePack" + index;
        imgAvatar.sprite = avatar;
        btnBuy.onClick.AddListener(OnClickBuy);
    }

    public void SetStateActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetAmountReceive(string amount)
    {
        txtAmount.text = amount;
    }

    public void InitPrice(string price)
    {
        txtPrice.text = price;
    }

    /// <summary>
    /// Passes the stored index so the controller can pick the matching middle pack.
    /// </summary>
    private void OnClickBuy()
    {
        controller.OnClickBuyMiddle(index);
    }
}
