/*
 * Works out from the current migration report and requirements report which navigation categories,
 * tabs and sections the wizard enables or shows. Every property is computed afresh on each read
 * from the reports held by the two report work items, so the results follow the latest update
 * without any caching. OnBuiltUp subscribes to both of those work items. Most flags depend on
 * IsRequirementsCheckFinished: until the requirements report is Finished, the migration,
 * post-migration and activation categories are all off and AllNavigationTabsAreDisabled is true.
 * Post-migration also needs a finished main migration, and activation further needs a zero
 * document error count.
 */
using System.Linq;

using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    [Service(typeof(INavigationStateWorkItem))]
    public class NavigationStateWorkItem : WorkItemBase, INavigationStateWorkItem
    {
        private MigrationReport MigrationReport => this.MigrationReportWorkItem.Report;

        private RequirementsReport RequirementsReport => this.RequirementsReportWorkItem.Report;

        /// <inheritdoc/>
        public override void OnBuiltUp( string id )
        {
            base.OnBuiltUp( id );

            SubscribeToReportChanges( this.MigrationReportWorkItem );
            SubscribeToReportChanges( this.RequirementsReportWorkItem );
        }

        public bool MigrationCategoryEnabled
        {
            get
            {
                // Example: requirements are Finished, the migration state is Ready, not all
                // requirements are fulfilled and no confirmation is checked. The first branch
                // fails on the requirements flag and the third fails on Ready, so the category
                // stays off until any confirmation is checked.
                return this.IsRequirementsCheckFinished()
                       && (
                           this.AllRequirementsForMigrationFulfilled()
                           || this.AnyMigrationConfirmationsChecked()
                           || this.CheckRequirementsFinishedAndMigrationInProgress()
                       );
            }
        }

        public bool MigrationConfigurationEnabled
        {
            // Configuration closes for good once the first migration finishes. Before that, it is
            // open when migration has not started, or when it has started but is in no running,
            // planned or pause-requested state.
            get { return !MigrationReport.IsFirstMigrationFinished && (!this.IsMigrationStarted() || !this.IsMigrationRunning()); }
        }

        public bool MigrationStatusEnabled
        {
            // Status is also reachable when the read-only mode disables confirmations, even though
            // migration has not started.
            get { return this.IsMigrationStarted() || (MigrationReport.ReadOnlyMode == ReadOnlyMode.ConfirmationsDisabled); }
        }

        public bool PostMigrationCategoryEnabled
        {
            get { return this.IsRequirementsCheckFinished() && this.IsMainMigrationFinished() && MigrationCategoryEnabled; }
        }

        public bool IsPostMigrationFinished
        {
            // Always has the same value as PostMigrationCategoryEnabled.
            get { return PostMigrationCategoryEnabled; }
        }

        public bool ActivateDmsCategoryEnabled
        {
            get { return this.IsRequirementsCheckFinished() && this.IsActivateDmsEnabled(); }
        }

        public bool AllNavigationTabsAreDisabled
        {
            get { return !this.IsRequirementsCheckFinished(); }
        }

        public bool IsTimeConfigurationTabVisible
        {
            get { return this.IsTimeConfigurationChecked(); }
        }

        public bool IsTimeConfigurationTabEnabled
        {
            get { return this.IsTimeConfigurationTabVisible && this.IsMigrationConfirmationChecked() && this.IsContextMigration(); }
        }

        public bool IsTimeConfigurationTabEditable
        {
            // Example: in state StartPlanned the tab can be enabled but not editable. A schedule
            // forced active also blocks editing.
            get { return this.IsTimeConfigurationTabEnabled && !this.IsMigrationRunning() && !MigrationReport.Schedule.ForceActive; }
        }

        public bool IsExcludedDocumentsEnabled
        {
            get { return this.IsMainMigrationFinished() && !this.IsExcludedDocumentsEmpty(); }
        }

        public bool IsChangedDocumentsEnabled
        {
            get { return this.IsMainMigrationFinished() && !this.IsChangedDocumentsEmpty(); }
        }

        public bool IsApplicationInReadOnlyMode { get; set; }

        private bool AllRequirementsForMigrationFulfilled()
        {
            return this.MigrationReport.State != MigrationState.Undefined && this.RequirementsReport.AllRequirementsFulfilled;
        }

        private bool CheckRequirementsFinishedAndMigrationInProgress()
        {
            return this.IsRequirementsCheckFinished()
                   && this.MigrationReport.State != MigrationState.Undefined
                   && this.MigrationReport.State != MigrationState.Ready;
        }

        private bool AnyMigrationConfirmationsChecked()
        {
            return this.IsRequirementsCheckFinished() && MigrationReport.Confirmations.Any( x => x.IsChecked );
        }

        private bool IsContextMigration()
        {
            // An Undefined context counts as a migration context too. Every other context makes
            // IsMainMigrationFinished true whatever the state.
            return this.MigrationReport.Context == MigrationContext.Undefined || this.MigrationReport.Context == MigrationContext.DeltaMigration;
        }

        private bool IsMigrationStarted()
        {
            return this.MigrationReport.State != MigrationState.Undefined
                   && this.MigrationReport.State != MigrationState.Ready
                   && this.RequirementsReport.State == RequirementsState.Undefined
                   && (this.RequirementsReport.AllRequirementsFulfilled
                       || this.MigrationReport.State == MigrationState.RequirementsError && this.IsContextMigration());
        }

        private bool IsMigrationRunning()
        {
            return this.MigrationReport.State.IsRunning()
                   || this.MigrationReport.State == MigrationState.StartPlanned
                   || this.MigrationReport.State == MigrationState.PausedPlanned
                   || this.MigrationReport.State == MigrationState.PauseRequested;
        }

        private bool IsMainMigrationFinished()
        {
            return this.MigrationReport.State == MigrationState.Finished || !IsContextMigration();
        }

        private bool IsActivateDmsEnabled()
        {
            return PostMigrationCategoryEnabled && this.NoDocumentErrors();
        }

        private bool NoDocumentErrors()
        {
            // Activation stays blocked while the error count is above zero.
            return this.MigrationReport.DocumentErrorStatistics.All <= 0;
        }

        private bool IsRequirementsCheckFinished()
        {
            return this.RequirementsReport.State == RequirementsState.Finished;
        }

        private bool IsMigrationConfirmationChecked()
        {
            return this.MigrationReport.Confirmations.All(x => x.IsChecked);
        }

        private bool IsTimeConfigurationChecked()
        {
            return this.MigrationReport.Schedule.IsActive;
        }

        private bool IsExcludedDocumentsEmpty()
        {
            return this.MigrationReport.DocumentExcludedStatistics.All == 0;
        }

        private bool IsChangedDocumentsEmpty()
        {
            return this.MigrationReport.DocumentChangedStatistics.All == 0;
        }
    }
}
