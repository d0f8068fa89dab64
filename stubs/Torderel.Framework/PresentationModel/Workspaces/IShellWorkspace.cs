// Stand-in for the vendor framework's shell workspace: the workspace of the program's main window; ShellWorkspaceShown
// is raised when that window is first shown.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    public interface IShellWorkspace : IWorkspace
    {
        IShellWindow MainWindow { get; }

        event System.EventHandler<WorkspaceEventArgs> ShellWorkspaceShown;

        /// <summary>The main window's title.</summary>
        string Title { get; set; }

        /// <summary>The sources (menu entries, buttons) of the shell's actions.</summary>
        Torderel.Framework.ActionModel.IActionSourceHost ActionSourceHost { get; }
    }
}
