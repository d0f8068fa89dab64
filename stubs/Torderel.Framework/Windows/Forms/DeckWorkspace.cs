// Stand-in for the vendor framework's deck workspace: a panel that shows one smart part at a time, the last shown on
// top; closing it brings the one below back.
namespace Torderel.Framework.Windows.Forms
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;

    public class DeckWorkspace : Panel, IWorkspace
    {
        private readonly List<Control> deck = new List<Control>();

        /// <summary>The work item and workspace manager a designer may give the workspace (not needed to show parts).</summary>
        public Torderel.Framework.WorkItemModel.WorkItem WorkItem { get; set; }

        public IWorkspaceManager WorkspaceManager { get; set; }

        public event System.EventHandler<WorkspaceEventArgs> SmartPartClosed;

        public event System.EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public object ActiveSmartPart => this.deck.Count == 0 ? null : this.deck[this.deck.Count - 1];

        public void Show(object smartPart) => this.Show(smartPart, null);

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            var control = (Control)((smartPart as ISmartPart)?.PlatformObject ?? smartPart);
            this.deck.Remove(control);
            this.deck.Add(control);
            if (!this.Controls.Contains(control))
            {
                control.Dock = DockStyle.Fill;
                this.Controls.Add(control);
            }

            control.Show();
            control.BringToFront();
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

            if (control == null || !this.deck.Remove(control))
            {
                return;
            }

            this.Controls.Remove(control);
            if (this.ActiveSmartPart is Control top)
            {
                top.BringToFront();
            }

            this.SmartPartClosed?.Invoke(this, new WorkspaceEventArgs(smartPart));
        }
    }
}
