// Stand-in for FullSerializer: src only imports the namespace.
namespace FullSerializer
{
    internal static class Marker
    {
    }
}
