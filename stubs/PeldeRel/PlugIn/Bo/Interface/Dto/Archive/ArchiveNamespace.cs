// Stand-in for the new DMS (namespace 031's migration work item imports).
namespace PeldeRel.PlugIn.Bo.Interface.Dto.Archive
{
    public static class ArchiveNamespace
    {
    }
}
