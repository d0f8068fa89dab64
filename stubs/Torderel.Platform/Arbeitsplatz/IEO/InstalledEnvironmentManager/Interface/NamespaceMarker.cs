// Stand-in for the workplace's namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface (the new DMS
// PEA client imports it).
namespace Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface
{
    internal static class NamespaceMarker
    {
    }
}
