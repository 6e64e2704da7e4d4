/*
 * Serializable settings for one cinematic target: transform, message name and parameter, ease-in
 * and hold durations, zoom and ease type, plus an int UnityEvent.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	[System.Serializable]
	public class CinematicEvent : UnityEngine.Events.UnityEvent<int> {}


	[System.Serializable]
	public class CinematicTarget 
	{
		public Transform TargetTransform;
		public string SendMessageName;
		public string SendMessageParam;
		public float EaseInDuration = 1f;
		public float HoldDuration = 1f;
		public float Zoom = 1f;
		public EaseType EaseType = EaseType.EaseOut;
	}
}
