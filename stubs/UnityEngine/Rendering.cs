// Stand-in for Unity's rendering components as plain holders of their values: Renderer, SpriteRenderer, MeshRenderer,
// LineRenderer, TrailRenderer, ParticleSystem, Animator, Animation, Camera, Graphics, GUIText. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds each rendering value as set, and a few members derive simple state from the transform
    /// and the play time.
    /// </summary>
    public class Renderer : Component
    {
        Material[] mats;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This is only enabled and active here, unlike Unity, where it also needs some camera to
        /// see the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public Material sharedMaterial { get => mats?.FirstOrDefault(); set => mats = new[] { value }; }
        /// <summary>
        /// This returns the shared material here, unlike Unity, which gives the renderer its own
        /// copy.
        /// </summary>
        public Material material { get => sharedMaterial ??= new Material { m_Name = name }; set => sharedMaterial = value; }
        public Material[] sharedMaterials { get => mats ?? new Material[0]; set => mats = value; }
        public Material[] materials { get => sharedMaterials; set => mats = value; }
        /// <summary>
        /// This is a box of the absolute lossy scale here, unlike Unity, which uses the mesh's
        /// bounds.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, lossy);
        Vector3 lossy { get { var s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
    }
    public class MeshRenderer : Renderer { }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }
    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
        public SpriteMaskInteraction maskInteraction { get; set; }
        public override Bounds bounds
        {
            get { var s = transform.lossyScale; var b = sprite != null ? sprite.bounds.size : Vector3.one; return new Bounds(transform.position, new Vector3(Math.Abs(b.x * s.x), Math.Abs(b.y * s.y), 0)); }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        public void SetPositions(Vector3[] positions) => points = (Vector3[])positions.Clone();
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public float widthMultiplier { get; set; } = 1;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
    }
    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5;
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public bool emitting { get; set; } = true;
        public void Clear() { }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing, paused;
        float startedAt;
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float v) => new MinMaxCurve(v);
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
        public sealed class MainModule
        {
            public float duration { get; set; } = 1;
            public bool loop { get; set; }
            public MinMaxCurve startLifetime { get; set; } = 1;
            public MinMaxCurve startSpeed { get; set; } = 1;
            public MinMaxCurve startSize { get; set; } = 1;
            public MinMaxGradient startColor { get; set; } = Color.white;
            public float simulationSpeed { get; set; } = 1;
            public bool playOnAwake { get; set; } = true;
        }
        public sealed class EmissionModule { public bool enabled { get; set; } = true; public MinMaxCurve rateOverTime { get; set; } = 10; }
        public MainModule main { get; } = new MainModule();
        public EmissionModule emission { get; } = new EmissionModule();
        public bool isPlaying => playing && !paused && (main.loop || Time.time - startedAt < main.duration + main.startLifetime.constant);
        public bool isPaused => paused;
        public bool isStopped => !isPlaying && !paused;
        public bool isEmitting => isPlaying;
        public float time => playing ? Time.time - startedAt : 0;
        /// <summary>
        /// The count is 1 while playing and 0 otherwise here, unlike Unity, which counts live
        /// particles.
        /// </summary>
        public int particleCount => isPlaying ? 1 : 0;
        public void Play() => Play(true);
        public void Play(bool withChildren) { playing = true; paused = false; startedAt = Time.time; if (withChildren) foreach (var c in Kids()) c.Play(false); }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; paused = false; if (withChildren) foreach (var c in Kids()) c.Stop(false); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior behavior) => Stop(withChildren);
        public void Pause() => paused = true;
        /// <summary>
        /// Children are ignored here, even when withChildren is true.
        /// </summary>
        public void Pause(bool withChildren) => paused = true;
        public void Clear() { }
        public void Clear(bool withChildren) { }
        /// <summary>
        /// The count is ignored here, and the call only starts the play timer.
        /// </summary>
        public void Emit(int count) { if (!playing) { playing = true; startedAt = Time.time; } }
        public void Simulate(float t) { }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => isPlaying || (withChildren && Kids().Any(k => k.IsAlive(false)));
        IEnumerable<ParticleSystem> Kids() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);
    }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        /// <summary>
        /// Play and CrossFade change no state here, so only the stored parameters can be read back.
        /// </summary>
        public void Play(string stateName) { }
        public void Play(string stateName, int layer) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
        public void CrossFade(string stateName, float duration) { }
        /// <summary>
        /// A trigger stays set until ResetTrigger here, unlike Unity, where a transition that uses
        /// it clears it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void Rebind() { }
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1;
        public float time { get; set; }
        public float length => clip != null ? clip.length : 0;
        public WrapMode wrapMode { get; set; }
    }
    /// <summary>The legacy Animation component: keeps its clips; Play starts one, which counts as playing for its length.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        float startedAt; AnimationState current;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
        public IEnumerator GetEnumerator() => states.GetEnumerator();
        public int GetClipCount() => states.Count;
        public void AddClip(AnimationClip clip, string newName) { states.RemoveAll(s => s.name == newName); states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default }); }
        public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public bool Play() => clip != null ? Start(new AnimationState { name = clip.name, clip = clip }) : current != null && Start(current);
        public bool Play(string animation) => this[animation] is AnimationState s && Start(s);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation, PlayMode mode) => Play(animation);
        /// <summary>
        /// This switches at once with no fade here.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() => current = null;
        public void Stop(string name) { if (current?.name == name) current = null; }
        public void Rewind() => startedAt = Time.time;
        public bool IsPlaying(string name) => isPlaying && current.name == name;
        public bool isPlaying => current != null && (current.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || Time.time - startedAt < current.length);
        public void Sample() { }
        bool Start(AnimationState s) { current = s; startedAt = Time.time; return true; }
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    /// <summary>An orthographic view of 720x1280 pixels centred on the camera's position.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 6.4f;
        public bool orthographic { get; set; } = true;
        public float fieldOfView { get; set; } = 60;
        public float aspect { get; set; } = 720f / 1280f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float depth { get; set; }
        public Color backgroundColor { get; set; } = Color.black;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.SolidColor;
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        internal static readonly List<Camera> all = new List<Camera>();
        /// <summary>The first enabled, active camera tagged MainCamera, else any enabled, active camera.</summary>
        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                Camera any = null;
                foreach (var c in all)
                {
                    if (!c.enabled || !c.go.activeInHierarchy) continue;
                    if (c.go.CompareTag("MainCamera")) return c;
                    any ??= c;
                }
                return any;
            }
        }
        public static Camera[] allCameras => all.Where(c => !c.destroyed && c.enabled && c.go.activeInHierarchy).ToArray();
        public static int allCamerasCount => allCameras.Length;
        Vector2 Half => new Vector2(orthographicSize * aspect, orthographicSize);
        /// <summary>
        /// This is always an orthographic mapping, and fieldOfView and orthographic are ignored.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var p = transform.position; var h = Half;
            // For example, with the camera at (0,0), size 6.4 and aspect 0.5625, viewport (1,1)
            // maps to (3.6, 6.4).
            return new Vector3(p.x + (v.x * 2 - 1) * h.x, p.y + (v.y * 2 - 1) * h.y, p.z + v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var p = transform.position; var h = Half;
            return new Vector3(((w.x - p.x) / h.x + 1) / 2, ((w.y - p.y) / h.y + 1) / 2, w.z - p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        public Vector3 WorldToScreenPoint(Vector3 w) { var v = WorldToViewportPoint(w); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(s), transform.forward);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public static class Graphics
    {
        /// <summary>
        /// Nothing is copied here.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    /// <summary>The legacy GUIText: keeps its text and size.</summary>
    public sealed class GUIText : Behaviour
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Color color { get; set; } = Color.white;
        public Font font { get; set; }
    }
}
