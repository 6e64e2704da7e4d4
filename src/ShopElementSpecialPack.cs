/*
 * Shows one special gem pack and passes its buy click to GemShopController. InitConstant sets the
 * banner, reward icon, texts and one-time-offer badge, hides the sale percent and hooks the buy
 * button. SetAmountReceive and InitPrice fill the amounts and price, while SetActiveStateSale and
 * SetDeactiveStateSale show or hide the sale percent as an offer starts or ends; a click reports
 * the stored index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One special pack of the gem shop: banner, reward icon and amount with its coin bonus, price, and
/// the sale badge while a timed offer runs on it.
/// </summary>
public class ShopElementSpecialPack : MonoBehaviour
{
    [SerializeField] private Image imgBackground;
    [SerializeField] private Image imgReward;
    [SerializeField] private Text txtTittle;
    [SerializeField] private Text txtDescription;
    [SerializeField] private Text txtAmount;
    [SerializeField] private Text txtAmountCoinBonus;
    [SerializeField] private GameObject objOneTimeOffer;
    [SerializeField] private Text txtPercentSale;
    [SerializeField] private Text txtPrice;
    [SerializeField] private Button btnBuy;

    private int index;
    private GemShopController controller;

    public void InitConstant(int index, GemShopController controller, Sprite backGround, Sprite sprReward, string tittleName, string description, KeyLocalizationConfig keyTitleName, KeyLocalizationConfig keyDes, bool isOneTimeOffer)
    {
        this.index = index;
        this.controller = controller;
        name = "SpecialPack" + index;
        imgBackground.sprite = backGround;
        imgReward.sprite = sprReward;
        txtTittle.text = tittleName;
        txtDescription.text = description;
        // The one-time-offer badge depends only on the pack data passed in here; the sale percent
        // always starts hidden.
        objOneTimeOffer.SetActive(isOneTimeOffer);
        txtPercentSale.gameObject.SetActive(false);
        btnBuy.onClick.AddListener(OnClickBuy);
    }

    public void SetStateActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetAmountReceive(string amount, bool isHaveBonus, string amountCoinBonus)
    {
        txtAmount.text = amount;
        // The bonus label's visibility follows isHaveBonus, but its text is written either way.
        txtAmountCoinBonus.gameObject.SetActive(isHaveBonus);
        txtAmountCoinBonus.text = amountCoinBonus;
    }

    public void InitPrice(string price)
    {
        txtPrice.text = price;
    }

    /// <summary>
    /// Only the percent label changes here; the price shown stays whatever InitPrice last set.
    /// </summary>
    public void SetActiveStateSale(string percentSale)
    {
        txtPercentSale.gameObject.SetActive(true);
        txtPercentSale.text = percentSale;
    }

    /// <summary>
    /// Hides the percent label without touching the price text.
    /// </summary>
    public void SetDeactiveStateSale()
    {
        txtPercentSale.gameObject.SetActive(false);
    }

    private void OnClickBuy()
    {
        controller.OnClickBuySpecial(index);
    }
}
