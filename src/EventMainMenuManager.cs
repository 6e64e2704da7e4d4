/*
 * An event hub for the main menu. Init stores this object in the static instance, so that field is
 * null until Init runs, and a later Init replaces it. Each On method forwards its arguments to the
 * matching delegate only when one is assigned, so events raised with no listener are dropped. The
 * delegates are multicast: adding a handler keeps the existing ones, while assigning a handler
 * replaces them all. ExchangeController passes OnGoToShop as the confirm callback of its buy-gems
 * prompt.
 */
using System;
using UnityEngine;

public class EventMainMenuManager : MonoBehaviour
{
    public static EventMainMenuManager instance;
    public delegate void MethodOneInt(int index);
    public MethodOneInt delegateOnChangeTabViewIndex;
    public MethodOneInt delegateChangeTabIndex;
    public delegate void MethodOneIntOneBool(int index, bool booling);
    public MethodOneIntOneBool delegateOnClickOpenExtraPanel;

    public delegate void NormalMethod();
    public NormalMethod delegateOnCarChange;
    public NormalMethod delegateOnAvatarChange;
    public NormalMethod delegateGoToShop;

    public NormalMethod delegateOnUpdateNewMap;
    public NormalMethod delegateOnClickSpecial;
    public NormalMethod delegateOnStateAvailableDailyRewardChange;
    public NormalMethod delegateOnSpecialOfferCountDone;

    public delegate void LogicMethod(bool isTrue);
    public LogicMethod delegateOnExtraScreenClose;

    public delegate void NormalWithTimeSpan(TimeSpan timeSpan);
    public NormalWithTimeSpan delegateOnSpecialTimeChange;
    public NormalWithTimeSpan delegateOnDailyRewardTimeChange;

    public delegate void MethodWithTwoInt(int indexOne, int indexTwo);
    public MethodWithTwoInt delegateSetSalePack;

    public void Init()
    {
        // Whichever instance calls Init last becomes the global one.
        instance = this;
    }

    
    public void OnNewSpecialOfferCountDone()
    {
        if (delegateOnSpecialOfferCountDone != null) delegateOnSpecialOfferCountDone();
    }

    public void OnNewMapUpdate()
    {
        if (delegateOnUpdateNewMap != null) delegateOnUpdateNewMap();
    }

    /// <summary>
    /// The flag is passed through unchanged, so listeners decide whether the main menu reappears.
    /// </summary>
    public void OnExtraScreenClose(bool isShowMainMenu)
    {
        if (delegateOnExtraScreenClose != null) delegateOnExtraScreenClose(isShowMainMenu);
    }

    public void OnChangeTabViewIndex(int index)
    {
        if (delegateOnChangeTabViewIndex != null) delegateOnChangeTabViewIndex(index);
    }
    /// <summary>
    /// Callers that omit the priority get false.
    /// </summary>
    public void OnClickOpenExtraPanel(int index, bool isHighPreority = false)
    {
        if (delegateOnClickOpenExtraPanel != null) delegateOnClickOpenExtraPanel(index, isHighPreority);
    }

    public void OnClickSpecialButton()
    {
        if (delegateOnClickSpecial != null) delegateOnClickSpecial();
    }

    public void OnDailyRewardStateChange()
    {
        if (delegateOnStateAvailableDailyRewardChange != null) delegateOnStateAvailableDailyRewardChange();
    }

    /// <summary>
    /// Passes the remaining daily-reward time through to listeners unchanged.
    /// </summary>
    public void OnDailyRewardTimeChange(TimeSpan timeSpan)
    {
        if (delegateOnDailyRewardTimeChange != null) delegateOnDailyRewardTimeChange(timeSpan);
    }

    public void OnCarChange()
    {
        if (delegateOnCarChange != null) delegateOnCarChange();
    }
    public void OnChangeTabIndex(int index)
    {
        if (delegateChangeTabIndex != null) delegateChangeTabIndex(index);
    }

    public void OnAvatarChange()
    {
        if (delegateOnAvatarChange != null) delegateOnAvatarChange();
    }

    public void OnGoToShop()
    {
        if(delegateGoToShop != null) delegateGoToShop();
    }

    public void OnSpecialTimeChange(TimeSpan spaner)
    {
        if(delegateOnSpecialTimeChange  != null) delegateOnSpecialTimeChange(spaner);
    }

    /// <summary>
    /// The pack id and sale index are forwarded as a pair.
    /// </summary>
    public void OnSetSalePack(int idPack, int indexSale)
    {
        if (delegateSetSalePack != null) delegateSetSalePack(idPack, indexSale);
    }
}
