// Stand-in for the new DMS's PeldeRel.Interface.Navigation namespace (imported by the tray's global settings work item and presentation; no member used).
namespace PeldeRel.Interface.Navigation
{
    public static class NavigationNamespace
    {
    }
}
