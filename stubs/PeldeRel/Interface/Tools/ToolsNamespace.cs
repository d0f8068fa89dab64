// Stand-in for the new DMS's PeldeRel.Interface.Tools namespace (imported by the tray's global settings work item and presentation; no member used).
namespace PeldeRel.Interface.Tools
{
    public static class ToolsNamespace
    {
    }
}
