// Stand-in for Unity's art assets: blank placeholders that keep a name and the values set on them
// (Sprite, Texture, Texture2D, RenderTexture, Material, Shader, AnimationClip, RuntimeAnimatorController, Font, TextAsset).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }
    public sealed class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public static Texture2D whiteTexture => new Texture2D(4, 4) { m_Name = "white" };
        /// <summary>
        /// Always white here, and SetPixel keeps nothing; Unity returns the texture's stored pixel,
        /// including ones set by SetPixel.
        /// </summary>
        public Color GetPixel(int x, int y) => Color.white;
        public void SetPixel(int x, int y, Color c) { }
        public void Apply() { }
    }
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; } = new Rect(0, 0, 100, 100);
        public Rect textureRect => rect;
        public Vector2 pivot { get; internal set; } = new Vector2(50, 50);
        public float pixelsPerUnit { get; internal set; } = 100;
        /// <summary>
        /// Centred on the origin whatever the pivot; Unity's bounds are placed so that the pivot
        /// sits at the origin.
        /// </summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public Vector4 border => Vector4.zero;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, m_Name = texture?.name ?? "" };
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Any name yields a new Shader here; Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { m_Name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; m_Name = shader?.name ?? ""; }
        public Material(Material source) { if (source != null) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; m_Name = source.m_Name; foreach (var kv in source.props) props[kv.Key] = kv.Value; } }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;
        public void SetColor(string name, Color value) { if (name == "_Color") color = value; else props[name] = value; }
        public Color GetColor(string name) => name == "_Color" ? color : props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetFloat(string name, float value) => props[name] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void SetInt(string name, int value) => props[name] = (float)value;
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 value) => props[name] = value;
        public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; else props[name] = value; }
        public Texture GetTexture(string name) => name == "_MainTex" ? mainTexture : props.TryGetValue(name, out var v) ? v as Texture : null;
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") mainTextureOffset = value; else props[name + "_ST_offset"] = value; }
        public Vector2 GetTextureOffset(string name) => name == "_MainTex" ? mainTextureOffset : props.TryGetValue(name + "_ST_offset", out var v) && v is Vector2 o ? o : Vector2.zero;
        public void SetTextureScale(string name, Vector2 value) { if (name == "_MainTex") mainTextureScale = value; else props[name + "_ST_scale"] = value; }
        /// <summary>
        /// Always true here; Unity answers false for properties the material's shader lacks.
        /// </summary>
        public bool HasProperty(string name) => true;
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public float frameRate { get; set; } = 60;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public bool isLooping => wrapMode == WrapMode.Loop;
    }
    /// <summary>
    /// Always empty here; Unity lists the clips the controller uses.
    /// </summary>
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips => new AnimationClip[0]; }
    public sealed class Font : Object { public Font() { } public Font(string name) { m_Name = name; } }
    public class TextAsset : Object
    {
        readonly string m_Text = "";
        public TextAsset() { }
        public TextAsset(string text) { m_Text = text ?? ""; }
        public string text => m_Text;
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(m_Text);
        public override string ToString() => m_Text;
    }
}
