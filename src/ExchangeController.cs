/*
 * Offers a diamond-for-currency trade when the player is short of coins. ShowPopUpExchange stores
 * the requested amount and gift type, shows the popup, and lets InitState pick a pack.
 * OnClickExchange either grants the pack and charges diamonds or asks to open the shop, then hides
 * the popup. InitConstant must run first so the viewer is available.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangeController : MonoBehaviour
{
    private long coinRequest;

    TypeGift typeGift;
    ShopDataMiniPack choosePack;

    protected ExchangeViewer exchangeViewer;

    public void InitConstant()
    {
        exchangeViewer = GetComponent<ExchangeViewer>();
        exchangeViewer.InitConstant(this);
    }

    public void InitState()
    {
        // This is the shortfall. A request of 1200 with 500 coins gives 700.
        long amountRequest = coinRequest - DataController.instance.UserProfile.dataPlayer.coin;

        List<ShopDataMiniPack> listMiniPack = DataController.instance.dataInput.listMiniPacks;

        // The last pack is the fallback when no pack covers the shortfall. An empty list throws
        // here.
        choosePack = listMiniPack[listMiniPack.Count-1];

        // This picks the first OTHER-type pack, in list order, whose amount is strictly greater
        // than the shortfall. With amounts 500, 1000 and 2000 and a shortfall of 700, it picks
        // 1000.
        for (int i = 0; i < listMiniPack.Count; i++)
        {
            if (listMiniPack[i].goodType != GoodType.OTHER) continue;
            if (listMiniPack[i].GetAmount() > amountRequest)
            {
                choosePack = listMiniPack[i];
                break;
            }
        }

        exchangeViewer.SetPrice(choosePack.GetPriceFloat());
        exchangeViewer.SetValue(choosePack.GetAmount());
    }

    public void OnClickExchange()
    {
        // Diamonds equal to the price are enough. The deduction casts the price to int, so 9.5
        // deducts 9.
        if (choosePack.GetPriceFloat() <= DataController.instance.UserProfile.dataPlayer.diamond)
        {
            // The reward is granted before the diamonds are deducted.
            DataController.instance.UserProfile.UpdateReward(typeGift, choosePack.GetAmount());
            DataController.instance.UserProfile.UpdateDiamond(-(int)choosePack.GetPriceFloat());
            // Icons and effects are indexed by the gift type's integer value.
            Sprite iconCurrency = DataController.instance.dataResource.listIconReward[(int)typeGift];
            GameObject fxIconCurrency = DataController.instance.dataResource.listFxIconReward[(int)typeGift];
            exchangeViewer.ShowCurrency(iconCurrency, fxIconCurrency, typeGift);
        }
        else
        {
            DataController.instance.popUpManager.ShowAskQuestion(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_gem.ToString()), EventMainMenuManager.instance.OnGoToShop, null);
        }
        // The popup closes after both outcomes.
        gameObject.SetActive(false);
    }

    public void ShowPopUpExchange(long amountRequip, TypeGift typeGift)
    {
        this.coinRequest = amountRequip;
        this.typeGift = typeGift;
        gameObject.SetActive(true);
        InitState();
    }
}
