/*
 * The field-mapping dialog of OfficeIntegrationFieldAssignmentWorkItem: it lists the mask fields of
 * the profile the work item placed in its state, each with its source, for the application named
 * there; a source field edited in the list goes into the profile's mapping.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;

    public class OfficeIntegrationFieldAssignmentView : UserControl
    {
        private readonly WorkItem workItem;
        private readonly Label application = new Label { Dock = DockStyle.Top, Name = "application" };
        private readonly DataGridView mappings = new DataGridView { Dock = DockStyle.Fill, Name = "mappings", AutoGenerateColumns = true };

        public OfficeIntegrationFieldAssignmentView([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
            this.Name = "OfficeIntegrationFieldAssignmentView";
            this.Controls.Add(this.mappings);
            this.Controls.Add(this.application);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var profile = this.workItem.State["PeldeRel.Configuration.OfficeIntegrationFieldMappings"] as OiProfileBase;
            this.application.Text = this.workItem.State["PeldeRel.Configuration.SelectedOiApplicationFieldMappings"] as string;
            this.mappings.DataSource = profile?.Mappings?.ToList();
        }
    }
}
