// Stand-in for the vendor framework's workspace manager.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using Torderel.Framework.WorkItemModel;

    public interface IWorkspaceManager
    {
        IWorkspace AddNewWorkspace(string key, string typeKey, WorkItem workItem);

        void RemoveWorkspace(IWorkspace workspace, WorkItem workItem);

        IWorkspace GetWorkspace(string key, WorkItem workItem);
    }
}
