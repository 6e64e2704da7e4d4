// Stand-in for the Spine runtime core: skeleton data, skins, bones and a timed AnimationState.
using System;
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public enum TransformMode { Normal, OnlyTranslation, NoRotationOrReflection, NoScale, NoScaleOrReflection }

    public static class MathUtils
    {
        public const float PI = 3.1415927f;

        public static float Sin(float radians) => (float)Math.Sin(radians);

        public static float Cos(float radians) => (float)Math.Cos(radians);

        public static float SinDeg(float degrees) => (float)Math.Sin(degrees * PI / 180f);

        public static float CosDeg(float degrees) => (float)Math.Cos(degrees * PI / 180f);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; }

        public float Duration { get; set; }
    }

    public class Event
    {
    }

    public class BoneData
    {
        public string name;
        public BoneData parent;
        public float x, y, rotation, scaleX = 1f, scaleY = 1f, shearX, shearY;
        public TransformMode transformMode;
    }

    public class Bone
    {
        public string name;
        public float x, y, rotation, scaleX = 1f, scaleY = 1f, shearX, shearY;

        public float Rotation { get { return rotation; } set { rotation = value; } }
    }

    public class Skin
    {
        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class SkeletonData
    {
        readonly Dictionary<string, float> durations = new Dictionary<string, float>();

        internal SkeletonData(Spine.Unity.SkeletonDataAsset asset)
        {
            if (asset == null || asset.animations == null) return;
            foreach (var a in asset.animations)
            {
                if (a != null && a.name != null) durations[a.name] = a.duration;
            }
        }

        public Animation FindAnimation(string animationName)
        {
            float duration;
            // An unknown or null name gives a 1 s animation here, so SetAnimation and AddAnimation
            // never fail on a name; Spine's FindAnimation returns null for an unknown name and
            // throws on null, and SetAnimation then throws.
            return new Animation(animationName, durations.TryGetValue(animationName ?? "", out duration) ? duration : 1f);
        }
    }

    public class Skeleton
    {
        readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; }

        public Skin Skin { get; set; }

        public void SetSkin(string skinName)
        {
            // Any name makes a fresh Skin here; Spine throws when the skeleton data has no skin of
            // that name.
            Skin = skinName == null ? null : new Skin(skinName);
        }

        public Bone FindBone(string boneName)
        {
            if (string.IsNullOrEmpty(boneName)) return null;
            Bone bone;
            // An unknown name makes and keeps a new bone here, where Spine returns null.
            if (!bones.TryGetValue(boneName, out bone)) bones[boneName] = bone = new Bone { name = boneName };
            return bone;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal int completions;
        public float timeScale = 1f;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public event TrackEntryDelegate Start, End, Complete;

        public int TrackIndex { get; }

        public Animation Animation { get; }

        public bool Loop { get; set; }

        public float Delay { get; set; }

        public float TrackTime { get; set; }

        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        internal void Fire(int kind)
        {
            var handler = kind == 0 ? Start : kind == 1 ? Complete : End;
            if (handler != null) handler(this);
        }
    }

    public class AnimationState
    {
        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public event TrackEntryDelegate Start, End, Complete;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, data.FindAnimation(animationName), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            ClearTrack(trackIndex);
            var entry = new TrackEntry(trackIndex, animation, loop);
            SetCurrent(entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            return AddAnimation(trackIndex, data.FindAnimation(animationName), loop, delay);
        }

        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            var entry = new TrackEntry(trackIndex, animation, loop);
            TrackEntry last = trackIndex < tracks.Count ? tracks[trackIndex] : null;
            if (last == null)
            {
                entry.Delay = delay;
                SetCurrent(entry);
                return entry;
            }
            while (last.next != null) last = last.next;
            if (delay <= 0f)
            {
                float d = last.Animation.Duration;
                // No mix duration is subtracted from the delay as in Spine, since this stub has no
                // mixing.
                delay += d <= 0f ? last.TrackTime : last.Loop ? d * (1 + (int)(last.TrackTime / d)) : Math.Max(d, last.TrackTime);
            }
            entry.Delay = delay;
            last.next = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count || tracks[trackIndex] == null) return;
            var entry = tracks[trackIndex];
            tracks[trackIndex] = null;
            Fire(entry, 2);
        }

        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                var e = tracks[i];
                if (e == null) continue;
                float dt = delta * e.timeScale;
                if (e.Delay > 0f)
                {
                    e.Delay -= dt;
                    if (e.Delay > 0f) continue;
                    dt = -e.Delay;
                    e.Delay = 0f;
                }
                e.TrackTime += dt;
                float d = e.Animation.Duration;
                int done = e.TrackTime < d ? 0 : e.Loop && d > 0f ? (int)(e.TrackTime / d) : 1;
                while (e.completions < done && tracks[i] == e)
                {
                    e.completions++;
                    Fire(e, 1);
                }
                var next = e.next;
                if (tracks[i] != e || next == null || e.TrackTime < next.Delay) continue;
                next.TrackTime = e.TrackTime - next.Delay;
                next.Delay = 0f;
                // The switch is instant here: End fires for the old entry, then Start for the
                // next; Spine blends the two, fires Interrupt first and End only when the mix
                // finishes.
                tracks[i] = null;
                Fire(e, 2);
                if (tracks[i] == null) SetCurrent(next);
            }
        }

        void SetCurrent(TrackEntry entry)
        {
            while (tracks.Count <= entry.TrackIndex) tracks.Add(null);
            tracks[entry.TrackIndex] = entry;
            Fire(entry, 0);
        }

        void Fire(TrackEntry entry, int kind)
        {
            entry.Fire(kind);
            var handler = kind == 0 ? Start : kind == 1 ? Complete : End;
            if (handler != null) handler(entry);
        }
    }
}
