// Stand-in for the vendor framework's shell form: the main window of a shell application, filled by its deck
// workspace; the workspace is the IShellWorkspace whose main window is this form.
namespace Torderel.Framework.PresentationModel
{
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.Windows.Forms;

    public class ShellForm : Form, IShellWindow, IShellWorkItem
    {
        public ShellForm()
        {
            var workspace = new ShellDeckWorkspace(this) { Dock = DockStyle.Fill };
            this.Workspace = workspace;
            this.Controls.Add(workspace);
            this.ClientSize = new Size(800, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public IShellWorkspace Workspace { get; }

        public IShellWorkspace Shell => this.Workspace;

        public object PlatformObject => this;

        /// <summary>The shell form is the shell: it is shown when the application runs it, so there is nothing more to run.</summary>
        void IShellWorkItem.Run(IShellWorkspace shell)
        {
        }

        private sealed class ShellDeckWorkspace : DeckWorkspace, IShellWorkspace
        {
            public ShellDeckWorkspace(ShellForm form)
            {
                this.MainWindow = form;
                form.Shown += (sender, e) => this.ShellWorkspaceShown?.Invoke(this, new WorkspaceEventArgs(this.ActiveSmartPart));
            }

            public event System.EventHandler<WorkspaceEventArgs> ShellWorkspaceShown;

            public IShellWindow MainWindow { get; }
        }
    }
}
