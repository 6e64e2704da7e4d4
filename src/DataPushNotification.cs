/*
 * Defines one push notification as an asset: id, priority, allowed push times and a type. Title
 * and message are looked up through Localization.Get from the key enum's name on each read, and
 * the empty private setters discard any assignment.
 */
using UnityEngine;

[System.Serializable]
public class DataPushNotification : ScriptableObject
{
    public int id;

    public KeyLocalizationConfig keyLocalizationTitle;

    public KeyLocalizationConfig keyLocalizationMessage;

    public int priority;

    public Vector2[] timeCanPush;

    public TypeNotify typeNotify;

    public string title
    {
        get { return Localization.Get(keyLocalizationTitle.ToString()); }
        private set { }
    }

    public string message
    {
        get { return Localization.Get(keyLocalizationMessage.ToString()); }
        private set { }
    }
}
