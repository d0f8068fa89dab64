/*
 * Backs the overview page. It mirrors the requirements, migration, post-migration and activation
 * reports into the view state and forwards item clicks to the main work item, which switches the
 * main area. OnBuiltUp subscribes to all four report work items and seeds the state with their
 * current reports, and afterwards each change handler replaces only its own entry. Once a
 * requirements report arrives in any state other than Undefined, the first tile shows the
 * requirements progress part.
 */
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class OverviewWorkItem : SmartPartWorkItemBase, IOverviewWorkItemHandler
    {
        /// <summary>
        /// Created on first need and then reused, so repeated report updates do not add more child
        /// work items.
        /// </summary>
        private RequirementsProgressWorkItem _requirementsProgressWorkItem;

        /// <inheritdoc/>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Presentation.OverviewView"; }
        }

        /// <inheritdoc/>
        public void OnRequirementsItemClicked(string key)
        {
            this.MainWorkItem.ShowRequirementsSmartPartInMainSmartPart(key);
        }

        /// <inheritdoc/>
        public void OnMigrationItemClicked(string key)
        {
            this.MainWorkItem.ShowMigrationSmartPartInMainSmartPart(key);
        }

        /// <inheritdoc/>
        public void OnPostMigrationWorkItemClicked(string key)
        {
            this.MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart(key);
        }

        /// <inheritdoc/>
        public void OnActivateDmsItemClicked(string key)
        {
            this.MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart(key);
        }

        /// <inheritdoc/>
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            Guard.ArgumentNotNull(requirementsReport, nameof(requirementsReport));

            base.OnRequirementsReportChanged(requirementsReport);

            this.State[StateKeys.OverviewView.RequirementsReport] = requirementsReport;

            // Example: a report in state Finished shows the progress part. An Undefined report
            // leaves the tile as it is, and once the progress part is shown nothing here switches
            // it back.
            if(requirementsReport.State != RequirementsState.Undefined)
            {
                this.ShowRequirementsProgress();
            }
        }

        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            base.OnMigrationReportChanged(migrationReport);

            this.State[StateKeys.OverviewView.MigrationReport] = migrationReport;
        }

        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            base.OnPostMigrationReportChanged(postMigrationReport);

            this.State[StateKeys.OverviewView.PostMigrationReport] = postMigrationReport;
        }

        protected override void OnActivationReportChanged(ActivationReport activationReport)
        {
            base.OnActivationReportChanged(activationReport);

            this.State[StateKeys.OverviewView.ActivationReport] = activationReport;
        }

        /// <inheritdoc/>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            SubscribeToReportChanges(this.RequirementsReportWorkItem);
            SubscribeToReportChanges(this.MigrationReportWorkItem);
            SubscribeToReportChanges(this.PostMigrationReportWorkItem);
            SubscribeToReportChanges(this.ActivationReportWorkItem);

            this.State[StateKeys.OverviewView.RequirementsReport] = this.RequirementsReportWorkItem.Report;
            this.State[StateKeys.OverviewView.MigrationReport] = this.MigrationReportWorkItem.Report;
            this.State[StateKeys.OverviewView.PostMigrationReport] = this.PostMigrationReportWorkItem.Report;
            this.State[StateKeys.OverviewView.ActivationReport] = this.ActivationReportWorkItem.Report;
        }

        private void ShowRequirementsProgress()
        {
            if(_requirementsProgressWorkItem == null)
            {
                _requirementsProgressWorkItem = this.WorkItems.AddNew<RequirementsProgressWorkItem>();
            }

            // Reassigning the same part on every update is harmless, since the work item is
            // reused.
            this.State[StateKeys.OverviewView.Tile1ActiveSmartPart] = _requirementsProgressWorkItem.SmartPart;
        }
    }
}
