/*
 * Runs the popup that sells the next pig tier as a non-consumable in-app pack. InitConstant gets
 * the view, sets up the state and subscribes UpgradeSuccess to the store's purchase callback.
 * InitState maps the tier to a pack, shows the current and next tiers, and requests the price,
 * either now or once the store finishes initializing. The upgrade button stays disabled until that
 * price arrives. The button calls BuyPack, and a matching purchase closes the popup and opens the
 * upgrade-done panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class PiggyUpgradeController : AbsExtraScreenController
{
    PiggyUpgradeView view;
    PiggyInappIndex currentPack;
    public override void InitConstant()
    {
        base.InitConstant();
        view = GetComponent<PiggyUpgradeView>();
        InitState();

        dataController.inAppController.OnBoughtItemNonConsume += UpgradeSuccess;
    }

    private void OnDestroy()
    {
        dataController.inAppController.OnBoughtItemNonConsume -= UpgradeSuccess;
    }

    public override void InitState()
    {
        view.Init(this);
        base.InitState();
        int level = DataController.instance.PiggyProfile.CurrentlevelPiggy;
        // Tier 0 maps to pack_01 and tier 1 to pack_02. Any other tier leaves currentPack as it
        // was.
        if (level == 0)
        {
            currentPack = PiggyInappIndex.pack_01;
        }
        else if (level == 1)
        {
            currentPack = PiggyInappIndex.pack_02;
        }

        // The price can only be read from an initialized store, so the request waits for
        // OnInitDone.
        if (!dataController.inAppController.IsInitialized())
        {
            dataController.inAppController.OnInitDone += GetPrice;
        }
        else
        {
            GetPrice();
        }
        SetUpPack();
    }

    public void SetUpPack()
    {
        int level = DataController.instance.PiggyProfile.CurrentlevelPiggy;
        view.ShowCurrentPack(level, Singleton<PiggyController>.Instance.dataPiggy[level].gemValue, Singleton<PiggyController>.Instance.dataPiggy[level].cooldown);
        // At the top tier the next-tier side shows the same tier: with 3 entries, level 2 shows
        // index 2 on both sides.
        if (level < Singleton<PiggyController>.Instance.dataPiggy.Count - 1)
        {
            level++;
        }
        view.ShowNewPack(level, Singleton<PiggyController>.Instance.dataPiggy[level].gemValue, Singleton<PiggyController>.Instance.dataPiggy[level].cooldown);
    }

    private void GetPrice()
    {
        // The pack's enum value is the index into the non-consumable package id list.
        string price = dataController.inAppController.CheckPrice(StringHelper.listPackageIdNonConsumable[(int)currentPack]);
        // A null or empty price leaves the button disabled and the label at "Loading".
        if (price != null && price != string.Empty)
        {
            view.SetPrice(price);
            view.ActiveUpgrade();
        }
    }

    public void BuyPack()
    {
        dataController.inAppController.BuyProductID(StringHelper.listPackageIdNonConsumable[(int)currentPack]);
    }

    public void UpgradeSuccess(int indexPack)
    {
        // The callback fires for any non-consumable purchase, and only the pack this popup sold
        // shows the new pig: InAppController has already raised the level for it. currentPack then
        // advances, so a repeat callback with the same index is ignored.
        if(indexPack == (int)currentPack)
        {
            view.Close();
            EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_UPGRADE_DONE, false);
            currentPack++;
        }
    }

    public void UpgradeFail()
    {
        
    }
}
