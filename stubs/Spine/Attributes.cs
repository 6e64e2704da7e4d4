// Stand-in for Spine's inspector attributes (SpineAnimation, SpineSkin, SpineBone): they do nothing.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
        /// <summary>
        /// Arguments are dropped here; Spine's attribute keeps them in fields its inspector drawers
        /// read.
        /// </summary>
        public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSkin : Attribute
    {
        public SpineSkin(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineBone : Attribute
    {
        public SpineBone(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }
}

namespace Spine.Unity.AttachmentTools
{
    // src only imports this namespace.
    internal static class Marker
    {
    }
}
