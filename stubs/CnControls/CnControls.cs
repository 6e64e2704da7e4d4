// Stand-in for CN Controls (touch joystick): src only imports the namespace.
namespace CnControls
{
    internal static class Marker
    {
    }
}
