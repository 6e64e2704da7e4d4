using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, read from Resources/Localization/&lt;language&gt;.txt, one "key=value" a line. A
/// missing key shows as itself.
/// </summary>
public static class Localization
{
    private static string currentLanguage = "English";
    private static Dictionary<string, string> texts;

    public static string language
    {
        get { return currentLanguage; }
        set
        {
            currentLanguage = value;
            texts = null;
        }
    }

    public static string Get(string key)
    {
        if (texts == null) Load();
        string value;
        return texts.TryGetValue(key, out value) ? value : key;
    }

    private static void Load()
    {
        texts = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("Localization/" + currentLanguage);
        if (asset == null) return;
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0) texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim().Replace("\\n", "\n");
        }
    }
}
