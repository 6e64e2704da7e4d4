// Stand-in for Odin Inspector's attributes (ShowIf) and Sirenix.Utilities: they do nothing.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, bool animate = true)
        {
        }

        public ShowIfAttribute(string condition, object optionalValue, bool animate = true)
        {
        }
    }
}

namespace Sirenix.Utilities
{
    // src only imports this namespace.
    internal static class Marker
    {
    }
}
