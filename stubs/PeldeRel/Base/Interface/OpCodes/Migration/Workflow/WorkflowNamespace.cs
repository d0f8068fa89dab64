// Stand-in for the new DMS's migration-workflow op codes (namespace the migration imports).
namespace PeldeRel.Base.Interface.OpCodes.Migration.Workflow
{
    public static class WorkflowNamespace
    {
    }
}
