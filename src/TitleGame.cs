/*
 * On Start, plays the appear animation once on track 0 of the Spine skeleton, then loops the idle
 * animation queued right after it.
 */
using UnityEngine;
using Spine.Unity;

public class TitleGame : MonoBehaviour
{
    public SkeletonAnimation skeletonAnimation;

    [SpineAnimation("", "", true, false)]
    public string appearAnimationName;

    [SpineAnimation("", "", true, false)]
    public string idleAnimationName;

    void Start()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, this.appearAnimationName, false);
        skeletonAnimation.AnimationState.AddAnimation(0, this.idleAnimationName, true, 0f);
    }
}
