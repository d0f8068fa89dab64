// Stand-in for the vendor framework's window workspace: each smart part is shown in a Form of its own, laid out as
// its WindowSmartPartInfo says; a modal one is shown with ShowDialog (Show returns when it closes).
namespace Torderel.Framework.Windows.Forms
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;

    public class WindowWorkspace : IWorkspace
    {
        private readonly Dictionary<object, Form> windows = new Dictionary<object, Form>();
        private bool closing;

        public event System.EventHandler<WorkspaceEventArgs> SmartPartClosed;

        public event System.EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public object ActiveSmartPart { get; private set; }

        public void Show(object smartPart) => this.Show(smartPart, (Unwrap(smartPart) as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)));

        // A smart part made by the smart-part manager is shown through its control.
        private static object Unwrap(object smartPart) => (smartPart as ISmartPart)?.PlatformObject ?? smartPart;

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            smartPart = Unwrap(smartPart);
            var control = (Control)smartPart;
            var info = smartPartInfo as WindowSmartPartInfo ?? new WindowSmartPartInfo { Title = smartPartInfo?.Title };
            if (!this.windows.TryGetValue(smartPart, out var form))
            {
                form = new Form
                {
                    Text = info.Title ?? string.Empty,
                    MinimizeBox = info.MinimizeBox,
                    MaximizeBox = info.MaximizeBox,
                    ShowIcon = info.ShowIcon,
                    StartPosition = info.StartPosition,
                    FormBorderStyle = info.BorderStyle,
                    AcceptButton = info.AcceptButton,
                    CancelButton = info.CancelButton,
                    MinimumSize = info.MinimumSize ?? System.Drawing.Size.Empty,
                    MaximumSize = info.MaximumSize ?? System.Drawing.Size.Empty,
                    ControlBox = info.ControlBox,
                    HelpButton = info.HelpButton,
                    ShowInTaskbar = info.ShowInTaskbar,
                };
                if (!info.AllowClose)
                {
                    form.FormClosing += (sender, e) => e.Cancel = e.CloseReason == CloseReason.UserClosing && !this.closing;
                }

                if (info.Icon != null)
                {
                    form.Icon = info.Icon;
                }

                if (!info.Size.IsEmpty && info.SizeIsClientSize)
                {
                    form.ClientSize = info.Size;
                }
                else if (!info.Size.IsEmpty)
                {
                    form.Size = info.Size;
                }
                else if (!control.Size.IsEmpty)
                {
                    form.ClientSize = control.Size;
                }

                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.FormClosing += (sender, e) =>
                {
                    var closing = new WorkspaceCancelEventArgs(smartPart);
                    this.SmartPartClosing?.Invoke(this, closing);
                    e.Cancel |= closing.Cancel;
                };
                form.FormClosed += (sender, e) =>
                {
                    form.Controls.Remove(control);
                    this.windows.Remove(smartPart);
                    this.SmartPartClosed?.Invoke(this, new WorkspaceEventArgs(smartPart));
                };
                this.windows[smartPart] = form;
            }

            this.ActiveSmartPart = smartPart;
            if (info.Modal)
            {
                form.ShowDialog(Form.ActiveForm);
            }
            else
            {
                form.Show();
                form.Activate();
            }
        }

        public void Close(object smartPart)
        {
            smartPart = Unwrap(smartPart);
            if (smartPart != null && this.windows.TryGetValue(smartPart, out var form))
            {
                // Closed by the program: a window the user may not close closes here.
                this.closing = true;
                try
                {
                    if (form.InvokeRequired)
                    {
                        form.Invoke((MethodInvoker)form.Close);
                    }
                    else
                    {
                        form.Close();
                    }
                }
                finally
                {
                    this.closing = false;
                }
            }
        }
    }
}
