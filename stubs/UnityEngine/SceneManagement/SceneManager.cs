// Stand-in for UnityEngine.SceneManagement: scenes are built by the actions the start registers (Engine.RegisterScene).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal Action onActivate;
        public bool isDone => done;
        public float progress => done ? 1 : 0.9f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed { add { if (done) value(this); else onDone += value; } remove { onDone -= value; } }
        Action<AsyncOperation> onDone;
        internal void Finish() { done = true; onDone?.Invoke(this); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int id;
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => id != 0 && SceneManager.activeId == id || id == -1;
        public bool IsValid() => id != 0;
        public string path => name;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() { var i = id; return Engine.roots.Where(r => r.sceneId == i && !r.destroyed).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a.id == b.id;
        public static bool operator !=(Scene a, Scene b) => a.id != b.id;
        public override bool Equals(object o) => o is Scene s && s.id == id;
        public override int GetHashCode() => id;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> order = new List<string>();
        static string activeName = "";
        static int nextId = 1;
        internal static int activeId = 1;
        static readonly List<(string name, AsyncOperation op)> pending = new List<(string, AsyncOperation)>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static void Register(string name, Action build) { builders[name] = build; if (!order.Contains(name)) order.Add(name); }
        internal static void Reset() { builders.Clear(); order.Clear(); pending.Clear(); activeName = ""; activeId = ++nextId; sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
        internal static Scene SceneOf(GameObject go) { var r = go.transform.root.go; return r.sceneId == -1 ? new Scene { id = -1, name = "DontDestroyOnLoad", buildIndex = -1 } : r.sceneId == activeId ? GetActiveScene() : new Scene { id = r.sceneId, name = "", buildIndex = -1 }; }

        /// <summary>
        /// Always 1, unlike Unity, which counts every loaded scene, additive ones included.
        /// </summary>
        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => order.Count;
        public static Scene GetActiveScene() => new Scene { id = activeId, name = activeName, buildIndex = order.IndexOf(activeName) };
        public static Scene GetSceneByName(string name) => name == activeName ? GetActiveScene() : default;
        public static Scene GetSceneAt(int index) => GetActiveScene();
        /// <summary>
        /// Changes nothing and returns true only for the scene already active, unlike Unity, which
        /// can make any loaded scene active.
        /// </summary>
        public static bool SetActiveScene(Scene scene) => scene.id == activeId;

        /// <summary>Loads at the end of the current frame (at once when called between frames, as the start does).</summary>
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(order[sceneBuildIndex]);
        /// <summary>
        /// The mode is ignored: every load replaces the current scene and sceneLoaded reports
        /// Single, unlike Unity, where Additive keeps the scenes already loaded.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(sceneName)) { Engine.Report("Scene '" + sceneName + "' couldn't be loaded because it has not been registered."); return; }
            if (Engine.inFrame || loading) pending.Add((sceneName, new AsyncOperation())); else { Load(sceneName, null); RunPending(); }
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(order[sceneBuildIndex]);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(sceneName)) { Engine.Report("Scene '" + sceneName + "' couldn't be loaded because it has not been registered."); return null; }
            var op = new AsyncOperation();
            pending.Add((sceneName, op));
            return op;
        }
        /// <summary>
        /// Unloads nothing and returns a finished operation, unlike Unity, which unloads the named
        /// scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => new AsyncOperation { done = true };

        internal static void RunPending()
        {
            while (pending.Count > 0)
            {
                var i = pending.FindIndex(p => p.op.allowSceneActivation);
                if (i < 0) return;
                var (name, op) = pending[i];
                pending.RemoveRange(0, i + 1);
                Load(name, op);
            }
        }
        static bool loading;
        static void Load(string name, AsyncOperation op)
        {
            loading = true;
            try { LoadNow(name, op); } finally { loading = false; }
        }
        static void LoadNow(string name, AsyncOperation op)
        {
            var old = GetActiveScene();
            foreach (var r in Engine.roots.ToArray()) if (r.sceneId != -1) Engine.DestroyNow(r);
            try { if (activeName != "") sceneUnloaded?.Invoke(old); } catch (Exception e) { Engine.Report(e); }
            activeName = name; activeId = ++nextId; Time.levelLoadTime = Time.now;
            Engine.BeginDefer();
            try { builders[name](); }
            catch (Exception e) { Engine.Report(e); }
            finally { Engine.EndDefer(); }
            var scene = GetActiveScene();
            try { activeSceneChanged?.Invoke(old, scene); sceneLoaded?.Invoke(scene, LoadSceneMode.Single); op?.Finish(); }
            catch (Exception e) { Engine.Report(e); }
        }
    }
}
