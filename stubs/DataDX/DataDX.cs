// Stand-in for the Data.DX library: src only imports the namespace.
namespace Data.DX
{
    internal static class Marker
    {
    }
}
