/*
 * Shop card for a pack: the buy button forwards to GemShopController.OnClickBuyFreezePack, and the
 * price text shows a localized loading label until InitPrice writes a fixed label. InitState hides
 * the card once the player data's isBoughtTimeVoyagerPack flag is set.
 */
using System;
using Torrivio.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class FreezerPackController : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Text txtPriceTMP;
    [SerializeField]
    private Button btnBuy;
    [SerializeField]
    private Text txtTittlePack;
    [SerializeField]
    private Text txtAmount;
    [SerializeField]
    private Text txtDescription;
    [SerializeField]
    private GameObject objTimeCount;
    [SerializeField]
    private Text txtCoolDown;
    [SerializeField]
    private Image imgReward;
    [SerializeField]
    private GameObject objOneTimeOffer;
    [SerializeField]
    private GameObject objCoinReward;
    [SerializeField]
    private Text txtAmountCoinReward;

    private GemShopController controller;
    public void InitConstant(GemShopController controller)
    {
        this.controller = controller;
        btnBuy.onClick.AddListener(OnClickBuy);
        txtPriceTMP.text = Localization.Get(KeyLocalizationConfig.loading_lb_loading.ToString());
    }

    private void SetCountDown(TimeSpan timeSpan)
    {
        // TotalHours is truncated rather than wrapped at 24, so 1 day 2 h 3 min 4 s shows as
        // 26:03:04.
        string timeDisplay =
            string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        txtCoolDown.text = timeDisplay;
    }

    public void InitState()
    {
        if (DataController.instance.UserProfile.dataPlayer.isBoughtTimeVoyagerPack)
        {
            // Checks activeSelf so SetActive is only called when the card is still shown.
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            return;
        }
        

    }

    public void InitPrice(string Price)
    {
        Debug.Log($"指定固定商品价格----------------");
        txtPriceTMP.text = "看视频";
    }
    
    private void OnClickBuy()
    {
        controller.OnClickBuyFreezePack();
    }
}
