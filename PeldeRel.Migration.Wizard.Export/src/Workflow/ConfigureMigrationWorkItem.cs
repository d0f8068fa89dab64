/*
 * Keeps the configure-migration view's state in step with the current migration report. At
 * build-up it stores the report held by MigrationReportWorkItem under the view's state key, then
 * subscribes to that work item's report changes. Every later change replaces the stored value
 * through UpdateStates, so the view always reads the latest report from State.
 */
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item that contains the presentation logic for configure behaviour.
    /// </summary>
    public class ConfigureMigrationWorkItem : SmartPartWorkItemBase
    {
        /// <summary>
        /// Gets the smart part key.
        /// </summary>
        /// <value>
        /// The smart part key.
        /// </value>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView";

        /// <inheritdoc />
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            UpdateStates(migrationReport);
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            UpdateStates(MigrationReportWorkItem.Report);
            // The state is seeded before subscribing, so the view has a report even if no change
            // is ever published.
            SubscribeToReportChanges<MigrationReport>(MigrationReportWorkItem);
        }

        /// <summary>
        /// Build-up and change notifications both write the state key here, so both paths store the
        /// report the same way; the report is stored as passed, without any check.
        /// </summary>
        private void UpdateStates(MigrationReport migrationReport)
        {
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ConfigureMigrationView.MigrationReport"] = migrationReport;
        }
    }
}
