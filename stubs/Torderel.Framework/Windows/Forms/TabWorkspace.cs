// Stand-in for the vendor framework's tab workspace: a TabControl showing each smart part on a page of its own, the
// caption from the part's smart-part info (its own provider's, else the one given); closing removes the page.
namespace Torderel.Framework.Windows.Forms
{
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;

    public class TabWorkspace : TabControl, IWorkspace
    {
        public Torderel.Framework.WorkItemModel.WorkItem WorkItem { get; set; }

        public IWorkspaceManager WorkspaceManager { get; set; }

        public event System.EventHandler<WorkspaceEventArgs> SmartPartClosed;

        public event System.EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public object ActiveSmartPart => this.SelectedTab?.Controls.Cast<Control>().FirstOrDefault();

        public void Show(object smartPart) => this.Show(smartPart, null);

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            var control = (Control)((smartPart as ISmartPart)?.PlatformObject ?? smartPart);
            var page = this.PageOf(control);
            if (page == null)
            {
                var info = (control as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(ISmartPartInfo)) ?? smartPartInfo;
                page = new TabPage(info?.Title ?? control.Name);
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                this.TabPages.Add(page);
            }

            this.SelectedTab = page;
        }

        public void Close(object smartPart)
        {
            var control = (smartPart as ISmartPart)?.PlatformObject as Control ?? smartPart as Control;
            var closing = new WorkspaceCancelEventArgs(control);
            this.SmartPartClosing?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return;
            }

            var page = this.PageOf(control);
            if (page == null)
            {
                return;
            }

            page.Controls.Remove(control);
            this.TabPages.Remove(page);
            this.SmartPartClosed?.Invoke(this, new WorkspaceEventArgs(smartPart));
        }

        private TabPage PageOf(Control control) => control == null ? null : this.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Controls.Contains(control));
    }
}
