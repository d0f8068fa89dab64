/*
 * Works out, from the latest migration and requirements reports, which wizard categories, tabs and
 * buttons are enabled or visible. The reports are read again on every property access through
 * MigrationReportWorkItem and RequirementsReportWorkItem, so no answer is cached. The properties
 * are chained. A Finished requirements check gates almost everything. The migration category gates
 * the post-migration category, which in turn gates Activate DMS, and Activate DMS also needs zero
 * document errors. Other work items, such as the post-migration tab, query these properties to set
 * their buttons.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Properties;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Represents ps-smartpart NavigationStateWorkItem
    /// </summary>
    [Service(typeof(INavigationStateWorkItem))]
    public class NavigationStateWorkItem : WorkItemBase, INavigationStateWorkItem
    {
        /// <summary>
        /// Expression-bodied, so each access returns whatever report the report work item holds at
        /// that moment.
        /// </summary>
        private MigrationReport MigrationReport => MigrationReportWorkItem.Report;

        private RequirementsReport RequirementsReport => RequirementsReportWorkItem.Report;

        /// <summary>
        /// is called when the class and sub items have been built up.
        /// </summary>
        /// <param name="id">The id of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Both reports are subscribed because the properties below combine values from each of
            // them.
            SubscribeToReportChanges<MigrationReport>(MigrationReportWorkItem);
            SubscribeToReportChanges<RequirementsReport>(RequirementsReportWorkItem);
        }

        /// <summary>
        /// gets the migration category enabled
        /// </summary>
        public bool MigrationCategoryEnabled => 
                IsRequirementsCheckFinished() && 
                (AllRequirementsForMigrationFulfilled() || 
                 AnyMigrationConfirmationsChecked() || 
                 CheckRequirementsFinishedAndMigrationInProgress());

        /// <summary>
        /// gets the migration configuration enabled
        /// </summary>
        public bool MigrationConfigurationEnabled => !MigrationReport.IsFirstMigrationFinished &&
            !(IsMigrationStarted() && IsMigrationRunning());

        /// <summary>
        /// Gets the migration status enabled.
        /// </summary>
        public bool MigrationStatusEnabled => 
            IsMigrationStarted() || 
            MigrationReport.ReadOnlyMode == ReadOnlyMode.ConfirmationsDisabled; 

        /// <summary>
        /// gets the post migration category enabled
        /// </summary>
        public bool PostMigrationCategoryEnabled => IsRequirementsCheckFinished() && IsMainMigrationFinished() && MigrationCategoryEnabled;

        /// <summary>
        /// Gets a value indicating whether [post migration finished].
        /// </summary>
        /// <value>
        /// <c>true</c> if [post migration finished]; otherwise, <c>false</c>.
        /// </value>
        public bool IsPostMigrationFinished => PostMigrationCategoryEnabled;

        /// <summary>
        /// gets the Activate Dms category enabled
        /// </summary>
        public bool ActivateDmsCategoryEnabled => IsRequirementsCheckFinished() && IsActivateDmsEnabled();

        /// <summary>
        /// gets the need for all navigation tabs to be disabled
        /// </summary>
        public bool AllNavigationTabsAreDisabled => !IsRequirementsCheckFinished();

        /// <summary>
        /// gets the TimeConfigurationTab visible
        /// </summary>
        public bool IsTimeConfigurationTabVisible => IsTimeConfigurationChecked();

        /// <summary>
        /// gets the TimeConfigurationTab enabled
        /// </summary>
        public bool IsTimeConfigurationTabEnabled => IsTimeConfigurationTabVisible && IsMigrationConfirmationChecked() && IsContextMigration();

        /// <summary>
        /// gets the TimeConfigurationTab editable
        /// </summary>
        public bool IsTimeConfigurationTabEditable => IsTimeConfigurationTabEnabled && !IsMigrationRunning() && !MigrationReport.Schedule.ForceActive;

        /// <summary>
        /// Gets a value indicating whether [excluded documents are enabled].
        /// </summary>
        public bool IsExcludedDocumentsEnabled => IsMainMigrationFinished() && !IsExcludedDocumentsEmpty();

        /// <summary>
        /// Gets a value indicating whether [changed documents are enabled].
        /// </summary>
        public bool IsChangedDocumentsEnabled => IsMainMigrationFinished() && !IsChangedDocumentsEmpty();

        /// <summary>
        /// gets a value indicating whether [application in read only mode].
        /// </summary>
        public bool IsApplicationInReadOnlyMode { get; set; } 

        /// <summary>
        /// One of three alternatives for MigrationCategoryEnabled. It is true once the migration
        /// state is anything but Undefined and every requirement is fulfilled.
        /// </summary>
        private bool AllRequirementsForMigrationFulfilled()
        {
            return MigrationReport.State != MigrationState.Undefined && RequirementsReport.AllRequirementsFulfilled;
        }

        /// <summary>
        /// Keeps the migration category open when requirements are not all fulfilled but the
        /// migration has moved on. Example: requirements Finished with migration state
        /// RequirementsError gives true, while state Ready gives false.
        /// </summary>
        private bool CheckRequirementsFinishedAndMigrationInProgress()
        {
            return IsRequirementsCheckFinished() &&
                   MigrationReport.State != MigrationState.Undefined &&
                   MigrationReport.State != MigrationState.Ready;
        }

        /// <summary>
        /// A single checked confirmation is enough here, whereas IsMigrationConfirmationChecked
        /// needs all of them. An empty confirmation list gives false here but true there.
        /// </summary>
        private bool AnyMigrationConfirmationsChecked()
        {
            return IsRequirementsCheckFinished() && MigrationReport.Confirmations.Any(x => x.IsChecked);
        }

        private bool IsContextMigration()
        {
            // Undefined counts as a migration context, so a report with no context set is treated
            // like a delta migration. Every other context makes IsMainMigrationFinished true
            // regardless of state.
            return MigrationReport.Context == MigrationContext.Undefined || 
                    MigrationReport.Context == MigrationContext.DeltaMigration;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        private bool IsMigrationStarted()
        { // pay attention: IsMigrationStarted does not mean finished but actually started
            // && binds tighter than ||, so the last clause means: all requirements fulfilled, or
            // state RequirementsError in a migration context. The requirements report must be
            // Finished, so this is false while the requirements check has not finished. Example: state
            // RequirementsError, requirements Finished and unfulfilled, context DeltaMigration
            // gives true.
            return (MigrationReport.State != MigrationState.Undefined &&
                    MigrationReport.State != MigrationState.Ready &&
                    RequirementsReport.State == Interface.BusinessObjects.RequirementsState.Finished &&
                    (RequirementsReport.AllRequirementsFulfilled ||
                     MigrationReport.State == MigrationState.RequirementsError && IsContextMigration()));
        }

        private bool IsMigrationRunning()
        {
            // Planned starts, planned pauses and requested pauses count as running too. This locks
            // the time configuration tab and, together with IsMigrationStarted, the migration
            // configuration.
            return MigrationReport.State.IsRunning() ||
                   MigrationReport.State == MigrationState.StartPlanned ||
                   MigrationReport.State == MigrationState.PausedPlanned ||
                   MigrationReport.State == MigrationState.PauseRequested;
        }

        private bool IsMainMigrationFinished()
        {
            // Example: context DeltaMigration with state Ready gives false, while any context
            // other than Undefined or DeltaMigration gives true even before a migration has run.
            return MigrationReport.State == MigrationState.Finished || //"normal" case: main migration finished
                   !IsContextMigration(); //done for all c2c contexts: later steps should be activated for c2c contexts
        }

        private bool IsActivateDmsEnabled()
        {
            // Goes through PostMigrationCategoryEnabled, so it also needs a Finished requirements
            // check, a finished main migration and an enabled migration category.
            return PostMigrationCategoryEnabled && NoDocumentErrors();
        }

        private bool NoDocumentErrors()
        {
            // A count of zero or below means no errors. A count of 3 disables Activate DMS and the
            // post-migration tab's open button.
            return MigrationReport.DocumentErrorStatistics.All <= 0;
        }

        private bool IsRequirementsCheckFinished()
        {
            // Only Finished counts. While the requirements state is anything else,
            // AllNavigationTabsAreDisabled is true.
            return RequirementsReport.State == Interface.BusinessObjects.RequirementsState.Finished;
        }

        private bool IsMigrationConfirmationChecked()
        {
            // All() returns true for an empty list, so a report without confirmations passes this
            // gate of IsTimeConfigurationTabEnabled.
            return MigrationReport.Confirmations.All(x => x.IsChecked);
        }

        private bool IsTimeConfigurationChecked()
        {
            // The time configuration tab is visible exactly when the schedule is active; editing
            // it also needs Schedule.ForceActive to be false.
            return MigrationReport.Schedule.IsActive;
        }

        private bool IsExcludedDocumentsEmpty()
        {
            // Only an exact zero counts as empty. The view is enabled once the main migration has
            // finished and the count is nonzero.
            return MigrationReport.DocumentExcludedStatistics.All == 0;
        }

        private bool IsChangedDocumentsEmpty()
        {
            // Same rule as for excluded documents, applied to the changed-document count.
            return MigrationReport.DocumentChangedStatistics.All == 0;
        }
    }
}
