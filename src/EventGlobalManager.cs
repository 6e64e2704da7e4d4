/*
 * A lazily created singleton, not tied to any scene object, that holds global UI and energy
 * delegates. Each On method calls its delegate only when one is assigned, so raising an event with
 * no subscriber does nothing. EnergyRegener drives the counter display and counter state events
 * through it.
 */
using System;
using UnityEngine;

public class EventGlobalManager
{
    public delegate void SimpleMethod();
    public SimpleMethod delegateExtraScreenClose;
    public SimpleMethod delegateMissionChange;

    public delegate void MethodWithBool(bool isBool);
    public MethodWithBool delegateSetStateCounterEnergy;

    public delegate void MethodWithTimeSpan(TimeSpan timeSpan);
    public MethodWithTimeSpan delegateOnCounterShow;

    public Action<AdsType, ShowResult> OnCompletedShowVideoReward;

    public delegate Transform GetTransform(TypeGift giftType);
    public GetTransform delegateGetRewardTrans;

    static EventGlobalManager instance;
    public static EventGlobalManager Instance
    {
        get
        {
            if (instance == null) instance = new EventGlobalManager();
            return instance;
        }
    }
    /// <summary>
    /// With the constructor private, Instance is the only way to get the object.
    /// </summary>
    private EventGlobalManager() { }
    public void OnExtraScreenClose()
    {
        if (delegateExtraScreenClose != null) delegateExtraScreenClose();
    }

    public void OnCounterShow(TimeSpan timeSpan)
    {
        if (delegateOnCounterShow != null) delegateOnCounterShow(timeSpan);
    }

    public Transform OnGetRewardTransform(TypeGift typeGift)
    {
        // When no provider is assigned, callers get null and must handle it.
        if (delegateGetRewardTrans != null) return delegateGetRewardTrans(typeGift);
        return null;
    }

    public void OnStateCounterEnergyChange(bool isShow)
    {
        if (delegateSetStateCounterEnergy != null) delegateSetStateCounterEnergy(isShow);
    }

    public void OnMissionChange()
    {
        if (delegateMissionChange != null) delegateMissionChange();
    }
    
}
