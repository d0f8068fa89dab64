/*
 * The access dialog of OfficeIntegrationAccessWorkItem: two deck workspaces,
 * "deckWorkspaceAccessGroups" and "deckWorkspaceAccessUsers", in which the work item runs the item
 * selectors of the profile's groups and users.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class OfficeIntegrationAccessView : UserControl
    {
        private readonly DeckWorkspace groups = new DeckWorkspace { Dock = DockStyle.Top, Name = "deckWorkspaceAccessGroups" };
        private readonly DeckWorkspace users = new DeckWorkspace { Dock = DockStyle.Fill, Name = "deckWorkspaceAccessUsers" };

        public OfficeIntegrationAccessView([ServiceDependency] WorkItem workItem)
        {
            this.Name = "OfficeIntegrationAccessView";
            this.Controls.Add(this.users);
            this.Controls.Add(this.groups);
            (workItem as UIWorkItem)?.Workspaces.Add(this.groups, "deckWorkspaceAccessGroups");
            (workItem as UIWorkItem)?.Workspaces.Add(this.users, "deckWorkspaceAccessUsers");
        }
    }
}
