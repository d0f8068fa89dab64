/*
 * Keeps the configure-migration view's state holding the latest migration report. Build-up seeds
 * the state from the report work item and then subscribes, so each later report replaces the same
 * entry.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class ConfigureMigrationWorkItem : SmartPartWorkItemBase
    {
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView";

        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            UpdateStates(migrationReport);
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Seeding before subscribing gives the view a report even if no change ever arrives.
            UpdateStates(MigrationReportWorkItem.Report);
            SubscribeToReportChanges(MigrationReportWorkItem);
        }
        
        private void UpdateStates(MigrationReport migrationReport)
        {
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.ConfigureMigrationView.MigrationReport"] = migrationReport;
        }
    }
}
