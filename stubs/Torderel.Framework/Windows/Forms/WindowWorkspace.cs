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

        public object ActiveSmartPart { get; private set; }

        public void Show(object smartPart) => this.Show(smartPart, (smartPart as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)));

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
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
                };
                if (info.Icon != null)
                {
                    form.Icon = info.Icon;
                }

                if (!info.Size.IsEmpty)
                {
                    form.ClientSize = info.Size;
                }
                else if (!control.Size.IsEmpty)
                {
                    form.ClientSize = control.Size;
                }

                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.FormClosed += (sender, e) =>
                {
                    form.Controls.Remove(control);
                    this.windows.Remove(smartPart);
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
            if (smartPart != null && this.windows.TryGetValue(smartPart, out var form))
            {
                form.Close();
            }
        }
    }
}
