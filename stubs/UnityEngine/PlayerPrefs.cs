// Stand-in for UnityEngine.PlayerPrefs: kept in playerprefs.json under Application.persistentDataPath, written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Loads the JSON into three typed maps on first access and reports an unreadable file, using
    /// empty maps in its place.
    /// </summary>
    public static class PlayerPrefs
    {
        sealed class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, float> floats { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
        static Store store;
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store S
        {
            get
            {
                if (store != null) return store;
                try { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), options) : null; }
                catch (Exception e) { Engine.Report("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
                store ??= new Store(); store.ints ??= new(); store.floats ??= new(); store.strings ??= new();
                return store;
            }
        }
        static void Write()
        {
            if (store == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            var tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(store, options));
            File.Move(tmp, FilePath, true);
        }
        /// <summary>Forgets the values read; the next access reads the file again (under the current persistentDataPath).</summary>
        internal static void ResetCache() => store = null;
        /// <summary>
        /// This does nothing here.
        /// </summary>
        internal static void Flush() { }

        static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }
        public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Write(); }
        public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Write(); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Remove(key); Write(); }
        public static void DeleteAll() { S.ints.Clear(); S.floats.Clear(); S.strings.Clear(); Write(); }
        public static void Save() { if (store != null) Write(); }
    }
}
