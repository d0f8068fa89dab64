// Stand-in for the vendor framework's workspace manager: AddNewWorkspace makes the workspace type the type key names
// (ISdiWorkspace: the shell workspace of a window of its own, ShellForm; the SdiWorkspace and window workspaces are a
// window per smart part, the deck workspace a panel) and adds it to the UI work
// item's workspaces under the key; GetWorkspace finds one by key up the work-item chain.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using System;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class WorkspaceManager : IWorkspaceManager
    {
        public IWorkspace AddNewWorkspace(string key, string typeKey, WorkItem workItem)
        {
            IWorkspace workspace;
            switch (typeKey)
            {
                case "Torderel.Framework.PresentationModel.Workspaces.ISdiWorkspace":
                    workspace = new Torderel.Framework.PresentationModel.ShellForm(workItem).Workspace;
                    break;
                case "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace":
                case "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace":
                case "Torderel.Framework.Windows.Forms.WindowWorkspace":
                    workspace = new WindowWorkspace();
                    break;
                case "Torderel.Framework.PresentationModel.Workspaces.DeckWorkspace":
                case "Torderel.Framework.Windows.Forms.DeckWorkspace":
                    workspace = new DeckWorkspace();
                    break;
                default:
                    var type = SmartPartManager.FindType(typeKey) ?? throw new ArgumentException("No workspace type " + typeKey, nameof(typeKey));
                    workspace = (IWorkspace)Activator.CreateInstance(type);
                    break;
            }

            (workItem as UIWorkItem)?.Workspaces.Add(workspace, key);
            return workspace;
        }

        public void RemoveWorkspace(IWorkspace workspace, WorkItem workItem)
        {
            (workItem as UIWorkItem)?.Workspaces.Remove(workspace);
            (workspace as IDisposable)?.Dispose();
        }

        public IWorkspace GetWorkspace(string key, WorkItem workItem) => (workItem as UIWorkItem)?.Workspaces[key];
    }
}
