/*
 * Extension methods that let any MonoBehaviour reach the EventDispatcher singleton. The receiver
 * object is not passed on, so the dispatcher only sees the event id and the callback or parameter.
 */
using UnityEngine;

public static class EventDispatcherExtension {
	public static void RegisterListener(this MonoBehaviour listener, EventID eventID , System.Action<object> callback)
	{
		EventDispatcher.Instance.RegisterListener(eventID, callback);
	}
	
	public static void PostEvent(this MonoBehaviour sender, EventID eventID, object param)
	{
		EventDispatcher.Instance.PostEvent(eventID, param);
	}
	
	public static void PostEvent(this MonoBehaviour sender, EventID eventID)
	{
		// The overload without a parameter posts null.
		EventDispatcher.Instance.PostEvent(eventID,null);
	}
	
	public static void RemoveListener(this MonoBehaviour sender, EventID eventID, System.Action<object> callback)
	{
		EventDispatcher.Instance.RemoveListener(eventID, callback);
	}
}
