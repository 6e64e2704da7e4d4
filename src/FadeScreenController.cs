/*
 * Drives a full-screen fade through FadeScreenViewer: a delayed fade to colorFadeIn at game start,
 * a fade to colorFadeOut when a swipe starts, and back to colorFadeIn when it ends. Swipes are
 * ignored once the ship has won or died, and an accepted swipe before the delay ends cancels the
 * start fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class FadeScreenController : AbsSceneGamePlayController, IListenObserver
{
    [SerializeField]
    private Color colorFadeOut;
    [SerializeField]
    private Color colorFadeIn;
    [SerializeField]
    private float timeFade;

    private FadeScreenViewer fadeScreenViewer;
    /// <summary>
    /// Set by the first accepted swipe and never cleared, so the delayed start fade is skipped if a
    /// swipe came first.
    /// </summary>
    private bool touched = false;

    public override void InitConstant()
    {
        base.InitConstant();
        fadeScreenViewer = GetComponent<FadeScreenViewer>();

        InitFadeStart();
        InitListenObserver();
    }

    public void InitFadeStart()
    {
        // Fires half a second before the configured game start; with timeStartGame 3 the fade
        // begins after 2.5 seconds.
        StartCoroutine(I_InitFadeStart(DataController.instance.dataInput.timeStartGame - 0.5f));
    }

    private IEnumerator I_InitFadeStart(float timeDelay)
    {
        yield return Yielders.Get(timeDelay);
        if (!touched)
        {
            Fade(colorFadeIn, timeFade);
        }
    }

    public void InitListenObserver()
    {
        scenePlayController.playerInput.OnSwipeStarted += OnSwipeStarted;
        scenePlayController.playerInput.OnSwipeEnded += OnSwipeEnded;
    }

    private void OnSwipeStarted(Vector3 pos)
    {
        //check Game Over
        if (scenePlayController.shipController.stateParameterShip.isWin || scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }

        Fade(colorFadeOut, timeFade);
        touched = true;
    }

    private void OnSwipeEnded(Vector3 pos)
    {
        //check Game Over
        if (scenePlayController.shipController.stateParameterShip.isWin || scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }

        Fade(colorFadeIn, timeFade);
    }

    private void Fade(Color color, float time)
    {
        fadeScreenViewer.Fade(color, time);
    }
}
