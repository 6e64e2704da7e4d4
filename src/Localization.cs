using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, read from Resources/Localization/&lt;language&gt;.txt, one "key=value" a line. A
/// missing key shows as itself. The language is kept in PlayerPrefs, so it lasts to the next start.
/// </summary>
public static class Localization
{
    private const string KEY_LANGUAGE = "language";
    private static string currentLanguage;
    private static Dictionary<string, string> texts;

    public static string language
    {
        get { return PlayerPrefs.GetString(KEY_LANGUAGE, "English"); }
        set { PlayerPrefs.SetString(KEY_LANGUAGE, value); }
    }

    public static string Get(string key)
    {
        if (texts == null || currentLanguage != language) Load();
        string value;
        return texts.TryGetValue(key, out value) ? value : key;
    }

    private static void Load()
    {
        texts = new Dictionary<string, string>();
        currentLanguage = language;
        TextAsset asset = Resources.Load<TextAsset>("Localization/" + currentLanguage);
        if (asset == null) return;
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0) texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim().Replace("\\n", "\n");
        }
    }
}
