/*
 * UI view for one exchange offer: it shows a reward amount or text and a price, forwards its buy
 * button to ExchangeController, and can animate currency flying from the reward area to the target
 * transform EventGlobalManager returns for a gift type.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ExchangeViewer : MonoBehaviour
{
    [SerializeField]
    private RewardAds.RewardElement rewardElement;
    [SerializeField]
    private Text txtPrice;
    [SerializeField]
    private Button btnBuy;
    [SerializeField]
    private Transform contentShowReward;
    private ExchangeController controller;

    public void InitConstant(ExchangeController controller)
    {
        this.controller = controller;
        // AddListener adds another listener on every call, so calling InitConstant twice makes one
        // click run OnClickExchange twice.
        btnBuy.onClick.AddListener(OnClickExchange);
    }

    public void SetValue(int value)
    {
        rewardElement.SetAmount(value);
    }

    public void SetValue(string value)
    {
        rewardElement.SetValueString(value);
    }

    public void SetPrice(float value)
    {
        txtPrice.text = value.ToString() ;
    }

    public void OnClickExchange()
    {
        controller.OnClickExchange();
    }

    public void ShowCurrency(Sprite Spr, GameObject fxObj, TypeGift typeGift)
    {
        DataController.instance.SpawnCurrency(Spr , fxObj , contentShowReward.position,  EventGlobalManager.Instance.OnGetRewardTransform(typeGift).position,3);        
    }
}
