using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the main menu's timed special offer: when the offer may show, it opens its panel, puts its
/// pack on sale in the shop and counts the time left down each second; at zero the offer ends.
/// The lobby's special button opens the panel again while the offer runs.
/// </summary>
public class SpecialOfferManager : MonoBehaviour
{
    private AbsSpecialOfferController currentOffer;
    private Coroutine coCountDown;

    public void Init(AbsSpecialOfferController offer)
    {
        currentOffer = offer;
        EventMainMenuManager.instance.delegateOnClickSpecial += OpenCurrentOffer;
        // The offer marks its pack as shown once it is set up, so whether it may show is asked
        // first.
        if (!offer.IsAllowShow())
            return;
        offer.InitConstant();
        coCountDown = StartCoroutine(I_CountDown(offer.GetTimeSpanCountDown()));
        EventMainMenuManager.instance.OnSetSalePack(offer.GetIdPack(), offer.GetIndexSpecialPackByLevel());
        OpenCurrentOffer();
    }

    private void OnDestroy()
    {
        if (EventMainMenuManager.instance != null)
            EventMainMenuManager.instance.delegateOnClickSpecial -= OpenCurrentOffer;
    }

    private void OpenCurrentOffer()
    {
        if (coCountDown == null)
            return;
        EventMainMenuManager.instance.OnClickOpenExtraPanel((int)currentOffer.indexUI, true);
    }

    private IEnumerator I_CountDown(TimeSpan timeRemain)
    {
        while (timeRemain > TimeSpan.Zero)
        {
            EventMainMenuManager.instance.OnSpecialTimeChange(timeRemain);
            yield return new WaitForSecondsRealtime(1f);
            timeRemain -= TimeSpan.FromSeconds(1);
        }
        coCountDown = null;
        EventMainMenuManager.instance.OnSpecialTimeChange(TimeSpan.Zero);
        EventMainMenuManager.instance.OnNewSpecialOfferCountDone();
    }

    /// <summary>
    /// The offer's pack is bought: the offer ends.
    /// </summary>
    public void OnCurrentPackBought()
    {
        if (coCountDown != null)
        {
            StopCoroutine(coCountDown);
            coCountDown = null;
        }
    }
}
