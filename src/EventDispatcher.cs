/*
 * A lazily created shared instance keeps one multicast delegate per EventID. Registering adds a
 * callback to it, removing takes one out, and posting invokes the whole chain with one parameter.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One listener list per EventID; posting calls them in the order they were registered.
/// </summary>
public class EventDispatcher
{
    static EventDispatcher instance;

    public static EventDispatcher Instance
    {
        get
        {
            if (instance == null) instance = new EventDispatcher();
            return instance;
        }
    }

    private readonly Dictionary<EventID, Action<object>> listeners =
        new Dictionary<EventID, Action<object>>(new EventIDEnumComparer());

    public void RegisterListener(EventID eventID, Action<object> callback)
    {
        Action<object> current;
        listeners.TryGetValue(eventID, out current);
        // When the event has no entry, TryGetValue leaves current null and the sum is just
        // callback. Registering the same callback twice makes it run twice.
        listeners[eventID] = current + callback;
    }

    public void PostEvent(EventID eventID, object param)
    {
        Action<object> callback;
        if (listeners.TryGetValue(eventID, out callback) && callback != null) callback(param);
    }

    public void RemoveListener(EventID eventID, Action<object> callback)
    {
        Action<object> current;
        // This removes the last matching registration. Removing the final one leaves a null entry,
        // which PostEvent skips.
        if (listeners.TryGetValue(eventID, out current)) listeners[eventID] = current - callback;
    }
}
