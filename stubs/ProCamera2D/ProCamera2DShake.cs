// Stand-in for ProCamera2D's shake extension and its EaseType: a shake with no camera to move.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum EaseType { EaseInOut, EaseOut, EaseIn, Linear }

    public class ShakePreset : ScriptableObject
    {
    }

    public class ProCamera2DShake : MonoBehaviour
    {
        static ProCamera2DShake instance;
        public List<ShakePreset> ShakePresets = new List<ShakePreset>();

        public static ProCamera2DShake Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ProCamera2DShake>();
                if (instance == null) instance = new GameObject("ProCamera2DShake").AddComponent<ProCamera2DShake>();
                if (instance.ShakePresets.Count == 0) instance.ShakePresets.Add(ScriptableObject.CreateInstance<ShakePreset>());
                return instance;
            }
        }

        /// <summary>
        /// Does nothing here; ProCamera2D's Shake moves the camera using the preset.
        /// </summary>
        public void Shake(ShakePreset preset)
        {
        }
    }
}
