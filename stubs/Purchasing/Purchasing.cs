// Stand-in for Unity IAP (UnityEngine.Purchasing); no store: src only imports the namespace.
namespace UnityEngine.Purchasing
{
    internal static class Marker
    {
    }
}
