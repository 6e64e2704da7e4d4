/*
 * Builds and updates the gem shop's pack cards. InitConstant clones one freeze pack plus the
 * requested number of big, mini, special and middle pack cards under their parent transforms, and
 * keeps each type in its own list. After that the controller reaches every card by its index in
 * those lists to set content, price, amounts, sale badges and availability. InitConstant must
 * therefore run before any index-based call, and each index must stay below the count given for
 * that type. UpdateLayout forces the content fitter to resize, and ShowCurrency launches a
 * currency effect toward the reward target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GemShopView : MonoBehaviour
{
    /// <summary>
    /// Templates only: InitConstant clones them with Instantiate and never shows them directly.
    /// </summary>
    [SerializeField] private ShopElementBigPack shopBigPackElement;
    [SerializeField] private ShopElementMiniPack shopSmallPackElement;
    [SerializeField] private ShopElementSpecialPack shopSpeacialPackElement;
    [SerializeField] private ShopElementMiddlePack shopMiddlePackElement;

    /// <summary>
    /// Cloned once in InitConstant; the clone lives under the special-pack parent, next to the
    /// special cards.
    /// </summary>
    [SerializeField] private FreezerPackController prefabFreezePackController;
    private FreezerPackController freezePackController;

    [SerializeField] private Transform transParentBigPack;
    [SerializeField] private Transform transParentSmallPack;
    [SerializeField] private Transform transParentSpecialPack;
    [SerializeField] private Transform transParentMiddlePack;

    /// <summary>
    /// I_UpdateLayout turns this off and back on to force a resize.
    /// </summary>
    [SerializeField] private ContentSizeFitter layoutFiler;

    [SerializeField] private Transform contentShowReward;

    [SerializeField] private ContentScaler contentScaler;

    private List<ShopElementBigPack> listBigPackElement = new List<ShopElementBigPack>();
    private List<ShopElementMiniPack> listMiniPackElement = new List<ShopElementMiniPack>();
    private List<ShopElementSpecialPack> listSpecialPackElement = new List<ShopElementSpecialPack>();
    private List<ShopElementMiddlePack> listMiddlePackElement = new List<ShopElementMiddlePack>();

    /// <summary>
    /// Holds the pending layout refresh, so a newer request can stop the older one.
    /// </summary>
    private Coroutine coUpdateLayout;
    private GemShopController controller;

    /// <summary>
    /// A count of zero leaves that list empty. Calling this again appends more cards and a second
    /// freeze pack rather than replacing the existing ones.
    /// </summary>
    public void InitConstant(GemShopController controller,int numberBigPack , int numberMiniPack ,  int numberSpecialPack , int numberMiddlePack)
    {
        this.controller = controller;

        this.contentScaler.Init();

        // The freeze pack is parented before the special cards, so the cards created below sit
        // after it among the parent's children.
        freezePackController = Instantiate<FreezerPackController>(prefabFreezePackController);
        freezePackController.InitConstant(controller);
        // Passing false keeps the prefab's local position and scale inside the layout instead of
        // keeping its world position.
        freezePackController.transform.SetParent(transParentSpecialPack , false);

        for (int i = 0; i < numberBigPack; i++)
        {
            ShopElementBigPack newBigPackEle = Instantiate<ShopElementBigPack>(shopBigPackElement); 
            newBigPackEle.transform.SetParent(transParentBigPack , false);
            listBigPackElement.Add(newBigPackEle);
        }

        for (int i = 0; i < numberMiniPack; i++)
        {
            ShopElementMiniPack newMiniPackEle = Instantiate<ShopElementMiniPack>(shopSmallPackElement); 
            newMiniPackEle.transform.SetParent(transParentSmallPack , false);   
            listMiniPackElement.Add(newMiniPackEle);
        }

        for (int i = 0; i < numberSpecialPack; i++)
        {
            ShopElementSpecialPack newSpecialPackEle = Instantiate<ShopElementSpecialPack>(shopSpeacialPackElement); 
            newSpecialPackEle.transform.SetParent(transParentSpecialPack , false);   
            listSpecialPackElement.Add(newSpecialPackEle);
        }

        for(int i=0; i<numberMiddlePack; i++)
        {
            ShopElementMiddlePack newMiddlePackEle= Instantiate<ShopElementMiddlePack>(shopMiddlePackElement);
            newMiddlePackEle.transform.SetParent(transParentMiddlePack, false);
            listMiddlePackElement.Add(newMiddlePackEle);
        }

    }

    /// <summary>
    /// Like every index-based call below, this throws if index is not below the count passed to
    /// InitConstant for this pack type.
    /// </summary>
    public void InitConstantBigPack(int index , GemShopController controller , Sprite backGround , string tittleName ,string Description ,KeyLocalizationConfig keyTitleName , KeyLocalizationConfig keyDes)
    {
        listBigPackElement[index].InitConstant(index , controller , backGround , tittleName , Description , keyTitleName , keyDes);
    }

    public void InitConstantMiniPack(int index , GemShopController controller , Sprite avatar)
    {
        listMiniPackElement[index].InitConstant(index , controller , avatar);
    }

    public void InitConstantSpecialPack(int index , GemShopController controller , Sprite backGround , Sprite sprReward, string tittleName ,string Description ,KeyLocalizationConfig keyTitleName , KeyLocalizationConfig keyDes , bool isOneTimeOffer)
    {
        listSpecialPackElement[index].InitConstant(index , controller , backGround , sprReward , tittleName , Description , keyTitleName , keyDes, isOneTimeOffer);
    }

    public void InitConstantMiddlePack(int index , GemShopController controller , Sprite avatar)
    {
        listMiddlePackElement[index].InitConstant(index , controller , avatar);
    }

    /// <summary>
    /// Re-initializes the freeze pack created in InitConstant; it does not create a new one.
    /// </summary>
    public void InitConstantFreezePack(GemShopController controller)
    {
        freezePackController.InitConstant(controller);
    }

    public void SetActiveSalePack(int index , string percentSale)
    {
        listSpecialPackElement[index].SetActiveStateSale(percentSale);
    }

    public void SetDeactiveSalePack(int index)
    {
        listSpecialPackElement[index].SetDeactiveStateSale();
    }

    public void SetAmountReceivedMini(int index  , int amount)
    {
        string amoutString = Utils.RoundBigNumber(amount);
        listMiniPackElement[index].SetAmountReceive(amoutString);
    }

    public void SetAmountReceivedMiddle(int index,int amount)
    {
        string amoutString = Utils.RoundBigNumber(amount);
        listMiddlePackElement[index].SetAmountReceive(amoutString);
    }

    public void SetAmountReceivedSpecial(int index , int amount , bool isHaveBonus, int amountCoinBonus)
    {
        // An amount of -1 shows the infinity sign instead of a number. The bonus is formatted even
        // when isHaveBonus is false, and the card decides whether to show it.
        string amoutString = amount != -1 ? Utils.RoundBigNumber(amount): "∞";
        listSpecialPackElement[index].SetAmountReceive(amoutString, isHaveBonus, Utils.RoundBigNumber(amountCoinBonus));
    }

    public void SetStateBigAvailable(int index , bool isAllow)
    {
        listBigPackElement[index].SetStateActive(isAllow);
    }
    public void SetStateMiniAvailable(int index, bool isAllow)
    {
        listMiniPackElement[index].SetStateActive(isAllow);
    }

    public void SetStateMiddleAvailable(int index , bool isAllow)
    {
        listMiddlePackElement[index].SetStateActive(isAllow);
    }

    public void SetStateSpecialAvailable(int index ,  bool isAllow)
    {
        listSpecialPackElement[index].SetStateActive(isAllow);
    }

    public void UpdateLayout()
    {
        // Stopping the older coroutine first leaves at most one pending re-enable when calls come
        // in quickly.
        if(coUpdateLayout != null)
        {
            StopCoroutine(coUpdateLayout);
        }
        coUpdateLayout = StartCoroutine(I_UpdateLayout());
    }

    private IEnumerator I_UpdateLayout()
    {
        // Re-enabling the fitter after 0.1 s makes it measure the content again once the new
        // children have been placed.
        layoutFiler.enabled = false;
        yield return Yielders.Get(0.1f);
        layoutFiler.enabled = true;
    }

    public void SetBigLimitedAmount(int index  , bool isHaveLimit , string amount)
    {
        listBigPackElement[index].SetLimitAmount(isHaveLimit , amount);
    }

    public void ShowCurrency(Sprite Spr, GameObject fxObj, TypeGift typeGift)
    {
        // The currency travels from the reward content's position to the transform that
        // EventGlobalManager returns for this gift type.
        DataController.instance.SpawnCurrency(Spr, fxObj,contentShowReward.position , EventGlobalManager.Instance.OnGetRewardTransform(typeGift).position , 3);
    }

    public void InitStateFreezePack()
    {
        freezePackController.InitState();
    }
    public void InitPriceFreezePack(string price)
    {
        freezePackController.InitPrice(price);
    }

    public void InitPriceBig(int index ,string price)
    {
        // The passed price is discarded, so big packs always show a fixed label.
        price = "看视频";
        listBigPackElement[index].InitPrice(price);
    }
    public void InitPriceMini(int index , string price)
    {
        // Only mini packs 0 to 5 get the fixed label. From index 6 up, the given price is shown as
        // passed.
        if(index < 6)
        {
            price = "看视频";
        }

        listMiniPackElement[index].InitPrice(price);
    }

    public void InitPriceMiddle(int index,string price)
    {
        // The passed price is discarded, as it is for big packs.
        price = "看视频";
        listMiddlePackElement[index].InitPrice(price);
    }

    public void InitPriceSpecial(int index , string price)
    {
        // The passed price is discarded, as it is for big packs.
        price = "看视频";
        listSpecialPackElement[index].InitPrice(price);
    }


}
