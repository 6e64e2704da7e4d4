/*
 * Drives the player vehicle's visual tilt and its Spine animations. Init caches input and the
 * skeleton, then starts a coroutine that tilts the vehicle about z from changes in horizontal
 * input until the ship wins. It also subscribes to swipe and die/continue events, which adjust the
 * tilt limit and whether input is read. The second Init also swaps in the vehicle's skeleton data,
 * current skin and shadow sprite. SetUpAni plays a one-shot climb or dive clip and queues the
 * matching looping clip.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;
using System.Collections.Generic;
using Spine;

public class AbsVehicleAni : MonoBehaviour
{
    private PlayerInput playerInput;
    Vector3 tempRotate;
    /// <summary>
    /// Tilt cap in degrees: 5 at start and while a swipe is in progress, 4 after a swipe ends.
    /// </summary>
    float maxRotate = 5f;
    /// <summary>
    /// Cleared on death and set again on continue; while false, the tilt code sees zero input and
    /// eases back.
    /// </summary>
    bool canGetInputDiection = true;
    /// <summary>
    /// Horizontal input at the last tilt change; the tilt is driven by the difference from this
    /// value.
    /// </summary>
    float dicOld;
    SkeletonAnimation animVehicle;
    [SpineAnimation("", "", true, false)]
    public string floatAnimation;
    [SpineAnimation("", "", true, false)]
    public string goDownAnimation;
    [SpineAnimation("", "", true, false)]
    public string goUpAnimation;
    [SpineAnimation("", "", true, false)]
    public string normalAnimation;
    [SerializeField]
    SpriteRenderer spriteShadow;
    ScenePlayController scenePlayController;
    float directionInputX;
    /// <summary>
    /// Must run before any tilt, since the coroutine reads playerInput and scenePlayController.
    /// </summary>
    public void Init(ScenePlayController sceneController)
    {
        this.scenePlayController = sceneController;
        playerInput = sceneController.playerInput;
        animVehicle = gameObject.GetComponent<SkeletonAnimation>();
        StartCoroutine(RotateVehicle());
        ListerEvent();
    }
    public void Init(ScenePlayController sceneController, int idVehicle)
    {
        Init(sceneController);

        // Maps the vehicle id to the index used by the skeleton and shadow resource lists.
        int indexVehicle = DataConfig.HASH_ID_VEHICLE[idVehicle];
        // The saved skin index is turned into a skin name through CAR_SKIN_NAME.
        int skin = DataController.instance.UserProfile.GetDataVehicle(idVehicle).currentSkin;
        animVehicle.skeletonDataAsset = DataController.instance.dataResource.listCarPlayAnim[indexVehicle];
        animVehicle.initialSkinName = StringHelper.CAR_SKIN_NAME[skin];
        // Rebuilds the skeleton so the new data asset and skin take effect, so it must come after
        // both are set.
        animVehicle.Initialize(true);
        spriteShadow.sprite = DataController.instance.dataResource.listShadowCar[indexVehicle];
    }

    public virtual void ListerEvent()
    {
        // The handlers are lambdas and are never removed, so each Init call adds another set.
        scenePlayController.playerInput.OnSwipeEnded += (Vector3 dic) =>
        {
            maxRotate = 4f;
        };
        scenePlayController.playerInput.OnSwipeStarted += (Vector3 dic) =>
        {
            maxRotate = 5f;
        };
        scenePlayController.evenGamePlayManager.OnDie += () =>
        {
            canGetInputDiection = false;
        };
        scenePlayController.evenGamePlayManager.OnPlayContinues += () =>
        {
            canGetInputDiection = true;
        };
    }

    IEnumerator RotateVehicle()
    {
        // Loops until the ship wins, waiting Yielders.Get(0.01f) between passes.
        while (!scenePlayController.shipController.stateParameterShip.isWin)
        {
            if (canGetInputDiection)
            {
                directionInputX = playerInput.direction.x;
            } else
            {
                directionInputX = 0;
            }
            // With unchanged or zero input, the tilt eases by 0.05 degrees per pass; dicOld keeps
            // its last value through zero input, so returning later to that same input causes no
            // new tilt.
            if (directionInputX == dicOld || directionInputX == 0)
            {
                if (tempRotate.z > 0.1f)
                {
                    tempRotate.z = tempRotate.z - 0.05f;
                } else
                {
                    tempRotate.z = tempRotate.z + 0.05f;
                }
                transform.localEulerAngles = tempRotate;
                yield return Yielders.Get(0.01f);
            } else
            {
                // Tilt opposes the change in input at three degrees per unit: input moving from 0
                // to 1 gives -3, and a jump of 2 gives -6, which is clamped to -5 during a swipe.
                tempRotate.z = -(directionInputX - dicOld) * 3f;
                if (Mathf.Abs(tempRotate.z) > maxRotate)
                {
                    tempRotate.z = tempRotate.z <= 0 ? -maxRotate : maxRotate;
                }
                transform.localEulerAngles = tempRotate;
                dicOld = directionInputX;
                yield return Yielders.Get(0.01f);
            }
        }

        yield break;
    }

    public void SetUpAni(TypeStateFly typeState)
    {
        if (typeState == TypeStateFly.GO_UP)
        {
            // SetAnimation replaces track 0 at once with the non-looping climb clip, and
            // AddAnimation with delay 0 queues the looping float clip to follow it; states other
            // than GO_UP and GO_DOWN change nothing.
            animVehicle.AnimationState.SetAnimation(0, goUpAnimation, false);
            animVehicle.AnimationState.AddAnimation(0, floatAnimation, true, 0f);
        } else if (typeState == TypeStateFly.GO_DOWN)
        {
            animVehicle.AnimationState.SetAnimation(0, goDownAnimation, false);
            animVehicle.AnimationState.AddAnimation(0, normalAnimation, true, 0f);
        }
    }
}
