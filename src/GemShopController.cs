/*
 * Runs a main-menu shop over four pack catalogues (big, mini, middle, special) taken from
 * dataController.dataInput, and pushes icons, names, prices, amounts and availability into the
 * GemShopView row by list index. InitConstant runs first: it caches the lists, builds each row,
 * and subscribes to the purchase, sale and store-initialisation events that OnDestroy later
 * removes. InitState then refreshes the parts that change: availability, amounts, diamond prices
 * and the sale price of a special pack. Packs priced in diamonds are bought on the spot by
 * checking the balance, deducting, granting the reward and refreshing the rows. Real-money packs
 * go to inAppController.BuyProductID, and their completion comes back through OnBoughtItemConsume
 * or OnBoughtItemNonConsume. The pair currentSalePack/currentIndexSale, set by the sale event,
 * switches a special pack to its sale price and sale store product.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row i of each kind in shopView stands for element i of the matching list, so every call below
/// passes a list index and the lists must keep their order after InitConstant.
/// </summary>
public class GemShopController : AbsMainMenuController
{
    /// <summary>
    /// Taken from the same GameObject in InitConstant; every display update goes through it.
    /// </summary>
    private GemShopView shopView;

    /// <summary>
    /// Each of the four pack lists is assigned from dataController.dataInput, so it refers to the
    /// same list object rather than to a copy.
    /// </summary>
    private List<ShopDataBigPack> listBigPacks;

    private List<ShopDataMiniPack> listMiniPacks;

    private List<ShopDataSpecialPack> listSpecialPacks;

    private List<ShopDataMiddlePack> listMiddlePacks;

    /// <summary>
    /// Index into specialPackInfor of the pack on sale; it is read only when a special pack's
    /// idPack equals currentSalePack.
    /// </summary>
    private int currentIndexSale;

    /// <summary>
    /// Holds -1 when no sale is active, and otherwise the idPack (cast to int) of the special pack
    /// on sale, as set by SetActiveSale.
    /// </summary>
    private int currentSalePack = -1;

    /// <summary>
    /// Set only when InitConstant had to wait for store initialisation, so OnDestroy removes the
    /// OnInitDone handler only in that case.
    /// </summary>
    private bool isRegistEventInitInApp;

    /// <summary>
    /// Cached player data; its diamond balance and stats are read for purchases and analytics.
    /// </summary>
    private DataPlayer dataPlayer;

    /// <summary>
    /// One-time setup: it binds the view, caches the lists, builds the static rows and subscribes
    /// to events. InitState is what fills in the values that change.
    /// </summary>
    public override void InitConstant()
    {
        this.shopView = base.GetComponent<GemShopView>();
        base.InitConstant();
        this.dataPlayer = this.dataController.UserProfile.dataPlayer;
        this.listBigPacks = this.dataController.dataInput.listBigPacks;
        this.listMiniPacks = this.dataController.dataInput.listMiniPacks;
        this.listSpecialPacks = this.dataController.dataInput.listSpecialPacks;
        this.listMiddlePacks = this.dataController.dataInput.listMiddlePacks;
        // The view gets all four counts before any InitConstantXxxPack call, because those calls
        // address rows by index.
        this.shopView.InitConstant(this, this.listBigPacks.Count, this.listMiniPacks.Count, this.listSpecialPacks.Count, this.listMiddlePacks.Count);
        this.InitConstantFreezePack();
        this.InitConstantBigPack();
        this.InitConstantMiniPack();
        this.InitConstantMiddlePack();
        this.InitConstantSpecialPack();
        // Sale start, sale end and both purchase callbacks are wired here, and OnDestroy removes
        // each of them.
        EventMainMenuManager.instance.delegateSetSalePack += this.SetActiveSale;
        this.dataController.inAppController.OnBoughtItemConsume += this.OnBoughtItemConsume;
        this.dataController.inAppController.OnBoughtItemNonConsume += this.OnBoughtItemNonConsume;
        EventMainMenuManager.instance.delegateOnSpecialOfferCountDone += this.SetDeactiveSale;
        // Real-money prices come from inAppController.CheckPrice, so they are filled in right away
        // only when the store is already initialised. Otherwise SetPriceRealMoney is deferred
        // until OnInitDone fires.
        if (!this.dataController.inAppController.IsInitialized())
        {
            this.dataController.inAppController.OnInitDone += this.SetPriceRealMoney;
            this.isRegistEventInitInApp = true;
        }
        else
        {
            this.SetPriceRealMoney();
        }
    }

    /// <summary>
    /// Removes every handler added in InitConstant so that the event sources no longer call into
    /// this destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        this.dataController.inAppController.OnBoughtItemConsume -= this.OnBoughtItemConsume;
        this.dataController.inAppController.OnBoughtItemNonConsume -= this.OnBoughtItemNonConsume;
        EventMainMenuManager.instance.delegateOnSpecialOfferCountDone -= this.SetDeactiveSale;
        EventMainMenuManager.instance.delegateSetSalePack -= this.SetActiveSale;
        // When the store was already initialised at setup, OnInitDone was never subscribed and
        // there is nothing to remove.
        if (!this.isRegistEventInitInApp)
            return;
        this.dataController.inAppController.OnInitDone -= this.SetPriceRealMoney;
    }

    /// <summary>
    /// Builds each big row from its avatar sprite, display name and description, plus the
    /// localisation keys that the view receives alongside them. avatarBig indexes
    /// listBigGemPackAvatar, so a value outside that list throws.
    /// </summary>
    private void InitConstantBigPack()
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            Sprite gemAvatar = this.dataController.dataResource.listBigGemPackAvatar[listBigPack.avatarBig];
            string showPackName = listBigPack.PackName;
            string showDescription = listBigPack.Description;
            this.shopView.InitConstantBigPack(index, this, gemAvatar, showPackName, showDescription, listBigPack.keyLocalizationPackName, listBigPack.keyLocalizationDes);
        }
    }

    /// <summary>
    /// Does nothing; the freeze pack row gets its state from shopView.InitStateFreezePack and its
    /// price from SetPriceRealMoney.
    /// </summary>
    private void InitConstantFreezePack()
    {
    }

    /// <summary>
    /// Mini rows take only an icon, chosen by avatarMini from listMiniGemPackAvatar; amounts and
    /// prices are filled in later by InitState.
    /// </summary>
    private void InitConstantMiniPack()
    {
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            ShopDataMiniPack listMiniPack = this.listMiniPacks[index];
            Sprite icon = this.dataController.dataResource.listMiniGemPackAvatar[listMiniPack.avatarMini];
            this.shopView.InitConstantMiniPack(index, this, icon);
        }
    }

    /// <summary>
    /// Middle rows take only an icon, chosen by avatarMid from listMiddleGemPackAvatar; amounts and
    /// prices arrive later.
    /// </summary>
    private void InitConstantMiddlePack()
    {
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[index];
            Sprite icon = this.dataController.dataResource.listMiddleGemPackAvatar[listMiddlePack.avatarMid];
            this.shopView.InitConstantMiddlePack(index, this, icon);
        }
    }

    /// <summary>
    /// Special rows also get a reward icon, found by casting idGoodRewardType to int as an index
    /// into listIconReward, and the isOneTimeOffer flag.
    /// </summary>
    private void InitConstantSpecialPack()
    {
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            Sprite gemAvatar = this.dataController.dataResource.listSpecialGemPackAvatar[listSpecialPack.avatarSpecial];
            string name = listSpecialPack.PackName;
            string description = listSpecialPack.Description;
            Sprite iconReward = this.dataController.dataResource.listIconReward[(int)listSpecialPack.idGoodRewardType];
            this.shopView.InitConstantSpecialPack(index, this, gemAvatar, iconReward, name, description, listSpecialPack.keyLocalizationPackName, listSpecialPack.keyLocalizationDes, listSpecialPack.isOneTimeOffer);
        }
    }

    /// <summary>
    /// Returns true at the first pack in any list that is flagged isSale and currently passes
    /// IsAllowShow. It returns false when no pack qualifies, including when all four lists are
    /// empty.
    /// </summary>
    public bool IsHaveSale()
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            if (this.listBigPacks[index].isSale && this.listBigPacks[index].IsAllowShow())
                return true;
        }
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            if (this.listMiniPacks[index].isSale && this.listMiniPacks[index].IsAllowShow())
                return true;
        }
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            if (this.listSpecialPacks[index].isSale && this.listSpecialPacks[index].IsAllowShow())
                return true;
        }
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            if (this.listMiddlePacks[index].isSale && this.listMiddlePacks[index].IsAllowShow())
                return true;
        }
        return false;
    }

    /// <summary>
    /// Refreshes the changing state: availability comes first, then amounts, the freeze pack,
    /// diamond prices, the special sale price and limit labels. Real-money prices other than a
    /// special sale price are not rebuilt here; SetPriceRealMoney sets them.
    /// </summary>
    public override void InitState()
    {
        base.InitState();
        this.SetStateAvailablePack();
        this.UpdateAmountReceivedMini();
        this.UpdateAmountReceivedMiddle();
        this.UpdateAmountReceivedSpecial();
        this.shopView.InitStateFreezePack();
        this.InitPriceGemPackBig();
        this.InitPriceGemPackMini();
        this.InitPriceGemPackMiddle();
        // Runs after the diamond pricing so that the sale price of the active special pack is the
        // last value written to that row.
        this.ReInitSalePackSpecial();
        this.SetShowLimitAmount();
    }

    /// <summary>
    /// Shows or hides each row according to its pack's IsAllowShow. shopView.UpdateLayout is called
    /// once, after all four lists are toggled, and the limit labels are then refreshed. Every
    /// purchase path calls this method so the rows follow the new purchase count.
    /// </summary>
    private void SetStateAvailablePack()
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            bool active = this.listBigPacks[index].IsAllowShow();
            this.shopView.SetStateBigAvailable(index, active);
        }
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            bool active = this.listMiniPacks[index].IsAllowShow();
            this.shopView.SetStateMiniAvailable(index, active);
        }
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            bool active = this.listMiddlePacks[index].IsAllowShow();
            this.shopView.SetStateMiddleAvailable(index, active);
        }
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            bool active = this.listSpecialPacks[index].IsAllowShow();
            this.shopView.SetStateSpecialAvailable(index, active);
        }
        shopView.UpdateLayout();
        this.SetShowLimitAmount();
    }

    /// <summary>
    /// Only big packs carry a limit label. A limitedAmount of -1 hides it; any other value shows
    /// remaining over total, for example limitedAmount 3 with TimeBuyThisItem 1 shows "2/3".
    /// </summary>
    private void SetShowLimitAmount()
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            bool showLimitAmount = listBigPack.limitedAmount != -1;
            string limitAmount = string.Format("{0}/{1}", (listBigPack.limitedAmount - listBigPack.TimeBuyThisItem), listBigPack.limitedAmount);
            this.shopView.SetBigLimitedAmount(index, showLimitAmount, limitAmount);
        }
    }

    /// <summary>
    /// Writes a diamond price label for each visible big pack traded in diamonds: the value of
    /// GetPriceFloat followed by an inline diamond sprite tag. For example, a price of 50 gives
    /// "50" followed by the sprite. Hidden packs and real-money packs are skipped, so their labels
    /// are left as they were.
    /// </summary>
    private void InitPriceGemPackBig()
    {
        string price = string.Empty;
        Debug.Log("设置BigPack商品一系列价格------------------");
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            if (listBigPack.IsAllowShow() && listBigPack.tradeType == TradeType.DIAMOND)
            {
                price = string.Format("{0} <sprite=\"diamond\" index=0>", listBigPack.GetPriceFloat());
                this.shopView.InitPriceBig(index, price);
            }
        }
    }

    /// <summary>
    /// Same diamond labelling as the big packs, applied to the mini rows.
    /// </summary>
    private void InitPriceGemPackMini()
    {
        string price = string.Empty;
        Debug.Log("设置MiniPack商品一系列价格------------------");
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            ShopDataMiniPack listMiniPack = this.listMiniPacks[index];
            if (listMiniPack.IsAllowShow() && listMiniPack.tradeType == TradeType.DIAMOND)
            {
                price = string.Format("{0} <sprite=\"diamond\" index=0>", listMiniPack.GetPriceFloat());
                this.shopView.InitPriceMini(index, price);
            }
        }
    }

    /// <summary>
    /// Same diamond labelling as the big packs, applied to the middle rows.
    /// </summary>
    private void InitPriceGemPackMiddle()
    {
        Debug.Log("设置MiddlePack商品一系列价格------------------");
        string price = string.Empty;
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[index];
            if (listMiddlePack.IsAllowShow() && listMiddlePack.tradeType == TradeType.DIAMOND)
            {
                price = string.Format("{0} <sprite=\"diamond\" index=0>", listMiddlePack.GetPriceFloat());
                this.shopView.InitPriceMiddle(index, price);
            }
        }
    }

    /// <summary>
    /// Unsubscribes itself first, so one OnInitDone subscription triggers a single run. For each
    /// visible real-money pack, it uses packageStringIndex to pick a store id from the consumable
    /// or the non-consumable table, chosen by consumType, and shows the string that CheckPrice
    /// returns. Special packs get their regular price here; ReInitSalePackSpecial writes the sale
    /// price.
    /// </summary>
    private void SetPriceRealMoney()
    {
        this.dataController.inAppController.OnInitDone -= this.SetPriceRealMoney;
        string price = string.Empty;
        for (var index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            if (listBigPack.IsAllowShow() && listBigPack.tradeType == TradeType.REAL_MONEY)
            {
                if (listBigPack.consumType == ConsumType.CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[listBigPack.packageStringIndex]);
                else if (listBigPack.consumType == ConsumType.NON_CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[listBigPack.packageStringIndex]);
                this.shopView.InitPriceBig(index, price);
            }
        }
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            ShopDataMiniPack listMiniPack = this.listMiniPacks[index];
            if (listMiniPack.IsAllowShow() && listMiniPack.tradeType == TradeType.REAL_MONEY)
            {
                if (listMiniPack.consumType == ConsumType.CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[listMiniPack.packageStringIndex]);
                else if (listMiniPack.consumType == ConsumType.NON_CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[listMiniPack.packageStringIndex]);
                this.shopView.InitPriceMini(index, price);
            }
        }
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[index];
            if (listMiddlePack.IsAllowShow() && listMiddlePack.tradeType == TradeType.REAL_MONEY)
            {
                if (listMiddlePack.consumType == ConsumType.CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[listMiddlePack.packageStringIndex]);
                else if (listMiddlePack.consumType == ConsumType.NON_CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[listMiddlePack.packageStringIndex]);
                this.shopView.InitPriceMiddle(index, price);
            }
        }
        Debug.Log("设置特殊商品价格------------------");
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            if (listSpecialPack.IsAllowShow() && listSpecialPack.tradeType == TradeType.REAL_MONEY)
            {
                if (listSpecialPack.consumType == ConsumType.CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[listSpecialPack.packageStringIndex]);
                else if (listSpecialPack.consumType == ConsumType.NON_CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[listSpecialPack.packageStringIndex]);
                this.shopView.InitPriceSpecial(index, price);
            }
        }
        // The freeze pack is priced from entry 6 of the non-consumable table, the same entry
        // OnClickBuyFreezePack buys, and it is shown without any availability check.
        price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[6]);
        this.shopView.InitPriceFreezePack(price);
    }

    /// <summary>
    /// Does nothing until the store is initialised, since CheckPrice is needed. Otherwise it finds
    /// the special pack whose idPack equals currentSalePack and shows the price of the store
    /// product in specialPackInfor[currentIndexSale], not of the pack's own packageStringIndex. It
    /// stops at the first match.
    /// </summary>
    private void ReInitSalePackSpecial()
    {
        if (!this.dataController.inAppController.IsInitialized())
            return;
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            if (this.currentSalePack == (int)listSpecialPack.idPack)
            {
                string price = null;
                if (listSpecialPack.consumType == ConsumType.CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdConsumable[listSpecialPack.specialPackInfor[this.currentIndexSale].packageStringIndex]);
                else if (listSpecialPack.consumType == ConsumType.NON_CONSUMABLE)
                    price = this.dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[listSpecialPack.specialPackInfor[this.currentIndexSale].packageStringIndex]);
                this.shopView.InitPriceSpecial(index, price);
                break;
            }
        }
    }

    /// <summary>
    /// Records the sale before searching the list, so currentSalePack and currentIndexSale change
    /// even when no special pack matches idPack. Only the percent-off label is shown here; the
    /// price label changes only when ReInitSalePackSpecial runs from InitState.
    /// </summary>
    private void SetActiveSale(int idPack, int indexSale)
    {
        this.currentSalePack = idPack;
        this.currentIndexSale = indexSale;
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            if ((int)this.listSpecialPacks[index].idPack == idPack)
            {
                ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
                // indexSale must be a valid index into that pack's specialPackInfor, or this
                // throws.
                string percentSale = listSpecialPack.specialPackInfor[indexSale].percentSaleOff;
                this.shopView.SetActiveSalePack(index, percentSale);
                break;
            }
        }
    }

    /// <summary>
    /// Ends the active sale on the first special pack whose idPack matches. currentSalePack returns
    /// to -1 only when such a pack is found, and currentIndexSale keeps its value.
    /// </summary>
    private void SetDeactiveSale()
    {
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            if ((int)this.listSpecialPacks[index].idPack == this.currentSalePack)
            {
                this.currentSalePack = -1;
                this.shopView.SetDeactiveSalePack(index);
                break;
            }
        }
    }

    /// <summary>
    /// Public refresh of the mini amount labels from GetAmount, for visible packs only.
    /// </summary>
    public void UpdateAmountReceivedMini()
    {
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            if (this.listMiniPacks[index].IsAllowShow())
            {
                int amount = this.listMiniPacks[index].GetAmount();
                this.shopView.SetAmountReceivedMini(index, amount);
            }
        }
    }

    /// <summary>
    /// Public refresh of the middle amount labels, with the same visibility rule as the mini ones.
    /// </summary>
    public void UpdateAmountReceivedMiddle()
    {
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            if (this.listMiddlePacks[index].IsAllowShow())
            {
                int amount = this.listMiddlePacks[index].GetAmount();
                this.shopView.SetAmountReceivedMiddle(index, amount);
            }
        }
    }

    /// <summary>
    /// Like the other amount refreshes, but it also passes whether the pack grants bonus coins and
    /// how many.
    /// </summary>
    public void UpdateAmountReceivedSpecial()
    {
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            if (listSpecialPack.IsAllowShow())
            {
                int amount = listSpecialPack.GetAmount();
                this.shopView.SetAmountReceivedSpecial(index, amount, listSpecialPack.IsHaveBonus, listSpecialPack.AmountCoinBonus);
            }
        }
    }

    /// <summary>
    /// Starts a store purchase and returns at once. The result comes back later through the
    /// OnBoughtItemConsume or OnBoughtItemNonConsume handlers.
    /// </summary>
    private void RequestBuyItem(string id)
    {
        this.dataController.inAppController.BuyProductID(id);
    }

    /// <summary>
    /// Handles a finished consumable store purchase by checking big, mini, middle and then special
    /// packs. The first real-money consumable pack whose IsOwnThisIdPackage claims idPackDone plays
    /// its reward effect and refreshes availability, then the method returns. An id that no pack
    /// claims changes nothing. This method changes only the view, not the profile or
    /// TimeBuyThisItem.
    /// </summary>
    private void OnBoughtItemConsume(int idPackDone)
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            if (listBigPack.tradeType == TradeType.REAL_MONEY && listBigPack.consumType == ConsumType.CONSUMABLE && listBigPack.IsOwnThisIdPackage(idPackDone))
            {
                // The reward type, cast to int, indexes both listIconReward and listFxIconReward,
                // so those two lists must be in the same order.
                int idx = (int)listBigPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listBigPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            ShopDataMiniPack listMiniPack = this.listMiniPacks[index];
            if (listMiniPack.tradeType == TradeType.REAL_MONEY && listMiniPack.consumType == ConsumType.CONSUMABLE && listMiniPack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listMiniPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listMiniPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[index];
            if (listMiddlePack.tradeType == TradeType.REAL_MONEY && listMiddlePack.consumType == ConsumType.CONSUMABLE && listMiddlePack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listMiddlePack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listMiddlePack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            if (listSpecialPack.tradeType == TradeType.REAL_MONEY && listSpecialPack.consumType == ConsumType.CONSUMABLE && listSpecialPack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listSpecialPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listSpecialPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
    }

    /// <summary>
    /// Same search as the consumable handler, except that it looks for packs marked NON_CONSUMABLE.
    /// </summary>
    private void OnBoughtItemNonConsume(int idPackDone)
    {
        for (int index = 0; index < this.listBigPacks.Count; ++index)
        {
            ShopDataBigPack listBigPack = this.listBigPacks[index];
            if (listBigPack.tradeType == TradeType.REAL_MONEY && listBigPack.consumType == ConsumType.NON_CONSUMABLE && listBigPack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listBigPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listBigPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listMiniPacks.Count; ++index)
        {
            ShopDataMiniPack listMiniPack = this.listMiniPacks[index];
            if (listMiniPack.tradeType == TradeType.REAL_MONEY && listMiniPack.consumType == ConsumType.NON_CONSUMABLE && listMiniPack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listMiniPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listMiniPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listMiddlePacks.Count; ++index)
        {
            ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[index];
            if (listMiddlePack.tradeType == TradeType.REAL_MONEY && listMiddlePack.consumType == ConsumType.NON_CONSUMABLE && listMiddlePack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listMiddlePack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listMiddlePack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        for (int index = 0; index < this.listSpecialPacks.Count; ++index)
        {
            ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[index];
            if (listSpecialPack.tradeType == TradeType.REAL_MONEY && listSpecialPack.consumType == ConsumType.NON_CONSUMABLE && listSpecialPack.IsOwnThisIdPackage(idPackDone))
            {
                int idx = (int)listSpecialPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                this.shopView.ShowCurrency(iconReward, fx, listSpecialPack.idGoodRewardType);
                this.SetStateAvailablePack();
                return;
            }
        }
        // Reached only when no pack in the four lists claims idPackDone. For id 6 it reruns
        // InitState, sets ResultCollection.Instance.idDroneOpenned to 55 and opens the
        // OPEN_DAILY_AD_DRONE extra panel.
        if (idPackDone == 6)
        {
            this.InitState();
            ResultCollection.Instance.idDroneOpenned = 55;
            EventMainMenuManager.instance.OnClickOpenExtraPanel(ExtrasPanel.OPEN_DAILY_AD_DRONE, false);
        }
    }

    /// <summary>
    /// indexPack is the row index from the view. Diamond packs are settled here; real-money packs
    /// only start a store request.
    /// </summary>
    public void OnClickBuyBigPack(int indexPack)
    {
        ShopDataBigPack listBigPack = this.listBigPacks[indexPack];
        switch (listBigPack.tradeType)
        {
            case TradeType.DIAMOND:
                int diamondCurrent = this.dataPlayer.diamond;
                // The price is truncated to an int, so 49.9 would cost 49 diamonds.
                int diamondGemPack = (int)listBigPack.GetPriceFloat();
                // A balance exactly equal to the price is enough: 50 diamonds buys a 50-diamond
                // pack. When the balance is short, a sound and a popup are the only effects.
                if (diamondCurrent < diamondGemPack)
                {
                    AudioAssistant.Shot("crashed_countdown");
                    this.dataController.popUpManager.ShowComfirm(Localization.Get(KeyLocalizationConfig.pop_up_not_enough_gem.ToString()));
                    return;
                }
                AudioAssistant.Shot("UI_Lab_Upgrade_Success");
                // The deduction and the reward go through UserProfile; the reward is granted with
                // the pack's GetAmount value.
                this.dataController.UserProfile.UpdateDiamond(-diamondGemPack);
                this.dataController.UserProfile.UpdateReward(listBigPack.idGoodRewardType, listBigPack.GetAmount());

                int id = (int)listBigPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[id];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[id];
                this.shopView.ShowCurrency(iconReward, fx, listBigPack.idGoodRewardType);
                // The count goes up before SetStateAvailablePack, so the refresh that follows and
                // the limit label read the new count.
                listBigPack.TimeBuyThisItem++;
                this.SetStateAvailablePack();
                // Only these four reward types log extra analytics; every purchase still reaches
                // LogIAP below.
                switch (listBigPack.idGoodRewardType)
                {
                    case TypeGift.COIN:
                        Analystics.LogSpentGem(ReasonSpentGem.change_coin, diamondGemPack);
                        Analystics.LogEarnCoin(ReasonEarnCoin.change_coin, listBigPack.GetAmount());
                        break;
                    case TypeGift.FUEL:
                        Analystics.LogBuyFuel(this.dataPlayer.fuelMax);
                        Analystics.LogSpentGem(ReasonSpentGem.buy_fuel, diamondGemPack);
                        break;
                    case TypeGift.GOLD_CASH:
                        Analystics.LogEarnGear(ReasonEarnGear.inapp, listBigPack.GetAmount());
                        break;
                    case TypeGift.MAX_FUEL:
                        Analystics.LogUpgradeMaxFuel(this.dataPlayer.fuelMax);
                        Analystics.LogSpentGem(ReasonSpentGem.upgrade_fuel, diamondGemPack);
                        break;
                }
                // Logs the pack id, the diamond price paid and player stats, tagged with the
                // calling screen.
                Analystics.LogIAP((int)listBigPack.idPack,
                diamondGemPack, this.dataPlayer.dayPlayGame,
                 this.dataPlayer.level,
                  this.dataPlayer.levelBoss , this.dataPlayer.sessionTimeLatest, "00 MainMenu");
                // The big price labels are rebuilt after the purchase.
                this.InitPriceGemPackBig();
                break;
            case TradeType.REAL_MONEY:
                AudioAssistant.Shot("UI_setting_profile");
                // The consumable table is used only for CONSUMABLE; every other consumType picks
                // the non-consumable table with the same packageStringIndex.
                RequestBuyItem(listBigPack.consumType == ConsumType.CONSUMABLE ? StringHelper.listPackageIdConsumable[listBigPack.packageStringIndex] : StringHelper.listPackageIdNonConsumable[listBigPack.packageStringIndex]);
                break;
        }
    }

    /// <summary>
    /// Works like OnClickBuyBigPack, except that a short balance shows the pop_up_ask_buy_gem
    /// message and, after a purchase, the mini amount labels are refreshed as well as the prices.
    /// </summary>
    public void OnClickBuyMini(int indexPack)
    {
        ShopDataMiniPack listMiniPack = this.listMiniPacks[indexPack];
        switch (listMiniPack.tradeType)
        {
            case TradeType.DIAMOND:
                int diamondCurrent = this.dataController.UserProfile.dataPlayer.diamond;
                int diamondGemPack = (int)listMiniPack.GetPriceFloat();
                if (diamondCurrent < diamondGemPack)
                {
                    AudioAssistant.Shot("crashed_countdown");
                    this.dataController.popUpManager.ShowComfirm(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_gem.ToString()));
                    return;
                }
                AudioAssistant.Shot("UI_Lab_Upgrade_Success");
                this.dataController.UserProfile.UpdateDiamond(-diamondGemPack);
                this.dataController.UserProfile.UpdateReward(listMiniPack.idGoodRewardType, listMiniPack.GetAmount());

                int id = (int)listMiniPack.idGoodRewardType;
                Sprite iconReward = DataController.instance.dataResource.listIconReward[id];
                GameObject fx = DataController.instance.dataResource.listFxIconReward[id];
                this.shopView.ShowCurrency(iconReward, fx, listMiniPack.idGoodRewardType);
                listMiniPack.TimeBuyThisItem++;
                this.SetStateAvailablePack();
                switch (listMiniPack.idGoodRewardType)
                {
                    case TypeGift.COIN:
                        Analystics.LogSpentGem(ReasonSpentGem.change_coin, diamondGemPack);
                        Analystics.LogEarnCoin(ReasonEarnCoin.change_coin, listMiniPack.GetAmount());
                        break;
                    case TypeGift.FUEL:
                        Analystics.LogBuyFuel(this.dataController.UserProfile.dataPlayer.fuelMax);
                        Analystics.LogSpentGem(ReasonSpentGem.buy_fuel, diamondGemPack);
                        break;
                    case TypeGift.GOLD_CASH:
                        Analystics.LogEarnGear(ReasonEarnGear.inapp, listMiniPack.GetAmount());
                        break;
                    case TypeGift.MAX_FUEL:
                        Analystics.LogUpgradeMaxFuel(this.dataController.UserProfile.dataPlayer.fuelMax);
                        Analystics.LogSpentGem(ReasonSpentGem.upgrade_fuel, diamondGemPack);
                        break;
                }
                Analystics.LogIAP((int)listMiniPack.idPack,
                    diamondGemPack, this.dataPlayer.dayPlayGame,
                     this.dataPlayer.level,
                      this.dataPlayer.levelBoss , this.dataPlayer.sessionTimeLatest , "00 MainMenu");
                // Amount labels are read again from GetAmount after the purchase count changes.
                this.UpdateAmountReceivedMini();
                this.InitPriceGemPackMini();
                break;
            case TradeType.REAL_MONEY:
                AudioAssistant.Shot("UI_setting_profile");
                RequestBuyItem(listMiniPack.consumType == ConsumType.CONSUMABLE ? StringHelper.listPackageIdConsumable[listMiniPack.packageStringIndex] : StringHelper.listPackageIdNonConsumable[listMiniPack.packageStringIndex]);
                break;
        }
    }

    /// <summary>
    /// Uses a single if instead of a switch: any tradeType other than DIAMOND goes to the store
    /// request at the end. The diamond path here plays no currency effect and logs no analytics.
    /// </summary>
    public void OnClickBuyMiddle(int indexPack)
    {
        ShopDataMiddlePack listMiddlePack = this.listMiddlePacks[indexPack];
        // A pack priced in diamonds, as InitPriceGemPackMiddle shows it, is paid in diamonds.
        if (listMiddlePack.tradeType == TradeType.DIAMOND)
        {
            // The float price is truncated as in the other diamond paths.
            int diamondGemPack = (int)listMiddlePack.GetPriceFloat();
            if (this.dataController.UserProfile.dataPlayer.diamond < diamondGemPack)
            {
                AudioAssistant.Shot("crashed_countdown");
                this.dataController.popUpManager.ShowComfirm(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_gem.ToString()));
                return;
            }
            AudioAssistant.Shot("UI_Lab_Upgrade_Success");
            this.dataController.UserProfile.UpdateDiamond(-diamondGemPack);
            this.dataController.UserProfile.UpdateReward(listMiddlePack.idGoodRewardType, listMiddlePack.GetAmount());
            listMiddlePack.TimeBuyThisItem++;
            this.SetStateAvailablePack();
            this.UpdateAmountReceivedMiddle();
            this.InitPriceGemPackMiddle();
            return;
        }
        AudioAssistant.Shot("UI_setting_profile");
        RequestBuyItem(listMiddlePack.consumType == ConsumType.CONSUMABLE ? StringHelper.listPackageIdConsumable[listMiddlePack.packageStringIndex] : StringHelper.listPackageIdNonConsumable[listMiddlePack.packageStringIndex]);
    }

    /// <summary>
    /// A sale applies only when the clicked pack's idPack equals currentSalePack. In that case both
    /// the diamond price and the store product come from specialPackInfor[currentIndexSale].
    /// </summary>
    public void OnClickBuySpecial(int indexPack)
    {
        ShopDataSpecialPack listSpecialPack = this.listSpecialPacks[indexPack];
        bool activeSale = this.currentSalePack == (int)listSpecialPack.idPack;
        TradeType tradeType = listSpecialPack.tradeType;
        Debug.Log(tradeType);
        switch (tradeType)
        {
            case TradeType.DIAMOND:
                {
                    int diamondCurrent = this.dataController.UserProfile.dataPlayer.diamond;
                    // With a regular price of 100 and a sale newPrice of 70, an active sale checks
                    // and deducts 70; without the sale it uses 100.
                    int diamondGemPack = !activeSale ? (int)listSpecialPack.GetPriceFloat() : (int)listSpecialPack.specialPackInfor[this.currentIndexSale].newPrice;
                    if (diamondCurrent < diamondGemPack)
                    {
                        AudioAssistant.Shot("crashed_countdown");
                        // When the balance is short, nothing else happens; the case breaks instead
                        // of returning.
                        this.dataController.popUpManager.ShowComfirm(Localization.Get(KeyLocalizationConfig.pop_up_ask_buy_gem.ToString()));
                    }
                    else
                    {
                        AudioAssistant.Shot("UI_Lab_Upgrade_Success");
                        this.dataController.UserProfile.UpdateDiamond(-diamondGemPack);
                        this.dataController.UserProfile.UpdateReward(listSpecialPack.idGoodRewardType, listSpecialPack.GetAmount());

                        int idx = (int)listSpecialPack.idGoodRewardType;
                        Sprite iconReward = DataController.instance.dataResource.listIconReward[idx];
                        GameObject fx = DataController.instance.dataResource.listFxIconReward[idx];
                        this.shopView.ShowCurrency(iconReward, fx, listSpecialPack.idGoodRewardType);
                        // Incremented before SetStateAvailablePack, so a one-time or limited pack
                        // can disappear in the same refresh.
                        listSpecialPack.TimeBuyThisItem++;
                        this.SetStateAvailablePack();
                        switch (listSpecialPack.idGoodRewardType)
                        {
                            case TypeGift.COIN:
                                Analystics.LogSpentGem(ReasonSpentGem.change_coin, diamondGemPack);
                                Analystics.LogEarnCoin(ReasonEarnCoin.change_coin, listSpecialPack.GetAmount());
                                break;
                            case TypeGift.FUEL:
                                Analystics.LogBuyFuel(this.dataController.UserProfile.dataPlayer.fuelMax);
                                Analystics.LogSpentGem(ReasonSpentGem.buy_fuel, diamondGemPack);
                                break;
                            case TypeGift.GOLD_CASH:
                                Analystics.LogEarnGear(ReasonEarnGear.inapp, listSpecialPack.GetAmount());
                                break;
                            case TypeGift.MAX_FUEL:
                                Analystics.LogUpgradeMaxFuel(this.dataController.UserProfile.dataPlayer.fuelMax);
                                Analystics.LogSpentGem(ReasonSpentGem.upgrade_fuel, diamondGemPack);
                                break;
                        }
                        // Bonus coins are a second UpdateReward call of type COIN, added on top of
                        // the pack's main reward.
                        if (listSpecialPack.IsHaveBonus)
                        {
                            this.dataController.UserProfile.UpdateReward(TypeGift.COIN, listSpecialPack.AmountCoinBonus);
                        }

                        Analystics.LogIAP((int)listSpecialPack.idPack,
                        diamondGemPack, this.dataPlayer.dayPlayGame,
                         this.dataPlayer.level,
                          this.dataPlayer.levelBoss, this.dataPlayer.sessionTimeLatest , "00 MainMenu");

                    }
                    break;
                }
            case TradeType.REAL_MONEY:
                {
                    AudioAssistant.Shot("UI_setting_profile");
                    // An active sale switches the store request to the sale entry's own product
                    // index, so the store charges the sale product rather than the regular one.
                    int packConfigIndex = !activeSale ? listSpecialPack.packageStringIndex : listSpecialPack.specialPackInfor[this.currentIndexSale].packageStringIndex;
                    RequestBuyItem(listSpecialPack.consumType == ConsumType.CONSUMABLE ? StringHelper.listPackageIdConsumable[packConfigIndex] : StringHelper.listPackageIdNonConsumable[packConfigIndex]);
                    break;
                }
        }
    }

    /// <summary>
    /// Buys the freeze pack through the store only, using entry 6 of the non-consumable table that
    /// SetPriceRealMoney also prices.
    /// </summary>
    public void OnClickBuyFreezePack()
    {
        this.RequestBuyItem(StringHelper.listPackageIdNonConsumable[6]);
    }
}
