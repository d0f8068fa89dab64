// Stand-in for the vendor framework's shell form: the main window of a shell application, filled by its deck
// workspace; the workspace is the IShellWorkspace whose main window is this form. Made for a work item (ShellForm(workItem))
// it is the own window of the work item's SDI workspace: showing a smart part there shows the window as a window
// workspace does (title, size, modal as the part's WindowSmartPartInfo says), the user closing it closes the part, the
// work item is activated whenever its window is shown or activated, and the window closes when the work item ends; once it
// is closed, the window below is active again, and its work item (the nearest up the caller's chain with a view in an open
// window) is activated again, as the framework does. A shell's own window grows to hold a part it shows at the size the
// part was laid out for.
namespace Torderel.Framework.PresentationModel
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class ShellForm : Form, IShellWindow, IShellWorkItem
    {
        private bool closing;

        public ShellForm()
        {
            var workspace = new ShellDeckWorkspace(this) { Dock = DockStyle.Fill };
            this.Workspace = workspace;
            this.Controls.Add(workspace);
            this.ClientSize = new Size(800, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public ShellForm(WorkItem workItem)
            : this()
        {
            ((ShellDeckWorkspace)this.Workspace).Sdi = true;
            System.EventHandler activate = (sender, e) =>
            {
                if (workItem.Status != WorkItemStatus.Terminating && workItem.Status != WorkItemStatus.Terminated)
                {
                    workItem.Activate();
                }
            };
            this.Shown += activate;
            this.Activated += activate;
            this.FormClosing += (sender, e) =>
            {
                var part = this.Workspace.ActiveSmartPart;
                this.closing = true;
                this.Workspace.Close(part);
                this.closing = false;
                e.Cancel |= part != null && this.Workspace.ActiveSmartPart == part;
            };
            workItem.Terminated += (sender, e) =>
            {
                if (!this.closing)
                {
                    this.Close();
                }
            };
            var caller = workItem.Parent;
            this.FormClosed += (sender, e) =>
            {
                for (var next = caller; next != null; next = next.Parent)
                {
                    if (next.Status != WorkItemStatus.Terminating && next.Status != WorkItemStatus.Terminated && next.Items.Any(i => i.Value is Control view && view.FindForm() is Form window && window != this && window.Visible))
                    {
                        next.Activate();
                        return;
                    }
                }
            };
        }

        public IShellWorkspace Workspace { get; }

        public IShellWorkspace Shell => this.Workspace;

        /// <summary>Shows the shell (the given workspace is its own).</summary>
        public void Run(IShellWorkspace shell) => this.Show();

        void IShellWorkItem.Activate() => this.Activate();

        public object PlatformObject => this;

        private sealed class ShellDeckWorkspace : DeckWorkspace, IShellWorkspace, ISdiWorkspace, IWorkspace
        {
            public ShellDeckWorkspace(ShellForm form)
            {
                this.MainWindow = form;
                form.Shown += (sender, e) => this.ShellWorkspaceShown?.Invoke(this, new WorkspaceEventArgs(this.ActiveSmartPart));
            }

            public event System.EventHandler<WorkspaceEventArgs> ShellWorkspaceShown;

            public bool Sdi { get; set; }

            public IShellWindow MainWindow { get; }

            public string Title
            {
                get => ((Form)this.MainWindow.PlatformObject).Text;
                set => ((Form)this.MainWindow.PlatformObject).Text = value;
            }

            public Torderel.Framework.ActionModel.IActionSourceHost ActionSourceHost { get; } = new Torderel.Framework.ActionModel.ActionSourceHost();

            void IWorkspace.Show(object smartPart) => ((IWorkspace)this).Show(smartPart, (((smartPart as ISmartPart)?.PlatformObject ?? smartPart) as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)));

            void IWorkspace.Show(object smartPart, ISmartPartInfo smartPartInfo)
            {
                var size = ((Control)((smartPart as ISmartPart)?.PlatformObject ?? smartPart)).Size;
                var form = (Form)this.MainWindow.PlatformObject;
                if (!this.Sdi)
                {
                    form.ClientSize = new Size(System.Math.Max(form.ClientSize.Width, form.ClientSize.Width - this.Width + size.Width), System.Math.Max(form.ClientSize.Height, form.ClientSize.Height - this.Height + size.Height));
                }

                this.Show(smartPart, smartPartInfo);
                if (!this.Sdi || form.Visible)
                {
                    return;
                }

                var info = smartPartInfo as WindowSmartPartInfo;
                form.Text = smartPartInfo?.Title ?? form.Text;
                form.ClientSize = info != null && !info.Size.IsEmpty ? info.Size : size;
                if (info?.Modal == true)
                {
                    form.ShowDialog(Form.ActiveForm);
                }
                else
                {
                    form.Show();
                    form.Activate();
                }
            }
        }
    }
}
