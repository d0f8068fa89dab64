// Stand-in for the new DMS (namespace 031's migration work item imports).
namespace PeldeRel.Workflow.Workspaces
{
    public static class WorkspacesNamespace
    {
    }
}
