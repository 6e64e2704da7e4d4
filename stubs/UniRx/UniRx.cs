// Stand-in for UniRx: src only imports the namespace.
namespace UniRx
{
    internal static class Marker
    {
    }
}
