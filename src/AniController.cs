/*
 * Plays movement, run and shooting Spine animations for a character and rotates its gun bone. Init
 * caches the gun bone and four move-animation durations. GoLeft and GoRight stretch those
 * durations to a requested time on track 0 and then queue a looping run. Shooting plays on other
 * tracks, so it layers over the movement.
 */
using Spine;
using Spine.Unity;
using Spine.Unity.AttachmentTools;
using System;
using UnityEngine;
using Event = Spine.Event;

public class AniController : MonoBehaviour
{
    public SkeletonAnimation skeletonAnimation;

    public AnimationReferenceAsset[] shoot;

    [SpineAnimation]
    public string goLeftAnimationName, goRightAnimationName, goLeft2AnimationName, goLeft2EndAnimationName, goRight2AnimationName, goRight2EndAnimationName, runAnimationName;

    [SpineAnimation]
    public Spine.Animation shootingAnim1;

    [SpineBone("", "skeletonAnimation")]
    public String sboneGun;
    public Bone boneGun;

    /// <summary>
    /// Native clip durations in seconds, filled by Init; GoLeft and GoRight divide them by the
    /// requested time.
    /// </summary>
    private float timePlayGoLeft, timePlayGoRight, timePlayGoLeft2, timePlayGoRight2;

    public virtual void Init()
    {
        // Init must run before GoLeft, GoRight or RotateGun, because until then the durations are
        // 0 and boneGun is null.
        boneGun = skeletonAnimation.Skeleton.FindBone(sboneGun);

        timePlayGoLeft = skeletonAnimation.Skeleton.Data.FindAnimation(goLeftAnimationName).Duration;
        timePlayGoRight = skeletonAnimation.Skeleton.Data.FindAnimation(goRightAnimationName).Duration;
        timePlayGoLeft2 = skeletonAnimation.Skeleton.Data.FindAnimation(goLeft2AnimationName).Duration;
        timePlayGoRight2 = skeletonAnimation.Skeleton.Data.FindAnimation(goRight2AnimationName).Duration;
    }

    public virtual void GoLeft(float timePlay)
    {
        skeletonAnimation.AnimationState.ClearTrack(0);
        // Requests under 0.5 s use the short clip, and longer ones use the long clip followed by
        // its end clip at normal speed. The timeScale makes the first clip last timePlay, so a 0.6
        // s clip with timePlay 0.3 gets timeScale 2.
        if (timePlay < 0.5f)
        {
            skeletonAnimation.AnimationState.SetAnimation(0, goLeftAnimationName, false).timeScale = timePlayGoLeft / timePlay;
        }
        else
        {
            skeletonAnimation.AnimationState.SetAnimation(0, goLeft2AnimationName, false).timeScale = timePlayGoLeft2 / timePlay;
            skeletonAnimation.AnimationState.AddAnimation(0, goLeft2EndAnimationName, false, 0);
        }
        // Run is queued last with delay 0, so it loops as soon as the move clips finish.
        skeletonAnimation.AnimationState.AddAnimation(0, runAnimationName, true, 0);
    }

    public virtual void GoRight(float timePlay)
    {
        // Same steps as GoLeft, using the right-hand clips and durations.
        skeletonAnimation.AnimationState.ClearTrack(0);
        if (timePlay < 0.5f)
        {
            skeletonAnimation.AnimationState.SetAnimation(0, goRightAnimationName, false).timeScale = timePlayGoRight / timePlay;
        }
        else
        {
            skeletonAnimation.AnimationState.SetAnimation(0, goRight2AnimationName, false).timeScale = timePlayGoRight2 / timePlay;
            skeletonAnimation.AnimationState.AddAnimation(0, goRight2EndAnimationName, false, 0);
        }
        skeletonAnimation.AnimationState.AddAnimation(0, runAnimationName, true, 0);
    }

    /// <summary>
    /// Set the run only mode.
    /// </summary>
    public virtual void RunMode()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, runAnimationName, true);
    }

    /// <summary>
    /// Changes the skin.
    /// </summary>
    public virtual void ChangeSkin(string skinName)
    {
        skeletonAnimation.skeleton.SetSkin(skinName);
    }

    /// <summary>
    /// Rotates the gun.
    /// </summary>
    public virtual void RotateGun(float angle)
    {
        if (boneGun != null)
        {
            // Overwrites the bone's local rotation, and does nothing if sboneGun named no bone or
            // Init has not run.
            boneGun.Rotation = angle;
        }
    }

    /// <summary>
    /// Shoot the specified layerShot  indexAniShot.
    /// </summary>
    public virtual void Shoot(int layerShot,int indexAniShot, bool loop = false)
    {
        // layerShot is the Spine track index, so any track other than 0 leaves the movement on
        // track 0 playing; indexAniShot must lie within shoot.
        skeletonAnimation.AnimationState.SetAnimation(layerShot, shoot[indexAniShot], loop);
    }

    /// <summary>
    /// Queues the specified shot animation on the specified layer.
    /// </summary>
    public virtual void AddShoot(int layerShot, int indexAniShot, bool loop = false)
    {
        skeletonAnimation.AnimationState.AddAnimation(layerShot, shoot[indexAniShot], loop, 0);
    }

    /// <summary>
    /// Shoots with the first shot animation on layer 1.
    /// </summary>
    public virtual void Shoot(bool loop = false)
    {
        skeletonAnimation.AnimationState.SetAnimation(1, shoot[0], loop);
    }
}
