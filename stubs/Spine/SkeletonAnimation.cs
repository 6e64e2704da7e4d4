// Stand-in for Spine's SkeletonAnimation and SkeletonGraphic: a skeleton whose AnimationState runs on the frame loop.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public float timeScale = 1f;
        [NonSerialized] public Skeleton skeleton;
        [NonSerialized] Spine.AnimationState state;

        public Skeleton Skeleton { get { Initialize(false); return skeleton; } }

        public Spine.AnimationState AnimationState { get { Initialize(false); return state; } }

        public void Initialize(bool overwrite)
        {
            if (!overwrite && skeleton != null) return;
            // A null skeletonDataAsset still gives a skeleton here, with 1 s animations; Spine
            // leaves the component uninitialized instead.
            skeleton = SkeletonGraphic.NewSkeleton(skeletonDataAsset, initialSkinName);
            state = new Spine.AnimationState(skeleton.Data);
        }

        void Awake()
        {
            Initialize(false);
        }

        void Update()
        {
            // Only the state's timers advance here; Spine also applies the state to pose the
            // skeleton.
            if (state != null) state.Update(Time.deltaTime * timeScale);
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public float timeScale = 1f;
        [NonSerialized] Skeleton skeleton;
        [NonSerialized] Spine.AnimationState state;

        public Skeleton Skeleton { get { Initialize(false); return skeleton; } }

        public Spine.AnimationState AnimationState { get { Initialize(false); return state; } }

        public void Initialize(bool overwrite)
        {
            if (!overwrite && skeleton != null) return;
            skeleton = NewSkeleton(skeletonDataAsset, initialSkinName);
            state = new Spine.AnimationState(skeleton.Data);
        }

        void Update()
        {
            if (state != null) state.Update(Time.deltaTime * timeScale);
        }

        internal static Skeleton NewSkeleton(SkeletonDataAsset asset, string skinName)
        {
            var skeleton = new Skeleton(new SkeletonData(asset));
            if (!string.IsNullOrEmpty(skinName)) skeleton.SetSkin(skinName);
            return skeleton;
        }
    }
}
