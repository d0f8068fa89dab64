// Stand-in for the vendor framework's single-document (window) workspace; its type name is the key WorkspaceManager
// builds a workspace by.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    public interface ISdiWorkspace : IWorkspace
    {
        /// <summary>The window the workspace shows its smart parts in.</summary>
        IShellWindow MainWindow { get; }
    }
}
