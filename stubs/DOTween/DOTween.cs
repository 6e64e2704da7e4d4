// Stand-in for DOTween: tweens that advance on the engine's frame loop and ease to their end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only these eases exist in this stub, unlike DOTween, whose Ease also holds sine, quart,
    /// quint, expo, circ and elastic curves, among others.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, OutBounce }

    /// <summary>
    /// DOTween also has LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public static class DOTween
    {
        public static bool defaultTimeScaleIndependent;
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Tweener(null, duration, () =>
            {
                float from = getter();
                return e => setter(from + (endValue - from) * e);
            }));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T t) where T : Tween
        {
            t.timeIndependent = defaultTimeScaleIndependent;
            if (runner == null)
            {
                // A new runner means a new start of the engine: the old one's tweens went with it.
                tweens.Clear();
                var go = new GameObject("DOTween");
                runner = go.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (t.active && t.target == target)
                {
                    t.DoKill(complete);
                    n++;
                }
            }
            return n;
        }

        internal static void Update(float scaled, float unscaled)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                try
                {
                    if (t.target is UnityEngine.Object o && o == null) t.DoKill(false);
                    else t.Advance(t.timeIndependent ? unscaled : scaled);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: tween killed after an error: " + e);
                    t.DoKill(false);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    public abstract class Tween
    {
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        internal object target;
        internal float delay, duration, position, startTime;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool autoKill = true, active = true, started, completed, timeIndependent;
        internal Sequence owner;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        internal abstract void Startup();

        internal abstract void Apply(float eased);

        internal void Advance(float dt)
        {
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return;
                dt = -delay;
                delay = 0f;
            }
            Goto(position + dt);
        }

        internal void Goto(float pos)
        {
            if (completed) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            float full = FullDuration;
            bool done = pos >= full;
            position = done ? full : pos;
            int loop = done ? loops - 1 : (duration > 0f ? (int)(position / duration) : 0);
            float f = done || duration <= 0f ? 1f : (position - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1f - f;
            Apply(Evaluate(ease, f));
            if (onUpdate != null) onUpdate();
            if (!done) return;
            completed = true;
            if (owner == null && autoKill) active = false;
            if (onComplete != null) onComplete();
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete && loops >= 0) Goto(FullDuration);
            active = false;
        }

        static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> startup;
        Action<float> apply;

        internal Tweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            ease = Ease.OutQuad;
        }

        internal override void Startup()
        {
            apply = startup();
        }

        internal override void Apply(float eased)
        {
            apply(eased);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.owner = this;
            t.startTime = atPosition + t.delay;
            t.delay = 0f;
            children.Add(t);
            duration = Math.Max(duration, t.startTime + t.FullDuration);
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float eased)
        {
            float time = eased * duration;
            foreach (var t in children)
            {
                if (t.active && time >= t.startTime) t.Goto(time - t.startTime);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween
        {
            t.autoKill = autoKill;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null) t.DoKill(complete);
        }
    }
}
