// Stand-in for Unity's serialization: the serialized references a scene or prefab would hold (filled on AddComponent),
// Instantiate's copy of a hierarchy, and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Serial
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly HashSet<Type> bases = new HashSet<Type> { typeof(object), typeof(ValueType), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(Transform), typeof(RectTransform) };
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Instance fields declared below the engine's base classes, base-class fields first.</summary>
        internal static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var f)) return f;
            var chain = new List<Type>();
            for (var t = type; t != null && !bases.Contains(t); t = t.BaseType) chain.Insert(0, t);
            return fieldCache[type] = chain.SelectMany(t => t.GetFields(Inst)).Where(x => !x.IsLiteral).ToArray();
        }
        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType) &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(SerializeReference), true) ||
             f.GetCustomAttributes(true).Any(a => a.GetType().Name == "OdinSerializeAttribute"));
        internal static bool IsFramework(Type t) => IsFramework(t.Assembly);
        static bool IsFramework(Assembly a) { var n = a.GetName().Name; return n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard"; }
        internal static bool IsGameType(Type t) => t.Assembly != typeof(Object).Assembly && !IsFramework(t);
        static bool IsPlainSerializable(Type t) => t.IsClass && !t.IsAbstract && !IsFramework(t) && !typeof(Object).IsAssignableFrom(t)
            && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (typeCache.TryGetValue(name, out var t)) return t;
            var found = new List<Type>();
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || IsFramework(a)) continue;
                Type[] types; try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                found.AddRange(types.Where(x => x.FullName == name || x.Name == name));
            }
            t = found.OrderBy(x => x.FullName == name ? 0 : 1).ThenBy(x => IsGameType(x) ? 0 : x.Assembly == typeof(Object).Assembly ? 1 : 2).FirstOrDefault();
            return typeCache[name] = t;
        }

        internal static Object Placeholder(Type t, string name)
        {
            if (t.IsAbstract) t = t == typeof(Texture) ? typeof(Texture2D) : null;
            if (t == null) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.m_Name = name;
            return o;
        }

        // ---- filling the serialized references of a new component ----
        static int fillDepth;
        /// <summary>
        /// Fills the null serialized references of a new component with a new child object, an
        /// existing component of a game type, a Resources asset or a new instance, unlike Unity,
        /// where AddComponent leaves such references null.
        /// </summary>
        internal static void Fill(Component c)
        {
            if (fillDepth > 12) return;
            fillDepth++;
            try { FillObject(c, c.go, c, 0); } finally { fillDepth--; }
        }
        static void FillObject(object target, GameObject owner, Component self, int depth)
        {
            var held = new HashSet<object>();   // a prefab's fields of one type point at different objects
            foreach (var f in Fields(target.GetType()))
            {
                if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
                if (f.GetValue(target) != null) { held.Add(f.GetValue(target)); continue; }
                object v;
                try { v = Make(f.FieldType, f.Name, owner, self, depth, held); if (v != null) held.Add(v); }
                catch (Exception e) { Engine.Report(e); continue; }
                if (v != null && !(target is Object o && o.destroyed)) f.SetValue(target, v);
            }
        }
        static GameObject Child(GameObject owner, string name)
        {
            var g = new GameObject(name);
            g.transform.SetParent(owner.transform, false);
            return g;
        }
        static object Make(Type t, string name, GameObject owner, Component self, int depth, HashSet<object> held)
        {
            if (t.IsAbstract || t.IsInterface || t.IsArray || t.IsGenericTypeDefinition || t.ContainsGenericParameters) return null;
            if (t == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t == typeof(Transform)) return Child(owner, name).transform;
                if (IsGameType(t))
                {
                    foreach (var c in owner.GetComponentsInChildren(t, true).Concat(owner.transform.root.go.GetComponentsInChildren(t, true)))
                        if (c != self && !held.Contains(c)) return c;
                    // A scene with none of its own uses the one kept across scenes (DontDestroyOnLoad).
                    foreach (var r in Engine.roots.ToArray())
                        if (r.sceneId == -1 && !r.destroyed)
                            foreach (var c in r.GetComponentsInChildren(t, true))
                                if (c != self && !held.Contains(c)) return c;
                }
                return Child(owner, name).AddComponent(t);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t))
                return Resources.LoadByTypeName(t) ?? (IsGameType(t) ? Resources.FreshAsset(t) : Named(ScriptableObject.CreateInstance(t), name));
            if (typeof(Object).IsAssignableFrom(t)) return Placeholder(t, name);
            if (IsPlainSerializable(t) && depth < 4)
            {
                var o = Activator.CreateInstance(t);
                FillObject(o, owner, self, depth + 1);
                return o;
            }
            return null;
        }
        static Object Named(Object o, string name) { o.m_Name = name; return o; }

        // ---- copying for Instantiate ----
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool all, int depth)
        {
            foreach (var f in Fields(src.GetType()))
            {
                if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                if (!all && !IsSerialized(f)) continue;
                f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
            }
        }
        internal static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate _: return v;
            }
            var t = v.GetType();
            if (t.IsValueType || depth > 16) return v;
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) r.Add(CloneValue(x, map, depth + 1));
                return r;
            }
            // Dictionaries are deep-copied too, unlike Unity's serializer, which does not
            // serialize Dictionary fields.
            if (v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var r = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d) r[CloneValue(e.Key, map, depth + 1)] = CloneValue(e.Value, map, depth + 1);
                return r;
            }
            if (IsPlainSerializable(t))
            {
                var r = Activator.CreateInstance(t);
                CopyFields(v, r, map, false, depth + 1);
                return r;
            }
            return v;
        }
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.go;
            if ((object)srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                // Private and unserialized instance fields are copied too (only readonly and
                // delegate fields are skipped), unlike Unity's Instantiate, which copies only
                // serialized data.
                Serial.CopyFields(original, copy, new Dictionary<Object, Object>(), true, 0);
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Engine.BeginDefer();
            try
            {
                var root = Build(srcGo, map);
                root.m_Name = srcGo.m_Name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component sc && !(sc is Transform))
                    {
                        try { (sc as ISerializationCallbackReceiver)?.OnBeforeSerialize(); } catch (Exception e) { Engine.Report(e); }
                        // Components of engine types get all their fields copied and those of game
                        // types only their serialized ones, whereas Unity copies only serialized
                        // data for both.
                        Serial.CopyFields(sc, pair.Value, map, !Serial.IsGameType(sc.GetType()), 0);
                        try { (pair.Value as ISerializationCallbackReceiver)?.OnAfterDeserialize(); } catch (Exception e) { Engine.Report(e); }
                    }
                var t = root.transform; var st = srcGo.transform;
                if ((object)parent == null || worldStays) { t.lp = st.position; t.lr = st.rotation; }
                if ((object)parent != null) t.SetParent(parent, worldStays);
                if (pos.HasValue) t.position = pos.Value;
                if (rot.HasValue) t.rotation = rot.Value;
                foreach (var o in map.Values) if (o is Component c) Engine.Refresh(c);
                return map[original];
            }
            finally { Engine.EndDefer(); }
        }
        static GameObject Build(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.m_Name) { layer = src.layer, tag = src.tag, isStatic = src.isStatic };
            go.hideFlags = src.hideFlags;
            go.activeFlag = src.activeFlag;
            map[src] = go;
            if (src.transform is RectTransform) Engine.Attach(go, new RectTransform());
            go.transform.CopyFrom(src.transform);
            map[src.transform] = go.transform;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Engine.Attach(go, copy);
                if (c is Behaviour b && !b.enabled) ((Behaviour)copy).SetEnabledQuiet(false);
                map[c] = copy;
            }
            foreach (var ch in src.transform.children)
            {
                var cg = Build(ch.go, map);
                Engine.RemoveRef(Engine.roots, cg); cg.transform.m_Parent = go.transform; go.transform.children.Add(cg.transform);
            }
            return go;
        }
    }

    /// <summary>Unity's JsonUtility over System.Text.Json: public and [SerializeField] fields; also reads dictionaries
    /// (a JSON object, keys as enum names/numbers, ints or strings), enums by name or number, art as a placeholder named
    /// by a string, ScriptableObjects by a Resources path string.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, 0);
            return Encoding.UTF8.GetString(ms.ToArray());
        }
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + "'.");
            using var doc = JsonDocument.Parse(json, Options);
            return Read(doc.RootElement, type, null);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            using var doc = JsonDocument.Parse(json, Options);
            Populate(doc.RootElement, objectToOverwrite);
        }
        static readonly JsonDocumentOptions Options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

        static void Populate(JsonElement el, object target)
        {
            if (el.ValueKind != JsonValueKind.Object) return;
            var fields = Serial.Fields(target.GetType()).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || Serial.IsSerialized(f))).ToList();
            foreach (var p in el.EnumerateObject())
            {
                var f = fields.FirstOrDefault(x => x.Name == p.Name) ?? fields.FirstOrDefault(x =>
                    x.GetCustomAttributes(typeof(Serialization.FormerlySerializedAsAttribute), false).Any(a => ((Serialization.FormerlySerializedAsAttribute)a).oldName == p.Name));
                if (f == null) continue;
                try { f.SetValue(target, Read(p.Value, f.FieldType, f.GetValue(target))); }
                catch (Exception e) { Engine.Report("JsonUtility: field " + target.GetType().Name + "." + f.Name + ": " + e.Message); }
            }
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        internal static object Read(JsonElement el, Type t, object existing)
        {
            var nt = Nullable.GetUnderlyingType(t);
            if (nt != null) return el.ValueKind == JsonValueKind.Null ? null : Read(el, nt, null);
            if (el.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return el.ValueKind == JsonValueKind.String ? el.GetString() : el.GetRawText();
            if (t == typeof(object)) return el.ValueKind switch { JsonValueKind.String => el.GetString(), JsonValueKind.Number => el.GetDouble(), JsonValueKind.True => true, JsonValueKind.False => false, _ => existing };
            if (t.IsEnum) return el.ValueKind == JsonValueKind.Number ? Enum.ToObject(t, el.GetInt64()) : ParseEnum(t, el.GetString());
            if (t == typeof(bool)) return el.ValueKind == JsonValueKind.True || (el.ValueKind == JsonValueKind.Number && el.GetDouble() != 0) || (el.ValueKind == JsonValueKind.String && bool.TryParse(el.GetString(), out var b) && b);
            if (t.IsPrimitive || t == typeof(decimal))
            {
                var s = el.ValueKind == JsonValueKind.String ? el.GetString() : el.GetRawText();
                if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';
                var dv = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (t == typeof(float)) return (float)dv;
                if (t == typeof(double)) return dv;
                if (t == typeof(decimal)) return (decimal)dv;
                return Convert.ChangeType(Math.Round(dv), t, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (el.ValueKind == JsonValueKind.String)
                {
                    var s = el.GetString();
                    if (typeof(ScriptableObject).IsAssignableFrom(t)) return Resources.Load(s, t) ?? Resources.LoadByTypeName(t, s) ?? Serial.Placeholder(t, Path.GetFileName(s));
                    if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject)) return existing;
                    return Resources.Load(s, t) ?? Serial.Placeholder(t, Path.GetFileName(s));
                }
                if (el.ValueKind == JsonValueKind.Object && typeof(ScriptableObject).IsAssignableFrom(t))
                {
                    var st = TypeOf(el, t); if (st == null) return existing;
                    var so = ScriptableObject.Raw(st); Populate(el, so); ScriptableObject.Wake(so); return so;
                }
                return existing;
            }
            if (t.IsArray)
            {
                var items = Items(el); var et = t.GetElementType();
                var a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(Read(items[i], et, null), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t); var et = t.GetGenericArguments()[0];
                foreach (var x in Items(el)) list.Add(Read(x, et, null));
                return list;
            }
            if (typeof(IDictionary).IsAssignableFrom(t) && !t.IsAbstract && !(el.ValueKind == JsonValueKind.Object && OwnFields(el, t)))
            {
                var d = (IDictionary)(existing ?? Activator.CreateInstance(t, true)); d.Clear();
                var ga = DictArgs(t);
                if (el.ValueKind == JsonValueKind.Object)
                    foreach (var p in el.EnumerateObject()) d[ReadKey(p.Name, ga[0])] = Read(p.Value, ga[1], null);
                else foreach (var x in Items(el))
                    {
                        JsonElement k = default, v = default;
                        foreach (var p in x.EnumerateObject()) { if (p.Name.Equals("key", StringComparison.OrdinalIgnoreCase)) k = p.Value; else if (p.Name.Equals("value", StringComparison.OrdinalIgnoreCase)) v = p.Value; }
                        d[k.ValueKind == JsonValueKind.String ? ReadKey(k.GetString(), ga[0]) : Read(k, ga[0], null)] = Read(v, ga[1], null);
                    }
                return d;
            }
            if (el.ValueKind != JsonValueKind.Object) return existing;
            var ct = TypeOf(el, t);
            if (ct == null || typeof(Delegate).IsAssignableFrom(ct)) return existing;
            var obj = existing != null && ct.IsInstanceOfType(existing) ? existing : Activator.CreateInstance(ct, true);
            Populate(el, obj);
            return obj;
        }
        static bool OwnFields(JsonElement el, Type t)
        {   // a dictionary type written by its own serialized fields (m_keys/m_values)
            var names = Serial.Fields(t).Where(Serial.IsSerialized).Select(f => f.Name).ToList();
            return names.Count > 0 && el.EnumerateObject().Any() && el.EnumerateObject().All(p => names.Contains(p.Name));
        }
        static Type TypeOf(JsonElement el, Type t)
        {
            if (el.TryGetProperty("$type", out var tp) && tp.ValueKind == JsonValueKind.String) { var f = Serial.FindType(tp.GetString()); if (f != null && t.IsAssignableFrom(f)) return f; }
            return t.IsAbstract || t.IsInterface ? null : t;
        }
        static Type[] DictArgs(Type t)
        {
            for (var x = t; x != null; x = x.BaseType)
                if (x.IsGenericType && x.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return x.GetGenericArguments();
            var i = t.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            return i != null ? i.GetGenericArguments() : new[] { typeof(object), typeof(object) };
        }
        static List<JsonElement> Items(JsonElement el) => el.ValueKind == JsonValueKind.Array ? el.EnumerateArray().ToList() : new List<JsonElement>();
        static object ParseEnum(Type t, string s) => string.IsNullOrEmpty(s) ? Activator.CreateInstance(t) : Enum.Parse(t, s.Replace('|', ','), true);
        static object ReadKey(string s, Type t)
        {
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t.IsEnum) return long.TryParse(s, out var n) ? Enum.ToObject(t, n) : ParseEnum(t, s);
            if (t == typeof(Type)) return Serial.FindType(s);
            if (t.IsPrimitive) return Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
            using var doc = JsonDocument.Parse(s);
            return Read(doc.RootElement, t, null);
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            w.WriteStartObject();
            foreach (var f in Serial.Fields(obj.GetType()))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serial.IsSerialized(f)) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), depth + 1);
            }
            w.WriteEndObject();
        }
        static void WriteValue(Utf8JsonWriter w, object v, int depth)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); return;
                case string s: w.WriteStringValue(s); return;
                case bool b: w.WriteBooleanValue(b); return;
                case Enum e: w.WriteNumberValue(Convert.ToInt64(e)); return;
                case float f: if (float.IsFinite(f)) w.WriteNumberValue(f); else w.WriteNumberValue(0); return;
                case double d: if (double.IsFinite(d)) w.WriteNumberValue(d); else w.WriteNumberValue(0); return;
                case char c: w.WriteStringValue(c.ToString()); return;
                // A reference to an asset or object is written as its name, or null once
                // destroyed, unlike Unity's JsonUtility, which writes an instanceID object.
                case Object o: if (Object.Alive(o)) w.WriteStringValue(o.name); else w.WriteNullValue(); return;
                // Dictionaries are written as a JSON object keyed by the key's text, unlike
                // Unity's JsonUtility, which skips Dictionary fields.
                case IDictionary dict:
                    w.WriteStartObject();
                    foreach (DictionaryEntry e in dict) { w.WritePropertyName(e.Key is Enum ? e.Key.ToString() : Convert.ToString(e.Key, System.Globalization.CultureInfo.InvariantCulture)); WriteValue(w, e.Value, depth + 1); }
                    w.WriteEndObject(); return;
                case IList list:
                    w.WriteStartArray(); foreach (var x in list) WriteValue(w, x, depth + 1); w.WriteEndArray(); return;
            }
            if (v.GetType().IsPrimitive || v is decimal) { w.WriteRawValue(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); return; }
            if (depth > 10) { w.WriteNullValue(); return; }
            WriteObject(w, v, depth);
        }
    }
}
