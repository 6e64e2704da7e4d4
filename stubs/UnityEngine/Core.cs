// Stand-in for UnityEngine's inspector attributes, Debug, Application, Screen, SystemInfo and Time.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class SerializeReference : Attribute { }
    public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class MinAttribute : PropertyAttribute { public readonly float min; public MinAttribute(float min) { this.min = min; } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
        public RequireComponent(Type t, Type t1, Type t2) { m_Type0 = t; m_Type1 = t1; m_Type2 = t2; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ImageEffectOpaque : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } public ContextMenu(string itemName, bool isValidateFunction) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ContextMenuItemAttribute : PropertyAttribute { public ContextMenuItemAttribute(string name, string function) { } }

    public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>Quiet unless the environment variable UNITY_LOG is set (then written to stderr).</summary>
    public static class Debug
    {
        static readonly bool on = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_LOG"));
        static void Write(string kind, object m) { if (on) Console.Error.WriteLine(kind + m); }
        public static void Log(object message) => Write("", message);
        public static void Log(object message, Object context) => Write("", message);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));
        public static void LogException(Exception e) => Write("Exception: ", e);
        public static void LogException(Exception e, Object context) => Write("Exception: ", e);
        public static void Assert(bool condition) { if (!condition) Write("Assert: ", "failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("Assert: ", message); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float duration = 0) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c, float duration = 0) { }
        /// <summary>
        /// Always true here; in Unity it is true only in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => true;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string persistent = Path.Combine(AppContext.BaseDirectory, "persistent");
        /// <summary>Where PlayerPrefs and save files go; the start and the tests set it.</summary>
        public static string persistentDataPath
        {
            get => persistent;
            set { if (persistent != value) { persistent = value; PlayerPrefs.ResetCache(); } }
        }
        public static string dataPath => AppContext.BaseDirectory;
        /// <summary>
        /// Plain fields here that tests may set; Unity's Application gives read-only properties
        /// that report the real build and device.
        /// </summary>
        public static string version = "1.0";
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static bool isEditor => false;
        public static bool isMobilePlatform => true;
        public static bool isPlaying => true;
        public static int targetFrameRate = -1;
        /// <summary>True once the game called Quit (the start may stop then).</summary>
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; }
        public static void Quit(int code) { quitRequested = true; }
        /// <summary>
        /// Nothing is opened; the address is only kept in lastOpenedURL, where Unity passes it to
        /// the system.
        /// </summary>
        public static void OpenURL(string url) { lastOpenedURL = url; }
        public static string lastOpenedURL;
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static float dpi = 320;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int sleepTimeout;
        public static bool fullScreen = true;
        public static Rect safeArea => new Rect(0, 0, width, height);
        /// <summary>
        /// Applies at once and ignores full; Unity switches at the end of the frame and also sets
        /// full-screen mode.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed strings here; Unity reads these from the device.
        /// </summary>
        public static string deviceUniqueIdentifier => "stub-device";
        public static string deviceModel => "Stub";
        public static string operatingSystem => "Android OS 10";
    }

    /// <summary>Fixed steps of 1/60 s scaled by timeScale; advanced by the frame loop only.</summary>
    public static class Time
    {
        public const float Step = 1f / 60f;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        internal static double now, unscaledNow;
        public static float time => (float)now;
        public static float unscaledTime => (float)unscaledNow;
        /// <summary>
        /// Moves in steps of 1/60 s per frame, not with the wall clock as in Unity, so it stands
        /// still within a frame.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaledNow;
        public static float timeSinceLevelLoad => (float)(now - levelLoadTime);
        internal static double levelLoadTime;
        public static float fixedDeltaTime = Step;
        public static float fixedUnscaledDeltaTime => Step;
        public static float fixedTime => (float)now;
        public static float maximumDeltaTime = 1f / 3f;
        public static int frameCount { get; internal set; }
        internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = 0; now = unscaledNow = levelLoadTime = 0; frameCount = 0; fixedDeltaTime = Step; }
        internal static void Advance()
        {
            frameCount++; unscaledDeltaTime = Step; deltaTime = Step * Math.Max(0, timeScale);
            now += deltaTime; unscaledNow += 1.0 / 60;
        }
    }
}
