/*
 * The document tray's diagnostics cockpit, run at start-up with the workspace to show in (047 passes none). Written
 * from its caller in 047; the cockpit itself is not in the repository, so the tray starts without it.
 */
namespace PeldeRel.Dokumentekorb.Public
{
    using Torderel.Framework.PresentationModel.Workspaces;

    public interface IDiagnosticsWorkItem
    {
        void Run(IWorkspace workspace);
    }
}
