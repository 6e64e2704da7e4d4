/*
 * Shows the upgrade popup with the current and next pig tiers side by side, a price label and the
 * upgrade button. Init disables the button and shows "Loading". The controller later calls
 * SetPrice and ActiveUpgrade, and a click then calls BuyPack. Hiding the popup opens the piggy
 * detail panel through MoveDetail, unless OPEN_SHOP removed that hook first.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class PiggyUpgradeView : MonoBehaviour
{
    public SkeletonGraphic skeletonAnimation_CurrentPig;
    public SkeletonGraphic skeletonAnimation_NewPig;
    public NameSkinPiggy[] skinsPig;

    PiggyUpgradeController controller;
    [Header("UI")]
    public Text currentLevel_Txt;
    public Text valueRewardCurrent_Txt;
    public Text timeCoolDownCurrent_Txt;

    public Text newLevel_Txt;
    public Text valueRewardNew_Txt;
    public Text timeCoolDownNew_Txt;

    public Button btnUpgrade;
    public Text price_Txt;

    BackObj backObj;

    private void Awake()
    {
        backObj = GetComponent<BackObj>();
    }

    void RemovePopUpHide()
    {
        backObj.delegateOnThisPopUpHide -= MoveDetail;
    }

    public void Init(PiggyUpgradeController controller)
    {
        this.controller = controller;
        EventDispatcherExtension.RegisterListener(this, EventID.OPEN_SHOP, (object sender) => {
            RemovePopUpHide();
        });
        backObj.delegateOnThisPopUpHide += MoveDetail;
        // A reopened popup starts disabled with no listener, so it cannot buy before the price for
        // the current pack is known.
        btnUpgrade.onClick.RemoveAllListeners();
        btnUpgrade.interactable = false;
        price_Txt.text = "Loading";
    }



    private void OnDisable()
    {
        // Removing MoveDetail here stops the detail panel from opening on later hides until Init
        // adds it again.
        backObj.delegateOnThisPopUpHide -= MoveDetail;
        EventDispatcherExtension.RemoveListener(this, EventID.OPEN_SHOP, (object sender) => {
            RemovePopUpHide();
        });
    }

    private void OnDestroy()
    {
        EventDispatcherExtension.RemoveListener(this, EventID.OPEN_SHOP, (object sender) => {
            RemovePopUpHide();
        });
    }

    public void ActiveUpgrade()
    {
        btnUpgrade.interactable = true;
        // Clearing before adding keeps exactly one click listener, even when ActiveUpgrade runs
        // more than once.
        btnUpgrade.onClick.RemoveAllListeners();
        btnUpgrade.onClick.AddListener(OnClickUpgrade);
    }

    public void ShowCurrentPack(int level, float valueReward, float timeCoolDown)
    {
        // Tiers are zero-based internally and shown one-based.
        currentLevel_Txt.text = "LV." + (level + 1).ToString();
        valueRewardCurrent_Txt.text = valueReward.ToString();
        timeCoolDownCurrent_Txt.text = timeCoolDown.ToString() + " HR";

        // The level indexes skinsPig directly, so the array must cover every tier shown.
        skeletonAnimation_CurrentPig.initialSkinName = skinsPig[level].skinName;
        skeletonAnimation_CurrentPig.Initialize(true);
        skeletonAnimation_CurrentPig.Skeleton.SetSkin(skinsPig[level].skinName);
    }
    public void ShowNewPack(int level, float valueReward, float timeCoolDown)
    {
        newLevel_Txt.text = "LV." + (level + 1).ToString();
        valueRewardNew_Txt.text = valueReward.ToString();
        timeCoolDownNew_Txt.text = timeCoolDown.ToString() + " HR";

        skeletonAnimation_NewPig.initialSkinName = skinsPig[level].skinName;
        skeletonAnimation_NewPig.Initialize(true);
        skeletonAnimation_NewPig.Skeleton.SetSkin(skinsPig[level].skinName);
    }

    public void SetPrice(string price)
    {
        price_Txt.text = price;
    }

    public void OnClickUpgrade()
    {
        controller.BuyPack();
    }

    public void Close()
    {
        backObj.DoOff();
    }
    public void MoveDetail()
    {
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_DETAIL, false);
    }
}
