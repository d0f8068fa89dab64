// Stand-in for the new DMS's PeldeRel.Interface.Structure namespace (imported by the tray's global settings work item and presentation; no member used).
namespace PeldeRel.Interface.Structure
{
    public static class StructureNamespace
    {
    }
}
