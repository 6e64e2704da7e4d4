// Stand-in for Unity's player loop: object registry, Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/OnDisable/OnDestroy,
// coroutines and their yield instructions, Invoke, end-of-frame Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal IEnumerator root; internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal WaitKind kind; internal double until; internal object on; internal int frame; internal long stamp; internal bool done;
    }
    internal enum WaitKind { Frame, Scaled, EndOfFrame, Fixed, Routine, Async }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => !p(); }
    public sealed class WaitWhile : CustomYieldInstruction { readonly Func<bool> p; public WaitWhile(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => p(); }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double until = -1; public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        /// <summary>
        /// Unity measures this wait against Time.realtimeSinceStartup; here the deadline is set and
        /// checked against the stub's Time.unscaledNow.
        /// </summary>
        public override bool keepWaiting { get { if (until < 0) until = Time.unscaledNow + waitTime - 1e-6; if (Time.unscaledNow < until) return true; until = -1; return false; } }
    }

    public static partial class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(Object obj, double at)> timedDestroy = new List<(Object, double)>();
        static List<Component> pendingWake = new List<Component>();
        static int deferDepth;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public double at; public float rate; }
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static long stamp;
        internal static bool inFrame;

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == args) { m = mi; break; }
            if (m == null && args > 0) m = Find(type, name, 0);
            return methods[(type, name, args)] = m;
        }
        /// <summary>Calls a message method (any access, declared on the type or a base); exceptions go to Errors.</summary>
        internal static object Call(Object target, string name, object[] args, bool wantResult = false)
        {
            var m = Find(target.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                var r = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
                if (!wantResult && r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
                return r;
            }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (Exception e) { Report(e); }
            return null;
        }
        internal static void Report(Exception e)
        {
            var lines = (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains(" System.Reflection.") && !l.Contains(" InvokeStub_"));
            Report(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", lines).TrimEnd());
        }
        internal static void Report(string text)
        {
            Errors.Add(text);
            if (Errors.Count > 1000) Errors.RemoveAt(0);
            Console.Error.WriteLine(text);
        }
        static void Message(Component c, string name) { if (c is MonoBehaviour) Call(c, name, Array.Empty<object>()); }

        // ---- components and activation ----
        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            if (c is Transform t && go.comps.Count > 0 && go.comps[0] is Transform old)
            {   // a RectTransform takes the place of the plain Transform
                t.CopyFrom(old); t.m_Parent = old.m_Parent; t.children.AddRange(old.children);
                foreach (var ch in t.children) ch.m_Parent = t;
                if ((object)t.m_Parent != null) t.m_Parent.children[t.m_Parent.children.IndexOf(old)] = t;
                go.comps[0] = t; old.destroyed = true; old.go = null;
                return;
            }
            go.comps.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is ColliderBase cb) Physics2D.colliders.Add(cb);
            if (c is Camera cam) Camera.all.Add(cam);
        }
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (!Object.Alive(go) || type == null) return null;
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(RectTransform) && go.transform is RectTransform rt) return rt;
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) { Report("AddComponent: cannot add " + type); return null; }
            deferDepth++;
            try
            {
                foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (var rt2 in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (rt2 != null && go.GetComponent(rt2) == null && !rt2.IsAbstract) AddComponent(go, rt2);
                Component c;
                try { c = (Component)Activator.CreateInstance(type, true); }
                catch (Exception e) { Report(e.InnerException ?? e); return null; }
                Attach(go, c);
                Refresh(c);
                Serial.Fill(c);
                return c;
            }
            finally { EndDefer(); }
        }
        internal static void BeginDefer() => deferDepth++;
        internal static void EndDefer()
        {
            if (--deferDepth > 0) return;
            while (pendingWake.Count > 0)
            {
                var batch = pendingWake; pendingWake = new List<Component>();
                foreach (var c in batch) { c.queued = false; Refresh(c); }
            }
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable state in line with its GameObject and enabled flag.</summary>
        internal static void Refresh(Component c)
        {
            if (c.destroyed || (object)c.go == null) return;
            bool active = c.go.activeInHierarchy, live = active && c.IsEnabled;
            if ((active && !c.awoken) || (live && !c.onEnabled))
            {
                if (deferDepth > 0) { if (!c.queued) { c.queued = true; pendingWake.Add(c); } return; }
                if (!c.awoken)
                {
                    c.awoken = true; Message(c, "Awake");
                    if (c.destroyed || !c.go.activeInHierarchy) return;
                }
                if (c.IsEnabled && !c.onEnabled) { c.onEnabled = true; Message(c, "OnEnable"); }
            }
            else if (!live && c.onEnabled) { c.onEnabled = false; Message(c, "OnDisable"); }
            if (!active && coroutines.Count > 0 && c is MonoBehaviour mb) StopCoroutines(mb, x => true);
        }
        internal static void RefreshTree(GameObject go)
        {
            foreach (var c in go.comps.ToArray()) Refresh(c);
            foreach (var ch in go.transform.children.ToArray()) RefreshTree(ch.go);
        }

        // ---- destroying ----
        internal static void QueueDestroy(Object o, float t)
        {
            if (t > 0) { timedDestroy.Add((o, Time.now + t - 1e-6)); return; }
            if (!o.destroyQueued) { o.destroyQueued = true; toDestroy.Add(o); }
        }
        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is Component c && !(o is Transform)) { Disable(c); Finish(c); if ((object)c.go != null) RemoveRef(c.go.comps, c); return; }
            // Destroying a Transform here destroys its whole GameObject and hierarchy, whereas
            // Unity refuses to destroy a Transform and logs an error telling the caller to destroy
            // the GameObject instead.
            var go = o as GameObject ?? (o as Transform)?.go;
            if (go == null) { o.destroyed = true; return; }
            var all = new List<GameObject>(); Collect(go, all);
            foreach (var g in all) foreach (var comp in g.comps.ToArray()) Disable(comp);
            var t = go.transform;
            if ((object)t.m_Parent != null) RemoveRef(t.m_Parent.children, t); else RemoveRef(roots, go);
            foreach (var g in all) { foreach (var comp in g.comps.ToArray()) Finish(comp); g.destroyed = true; }
        }
        internal static void RemoveRef<T>(List<T> list, T item) where T : class { var i = list.FindIndex(x => ReferenceEquals(x, item)); if (i >= 0) list.RemoveAt(i); }
        static void Collect(GameObject go, List<GameObject> all) { all.Add(go); foreach (var ch in go.transform.children) Collect(ch.go, all); }
        static void Disable(Component c) { if (c.onEnabled) { c.onEnabled = false; Message(c, "OnDisable"); } if (c is MonoBehaviour mb) StopCoroutines(mb, x => true); }
        static void Finish(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken) Message(c, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb) invokes.RemoveAll(i => i.owner == (object)mb);
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (typeof(GameObject).IsAssignableFrom(type)) return AllObjects().Where(g => includeInactive || g.activeInHierarchy);
            return AllObjects().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.Own(type));
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy) { Report("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); return null; }
            var co = new Coroutine { owner = owner, root = routine, method = method };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines) if (co.owner == (object)owner && which(co)) co.done = true;
            coroutines.RemoveAll(c => c.done);
        }
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek(); bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.done = true; break; }
                if (co.done) break;
                if (!more) { co.stack.Pop(); if (co.stack.Count == 0) co.done = true; continue; }
                var y = top.Current;
                co.frame = Time.frameCount; co.stamp = stamp; co.on = y;
                switch (y)
                {
                    case WaitForSeconds w: co.kind = WaitKind.Scaled; co.until = Time.now + w.seconds - 1e-6; return;
                    case WaitForEndOfFrame _: co.kind = WaitKind.EndOfFrame; return;
                    case WaitForFixedUpdate _: co.kind = WaitKind.Fixed; return;
                    case Coroutine c: co.kind = c.done ? WaitKind.Frame : WaitKind.Routine; return;
                    case AsyncOperation _: co.kind = WaitKind.Async; return;
                    case IEnumerator e: co.stack.Push(e); continue;
                    default: co.kind = WaitKind.Frame; return;
                }
            }
            coroutines.Remove(co);
        }
        static void ResumeCoroutines(params WaitKind[] kinds)
        {
            var now = ++stamp;
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.stamp >= now || Array.IndexOf(kinds, co.kind) < 0) continue;
                if (!Object.Alive(co.owner) || !co.owner.go.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                bool ready = co.kind switch
                {
                    WaitKind.Frame => co.frame < Time.frameCount,
                    WaitKind.Scaled => co.frame < Time.frameCount && Time.now >= co.until,
                    WaitKind.Routine => ((Coroutine)co.on).done,
                    WaitKind.Async => ((AsyncOperation)co.on).isDone,
                    _ => true,
                };
                if (ready) Step(co);
            }
        }
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            if (Find(owner.GetType(), method, 0) == null) { Report("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.now + Math.Max(0, time) - 1e-6, rate = rate });
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.now < i.at) continue;
                if (!Object.Alive(i.owner)) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                Call(i.owner, i.method, Array.Empty<object>());
            }
        }

        // ---- the frame ----
        static MonoBehaviour[] Live() => behaviours.Where(b => b.onEnabled && !b.destroyed).ToArray();
        static void RunStarts()
        {
            foreach (var b in Live()) if (!b.started && b.onEnabled) { b.started = true; Call(b, "Start", Array.Empty<object>()); }
        }
        static void Run(string message)
        {
            foreach (var b in Live()) if (b.started && b.onEnabled) Call(b, message, Array.Empty<object>());
        }
        static void RunFrame()
        {
            Time.Advance();
            foreach (var d in timedDestroy.ToArray()) if (Time.now >= d.at) { timedDestroy.Remove(d); Object.Destroy(d.obj); }
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate, the physics step and the WaitForFixedUpdate resumptions run exactly
            // once per frame here, whereas Unity runs them zero or more times per frame to keep
            // pace with Time.fixedDeltaTime.
            Run("FixedUpdate");
            Physics2D.Step();
            ResumeCoroutines(WaitKind.Fixed);
            RunStarts();
            Run("Update");
            ResumeCoroutines(WaitKind.Frame, WaitKind.Scaled, WaitKind.Routine, WaitKind.Async);
            RunInvokes();
            Run("LateUpdate");
            // WaitForEndOfFrame coroutines resume here before the queued Destroy calls are carried
            // out in EndOfFrame; Unity carries out delayed destruction before rendering and
            // resumes WaitForEndOfFrame only after every camera has rendered.
            ResumeCoroutines(WaitKind.EndOfFrame);
            EndOfFrame();
        }
        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToArray(); toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
            SceneManager.RunPending();
            PlayerPrefs.Flush();
        }
    }
}
