// Stand-in for the vendor framework's shell workspace: the workspace of the program's main window.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    public interface IShellWorkspace : IWorkspace
    {
        IShellWindow MainWindow { get; }
    }
}
