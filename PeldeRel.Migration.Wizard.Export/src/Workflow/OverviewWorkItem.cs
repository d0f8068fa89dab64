/*
 * Backs the overview page. It mirrors four reports (requirements, migration, post-migration and
 * activation) into view state and forwards tile clicks to MainWorkItem. At build-up the state is
 * seeded from each report work item, and every later change notification replaces the matching
 * entry. When a requirements report arrives with any state other than Undefined, tile 1 switches
 * to a requirements progress smart part, which is created once and reused.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Represents ps-smartpart OverviewWorkItem
    /// </summary>
    public class OverviewWorkItem : SmartPartWorkItemBase, IOverviewWorkItemHandler
    {
        private RequirementsProgressWorkItem _requirementsProgressWorkItem;

        /// <summary>
        /// gets the key of the SmartPart.
        /// </summary>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.OverviewView";

        /// <summary>
        /// Gets called when RequirementsSmartPart tile is clicked.
        /// </summary>
        /// <param name="key">The requirements smart part key.</param>
        public void OnRequirementsItemClicked(string key)
        {
            // Each click handler passes the key on unchanged; MainWorkItem chooses which view to
            // show.
            MainWorkItem.ShowRequirementsSmartPartInMainSmartPart(key);
        }

        /// <summary>
        /// Gets called when MigrationSmartPart tile is clicked.
        /// </summary>
        /// <param name="key">The migration smart part key.</param>
        public void OnMigrationItemClicked(string key)
        {
            MainWorkItem.ShowMigrationSmartPartInMainSmartPart(key);
        }

        /// <summary>
        /// Gets called when PostMigrationWorkSmartPart tile is clicked.
        /// </summary>
        /// <param name="key">The post migration work smart part key.</param>
        public void OnPostMigrationWorkItemClicked(string key)
        {
            MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart(key);
        }

        /// <summary>
        /// Gets called when ActivateDmsSmartPart tile is clicked.
        /// </summary>
        /// <param name="key">The activate DMS smart part key.</param>
        public void OnActivateDmsItemClicked(string key)
        {
            MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart(key);
        }

        /// <summary>
        /// Performs actions that need to be done when the requirements report has been changed.
        /// </summary>
        /// <param name="requirementsReport">The new requirements report.</param>
        protected override void OnRequirementsReportChanged(
            Interface.BusinessObjects.RequirementsReport requirementsReport)
        {
            // Checked up front because its State is read below.
            Guard.ArgumentNotNull(requirementsReport, nameof(requirementsReport));

            base.OnRequirementsReportChanged(requirementsReport);

            // Stored even while the state is Undefined; only the tile switch depends on the state.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.RequirementsReport"] = requirementsReport;

            if (requirementsReport.State != Interface.BusinessObjects.RequirementsState.Undefined)
            {
                // Example: a report in state Finished puts the progress part in tile 1, while one
                // still Undefined leaves tile 1 as it was. Nothing here switches the tile back
                // later.
                ShowRequirementsProgress();
            }
        }

        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            base.OnMigrationReportChanged(migrationReport);

            // Each handler calls the base first, then replaces only its own state entry.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.MigrationReport"] = migrationReport;
        }

        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            base.OnPostMigrationReportChanged(postMigrationReport);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.PostMigrationReport"] = postMigrationReport;
        }

        protected override void OnActivationReportChanged(ActivationReport activationReport)
        {
            base.OnActivationReportChanged(activationReport);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.ActivationReport"] = activationReport;
        }

        /// <summary>
        /// is called when the class and sub items have been built up.
        /// </summary>
        /// <param name="id">The id of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // All four reports are subscribed, then the state is seeded from each work item's
            // current report, so the view has every entry before any change arrives.
            SubscribeToReportChanges<RequirementsReport>(RequirementsReportWorkItem);
            SubscribeToReportChanges<MigrationReport>(MigrationReportWorkItem);
            SubscribeToReportChanges<PostMigrationReport>(PostMigrationReportWorkItem);
            SubscribeToReportChanges<ActivationReport>(ActivationReportWorkItem);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.RequirementsReport"] = RequirementsReportWorkItem.Report;
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.MigrationReport"] = MigrationReportWorkItem.Report;
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.PostMigrationReport"] = PostMigrationReportWorkItem.Report;
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.ActivationReport"] = ActivationReportWorkItem.Report;
        }

        private void ShowRequirementsProgress()
        {
            if (_requirementsProgressWorkItem == null)
            {
                // Created on first need and kept in the field, so repeated requirements reports
                // reuse one child work item.
                _requirementsProgressWorkItem = WorkItems.AddNew<RequirementsProgressWorkItem>();
            }

            // Assigned on every non-Undefined requirements report, even when tile 1 already shows
            // this smart part.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart"] = _requirementsProgressWorkItem.SmartPart;
        }
    }
}
