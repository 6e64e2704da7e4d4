// Stand-in for the remote-config service RocketRemoteConfig: answers the caller's default unless overridden.
using System;
using System.Collections.Generic;

public static class RocketRemoteConfig
{
    // Set by tests; wins over GAME_REMOTE_CONFIG ("key=value;key=value").
    public static readonly Dictionary<string, string> Overrides = new Dictionary<string, string>();

    public static bool GetBoolConfig(string key, bool defaultValue)
    {
        bool value;
        return bool.TryParse(Find(key), out value) ? value : defaultValue;
    }

    public static int GetIntConfig(string key, int defaultValue)
    {
        int value;
        return int.TryParse(Find(key), out value) ? value : defaultValue;
    }

    static string Find(string key)
    {
        string value;
        if (Overrides.TryGetValue(key, out value)) return value;
        foreach (var pair in (Environment.GetEnvironmentVariable("GAME_REMOTE_CONFIG") ?? "").Split(';'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0 && pair.Substring(0, eq).Trim() == key) return pair.Substring(eq + 1).Trim();
        }
        return null;
    }
}
