/*
 * Shows one big gem pack and hands its buy click to GemShopController. InitConstant stores the
 * pack's index and controller, fills the banner and texts and hooks the buy button. InitPrice and
 * SetLimitAmount then fill the price and limit labels, and a click calls the controller back with
 * the stored index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One big pack of the gem shop: banner, name, description, price and what is left of its limit.
/// </summary>
public class ShopElementBigPack : MonoBehaviour
{
    [SerializeField] private Image imgBackground;
    [SerializeField] private Text txtTittle;
    [SerializeField] private Text txtDescription;
    [SerializeField] private Text txtPrice;
    [SerializeField] private Button btnBuy;
    [SerializeField] private Text txtLimit;

    private int index;
    private GemShopController controller;

    public void InitConstant(int index, GemShopController controller, Sprite backGround, string tittleName, string description, KeyLocalizationConfig keyTitleName, KeyLocalizationConfig keyDes)
    {
        this.index = index;
        this.controller = controller;
        // The GameObject's name carries the index: index 2 gives "BigPack2".
        name = "BigPack" + index;
        imgBackground.sprite = backGround;
        txtTittle.text = tittleName;
        txtDescription.text = description;
        btnBuy.onClick.AddListener(OnClickBuy);
    }

    public void SetStateActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void InitPrice(string price)
    {
        txtPrice.text = price;
    }

    public void SetLimitAmount(bool isHaveLimit, string amount)
    {
        // The limit text is written even when its label is hidden.
        txtLimit.gameObject.SetActive(isHaveLimit);
        txtLimit.text = amount;
    }

    /// <summary>
    /// Sends back the index given to InitConstant, so the controller knows which big pack was
    /// clicked.
    /// </summary>
    private void OnClickBuy()
    {
        controller.OnClickBuyBigPack(index);
    }
}
