using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fixed label of a screen: shows the text of its key in the current language, and again on
/// each language change.
/// </summary>
[RequireComponent(typeof(Text))]
public class LocalizeText : LocalizeBehaviour
{
    public KeyLocalizationConfig key;

    void Start()
    {
        OnLocalize();
    }

    public override void OnLocalize()
    {
        GetComponent<Text>().text = Localization.Get(key.ToString());
    }
}
