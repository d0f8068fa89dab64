// Stand-in for the workplace's namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Core (the tray's VGS manager imports it).
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Core
{
    internal static class NamespaceMarker
    {
    }
}
