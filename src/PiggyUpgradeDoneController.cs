/*
 * Controls the panel shown after a pig upgrade, filled with the new tier's gem value and cooldown.
 * When the panel is hidden, MoveDetail opens the piggy detail panel. An OPEN_SHOP event removes
 * that hook, so opening the shop is not followed by the detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class PiggyUpgradeDoneController : AbsExtraScreenController
{
    PiggyUpgradeDoneView view;
    BackObj backObj;
    private void Awake()
    {
        backObj = GetComponent<BackObj>();
        view = GetComponent<PiggyUpgradeDoneView>();
        EventDispatcherExtension.RegisterListener(this, EventID.OPEN_SHOP, (object sender) => {
            backObj.delegateOnThisPopUpHide -= MoveDetail;
        });
    }
    public override void InitConstant()
    {
        base.InitConstant();
        InitState();

        backObj.delegateOnThisPopUpHide += MoveDetail;
    }
    public override void InitState()
    {
        base.InitState();

        int pigLevel = DataController.instance.PiggyProfile.CurrentlevelPiggy;
        // Reads the tier at the time of opening, so this shows the tier that was just bought.
        view.Show(pigLevel, Singleton<PiggyController>.Instance.dataPiggy[pigLevel].gemValue, Singleton<PiggyController>.Instance.dataPiggy[pigLevel].cooldown);
    }
    public void MoveDetail()
    {
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)IndexExtraUIObject.PIGGY_DETAIL, false);
    }
}
