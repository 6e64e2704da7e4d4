/*
 * Shows the special offer: text fields for the countdown, chat, old and new prices and discount, a
 * Spine mascot, and buy and back buttons. The controller must call InitConstant before a buy click
 * can be passed on to it. InitState starts the looping happy animation; the back button plays the
 * sad one once.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SpecialOfferUnlimitView : MonoBehaviour
{
    [SerializeField] private Text txtTimeRemain;
    [SerializeField] private Text txtContentChatBox;
    [SerializeField] private Text txtOldPrice;
    [SerializeField] private Text txtNewPrice;
    [SerializeField] private Text txtPercentSale;
    [SerializeField] private Text txtContentButtonBuy;
    [SerializeField] private Button btnBuy;
    [SerializeField] private SkeletonGraphic skeletonGraphicMascot;
    [SpineAnimation] public string animFun;
    [SpineAnimation] public string animSad;
    [SerializeField] private Button btnBack;

    [SerializeField] private Transform transfFxHeart;

    SpecialOffUnlimitController controller;

    #region listen ui
    public void InitConstant(SpecialOffUnlimitController controller)
    {
        this.controller = controller;
        // Each call adds another listener, so calling this more than once fires OnClickBuy
        // repeatedly.
        btnBuy.onClick.AddListener(OnClickBuyButton);
        btnBack.onClick.AddListener(OnClosePanel);
    }

    public void InitState()
    {
        // Track 0 loops, so the mascot stays in the happy animation until OnClosePanel replaces
        // it.
        skeletonGraphicMascot.AnimationState.SetAnimation(trackIndex: 0, animationName: animFun, loop: true);
    }
    #endregion listen ui

    private void OnClosePanel()
    {
        // loop false plays the sad animation a single time on the same track.
        skeletonGraphicMascot.AnimationState.SetAnimation(trackIndex: 0, animationName: animSad, loop: false);
        AudioAssistant.Shot("mascot_sad");
    }

    /// <summary>
    /// display countdown
    /// </summary>
    public void ShowCounter(string timeShow)
    {
        txtTimeRemain.text = timeShow;
    }

    public void SetContentChat(string content)
    {
        txtContentChatBox.text = content;
    }

    public void SetContentBuy(string content)
    {
        txtContentButtonBuy.text = content;
    }

    public void ShowHeartFx()
    {
        // The effect spawns at the world position of the assigned transform.
        DataController.instance.SpawnerHeartFx(transfFxHeart.position);
    }

    public void SetOldPrice(string oldPrice)
    {
        txtOldPrice.text = oldPrice;
    }

    /// <summary>
    /// set off price
    /// </summary>
    public void SetOfferNewPrice(string newPrice, string percentOff)
    {
        // The discount is shown exactly as the string passed in; nothing is formatted here.
        txtPercentSale.text = percentOff;
        txtNewPrice.text = newPrice;
    }

    #region listener
    void OnClickBuyButton()
    {
        controller.OnClickBuy();
    }

    #endregion listener
}
