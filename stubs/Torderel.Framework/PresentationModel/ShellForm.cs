// Stand-in for the vendor framework's shell form: the main window of a shell application, filled by its deck
// workspace; the workspace is the IShellWorkspace whose main window is this form. The window grows to hold a part it
// shows at the size the part was laid out for.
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

        /// <summary>Shows the shell (the given workspace is its own).</summary>
        public void Run(IShellWorkspace shell) => this.Show();

        void IShellWorkItem.Activate() => this.Activate();

        public object PlatformObject => this;

        private sealed class ShellDeckWorkspace : DeckWorkspace, IShellWorkspace
        {
            public ShellDeckWorkspace(ShellForm form)
            {
                this.MainWindow = form;
                form.Shown += (sender, e) => this.ShellWorkspaceShown?.Invoke(this, new WorkspaceEventArgs(this.ActiveSmartPart));
            }

            public event System.EventHandler<WorkspaceEventArgs> ShellWorkspaceShown;

            public IShellWindow MainWindow { get; }

            public string Title
            {
                get => ((Form)this.MainWindow.PlatformObject).Text;
                set => ((Form)this.MainWindow.PlatformObject).Text = value;
            }

            public Torderel.Framework.ActionModel.IActionSourceHost ActionSourceHost { get; } = new Torderel.Framework.ActionModel.ActionSourceHost();

            void IWorkspace.Show(object smartPart) => ((IWorkspace)this).Show(smartPart, null);

            void IWorkspace.Show(object smartPart, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo smartPartInfo)
            {
                var size = ((Control)((smartPart as Torderel.Framework.PresentationModel.SmartParts.ISmartPart)?.PlatformObject ?? smartPart)).Size;
                var form = (Form)this.MainWindow.PlatformObject;
                form.ClientSize = new Size(System.Math.Max(form.ClientSize.Width, form.ClientSize.Width - this.Width + size.Width), System.Math.Max(form.ClientSize.Height, form.ClientSize.Height - this.Height + size.Height));
                this.Show(smartPart, smartPartInfo);
            }
        }
    }
}
