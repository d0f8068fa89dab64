// Namespace of the engine's DMS-side inspections; the post-migration work item imports it.
namespace PeldeRel.Migration.Service.Workflow.Inspections.Dms
{
    public static class DmsNamespace
    {
    }
}
