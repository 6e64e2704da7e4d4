// Stand-in for Spine's SkeletonDataAsset: a skeleton asset that holds only its animations' durations.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        [Serializable]
        public class Clip
        {
            public string name;
            public float duration;
        }

        public Clip[] animations;
    }

    public class AnimationReferenceAsset : ScriptableObject
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string animationName;

        public Animation Animation
        {
            // Rebuilt on every read here; Spine's asset caches its Animation.
            get { return new SkeletonData(skeletonDataAsset).FindAnimation(string.IsNullOrEmpty(animationName) ? name : animationName); }
        }

        public static implicit operator Animation(AnimationReferenceAsset asset)
        {
            return asset.Animation;
        }
    }
}
