// Stand-in for the Torrivio scripts: src only imports the namespace.
namespace Torrivio.Scripts
{
    internal static class Marker
    {
    }
}
