/*
 * Drives the wizard step that lists changed documents. On build-up it subscribes to migration
 * report changes and puts two entries into the shared State: a view configuration (headline, top
 * hint, error details settings) and the changed-document statistics. Each later report push
 * replaces only the statistics entry, so the top hint keeps the count from build-up. The text and
 * resource services are resolved from Services on first use and cached.
 */
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Export.Business;
using PeldeRel.Migration.Wizard.Export.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for the changed documents step within the migration wizard.
    /// </summary>
    public class MigrationChangedDocumentsWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        private IMigrationWizardResourceManager _migrationWizardResourceManager;

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.SmartPartKey" />
        /// </summary>
        protected override string SmartPartKey
        {
            // Identifies the view that this work item shows.
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView"; }
        }

        private ITextsManager TextsManager
        {
            // Resolved on first use and then reused, so Services.Get runs only once for this
            // instance.
            get { return _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true)); }
        }

        private IMigrationWizardResourceManager MigrationWizardResourceManager
        {
            get { return _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true)); }
        }


        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnBuiltUp" />
        /// </summary>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Subscribing makes later report pushes reach OnMigrationReportChanged, which keeps
            // the statistics entry current.
            SubscribeToReportChanges(MigrationReportWorkItem);
            // The configuration is built once here, from the report as it stands now; its hint
            // count is not refreshed afterwards.
            State[StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration] = CreateMigrationDocumentsConfiguration();
            State[StateKeys.MigrationDocumentsView.DocumentErrorStatistics] =
                MigrationReportWorkItem.Report.DocumentChangedStatistics;
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnMigrationReportChanged" />
        /// </summary>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // Stops a null report from being written into State as the statistics.
            Guard.ArgumentNotNull(migrationReport, "migrationReport");

            base.OnMigrationReportChanged(migrationReport);
            State[StateKeys.MigrationDocumentsView.DocumentErrorStatistics] = migrationReport.DocumentChangedStatistics;
        }

        private MigrationDocumentsConfiguration CreateMigrationDocumentsConfiguration()
        {
            string headlineText = MigrationWizardResourceManager.Get<string>("OverviewMigrationChangedDocumentsText");
            string topHintText = MigrationWizardResourceManager.Get<string>("MigrationChangedDocumentsViewTopHintText");
            // The resource text is a format template filled with the total count under invariant
            // culture. For example, a template with {0} and All = 12 gives a hint containing 12,
            // with number formatting independent of the user's locale.
            string message = string.Format(
                CultureInfo.InvariantCulture, topHintText,
                MigrationReportWorkItem.Report.DocumentChangedStatistics.All);

            return new MigrationDocumentsConfiguration
                       {
                           HeadlineText = headlineText,
                           TopHintText = message,
                           ErrorDetailsViewConfiguration = CreateErrorDetailsViewConfiguration(),
                           MigrationErrorsContent = TextsManager.GetMigrationErrorsContent()
                       };
        }

        private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
        {
            // The row button key is what sets this list apart from the excluded documents step.
            // Icon and execute-action button are hidden, so each row offers only that button.
            return new ErrorDetailsViewConfiguration
                       {
                           ShowExcludedDocuments = true,
                           RowItemButtonKey = "OpenChangedIndexDataDocuments",
                           RowItemIconVisible = false,
                           ExecuteActionButtonVisible = false
                       };
        }
    }
}
