// Stand-in for UnityEngine.Resources: data assets are JSON files under Engine.ResourcesPath, text assets .txt/.json, art a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<Type, Object> fresh = new Dictionary<Type, Object>();
        static readonly Dictionary<string, string> byName = new Dictionary<string, string>();
        static string root;
        internal static void ClearCache() { cache.Clear(); fresh.Clear(); byName.Clear(); }
        static void Check() { if (root != Engine.ResourcesPath) { ClearCache(); root = Engine.ResourcesPath; } }

        static string Full(string path, string ext) => Path.Combine(Engine.ResourcesPath, path.Replace('\\', '/').TrimStart('/') + ext);

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Check();
            var key = path.Replace('\\', '/').Trim('/');
            if (cache.TryGetValue(key, out var hit) && Object.Alive(hit) && type.IsInstanceOfType(hit)) return hit;
            var o = LoadFile(key, type);
            if (o != null) cache[key] = o;
            return o;
        }
        static Object LoadFile(string path, Type type)
        {
            var name = Path.GetFileName(path);
            string json = Full(path, ".json");
            if ((type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)) && File.Exists(json))
            {
                var text = File.ReadAllText(json);
                var t = type;
                if (t.IsAbstract || t == typeof(Object))
                {
                    using (var doc = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                        t = doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("$type", out var tp) ? Serial.FindType(tp.GetString()) : Serial.FindType(name);
                    if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t) || !type.IsAssignableFrom(t)) t = null;
                }
                if (t != null)
                {
                    var so = ScriptableObject.Raw(t);
                    so.m_Name = name;
                    try { JsonUtility.FromJsonOverwrite(text, so); }
                    catch (Exception e) { Engine.Report("Resources.Load(" + path + "): " + e.Message); }
                    cache[path] = so;
                    ScriptableObject.Wake(so);
                    return so;
                }
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (var ext in new[] { ".txt", ".json", ".bytes", ".csv", ".xml" })
                    if (File.Exists(Full(path, ext))) return new TextAsset(File.ReadAllText(Full(path, ext))) { m_Name = name };
                return null;
            }
            // Prefabs, components and ScriptableObjects without a matching JSON file give null
            // here, so a GameObject is never loaded, unlike Unity, which loads prefabs from
            // Resources.
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            // Any other type, such as a texture or sprite, gives a blank placeholder named after
            // the path whether or not a file exists, unlike Unity, which returns null for a
            // missing asset.
            return Serial.Placeholder(type, name);
        }

        /// <summary>The asset of a ScriptableObject type from a file &lt;TypeName&gt;.json anywhere under the Resources folder (or named so).</summary>
        internal static Object LoadByTypeName(Type t, string name = null)
        {
            name ??= t.Name;
            Check();
            if (!byName.TryGetValue(name, out var rel))
            {
                var file = Directory.Exists(Engine.ResourcesPath) ? Directory.EnumerateFiles(Engine.ResourcesPath, name + ".json", SearchOption.AllDirectories)
                    .OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
                rel = byName[name] = file == null ? null : Path.GetRelativePath(Engine.ResourcesPath, file).Replace('\\', '/')[..^5];
            }
            return rel == null ? null : Load(rel, t);
        }
        /// <summary>A fresh instance of a game data type with no JSON, shared by every reference to it.</summary>
        internal static Object FreshAsset(Type t)
        {
            if (!fresh.TryGetValue(t, out var o) || !Object.Alive(o)) { o = ScriptableObject.CreateInstance(t); o.m_Name = t.Name; fresh[t] = o; }
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(Engine.ResourcesPath, path.Trim('/'));
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.EnumerateFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Path.GetRelativePath(Engine.ResourcesPath, f).Replace('\\', '/'))
                .Select(r => r.Substring(0, r.Length - Path.GetExtension(r).Length)).Distinct()
                .Select(r => Load(r, type)).Where(o => o != null).ToArray();
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        /// <summary>
        /// The asset is loaded at once and the request is already done, unlike Unity, where
        /// LoadAsync finishes on a later frame.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { asset = Load(path, type) };
        /// <summary>
        /// Does nothing, unlike Unity, which frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } public ResourceRequest() { done = true; } }
}
