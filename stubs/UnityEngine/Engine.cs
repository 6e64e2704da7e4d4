// The host's handle on the engine stand-in: used by the start in player/ and by the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>The folder Resources.Load reads; default &lt;AppContext.BaseDirectory&gt;/Resources.</summary>
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Exceptions caught from game callbacks (and engine errors Unity would log), as text.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Destroys every object (DontDestroyOnLoad ones too) and clears scenes, input, time, coroutines, invokes, caches and Errors.</summary>
        public static void Reset()
        {
            PlayerPrefs.Flush();
            deferDepth = 0; pendingWake.Clear();
            foreach (var go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); behaviours.Clear(); toDestroy.Clear(); timedDestroy.Clear();
            coroutines.Clear(); invokes.Clear(); inFrame = false;
            SceneManager.Reset(); Input.Reset(); Time.Reset(); Physics2D.Reset(); Camera.all.Clear();
            PlayerPrefs.ResetCache(); Resources.ClearCache(); Random.InitState(0);
            Application.quitRequested = false;
            Errors.Clear();
        }

        /// <summary>Registers the action that builds a scene's root GameObjects, for SceneManager.LoadScene(name).</summary>
        public static void RegisterScene(string name, Action build) => SceneManager.Register(name, build);

        /// <summary>Runs one frame of 1/60 s (scaled by Time.timeScale).</summary>
        public static void Frame()
        {
            if (inFrame) throw new InvalidOperationException("Engine.Frame called from inside a frame");
            inFrame = true;
            try { RunFrame(); } finally { inFrame = false; }
        }

        /// <summary>Runs frames for that many unscaled seconds (at least one frame).</summary>
        public static void Wait(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds * 60));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Finger down at a screen point: Began on the next frame, then Stationary.</summary>
        public static void Touch(float x, float y) => Input.Queue(0, x, y);
        /// <summary>The finger moves: Moved with a delta.</summary>
        public static void Drag(float x, float y) => Input.Queue(1, x, y);
        /// <summary>Finger up: Ended for one frame, then no touch.</summary>
        public static void Release() => Input.Queue(2, 0, 0);

        /// <summary>Every live GameObject: each root followed by its hierarchy; scene roots first, then DontDestroyOnLoad ones.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.Where(r => r.sceneId != -1).Concat(roots.Where(r => r.sceneId == -1))) Walk(r, list);
            return list;
        }
        static void Walk(GameObject go, List<GameObject> list)
        {
            if (go.destroyed) return;
            list.Add(go);
            foreach (var ch in go.transform.children) Walk(ch.go, list);
        }

        /// <summary>The screen as text (UnityEngine.ScreenDump).</summary>
        public static string Screen() => ScreenDump.Dump();
        /// <summary>Presses the active, pressable button named so (or at a path suffix Parent/Child); null on success, else the error.</summary>
        public static string Tap(string nameOrPath) => ScreenDump.Tap(nameOrPath);
        /// <summary>Sets the active, interactable slider named so (or at a path suffix) to the value, firing its onValueChanged; null on success, else the error.</summary>
        public static string Slide(string nameOrPath, float value) => ScreenDump.Slide(nameOrPath, value);
    }
}
