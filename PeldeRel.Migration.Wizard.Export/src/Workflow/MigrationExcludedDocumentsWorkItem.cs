/*
 * Drives the wizard step that lists excluded documents. Build-up subscribes to migration report
 * changes and stores two entries in State: a view configuration whose top hint contains the
 * excluded count, and the excluded-document statistics. On each report push the statistics are
 * replaced. The configuration is rebuilt only when the excluded total differs from the count last
 * written into the hint, which _excludedDocumentsCount tracks. Text and resource services are
 * resolved from Services on first use and cached.
 */
using System.Globalization;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Export.Business;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for the excluded documents step within the migration wizard.
    /// </summary>
    public class MigrationExcludedDocumentsWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        private IMigrationWizardResourceManager _migrationWizardResourceManager;
        /// <summary>
        /// Excluded total used in the current top hint. It starts at 0 and is set by every
        /// CreateMigrationDocumentsConfiguration call.
        /// </summary>
        private int _excludedDocumentsCount;

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.SmartPartKey" />
        /// </summary>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView"; }
        }

        private ITextsManager TextsManager
        {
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
            SubscribeToReportChanges(MigrationReportWorkItem);
            // Building the configuration here also records the count that later report changes are
            // compared against.
            State[StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration] = CreateMigrationDocumentsConfiguration();
            State[StateKeys.MigrationDocumentsView.DocumentErrorStatistics] =
                MigrationReportWorkItem.Report.DocumentExcludedStatistics;
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnMigrationReportChanged" />
        /// </summary>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // Rejects a null push before any State entry is touched.
            Guard.ArgumentNotNull(migrationReport, "migrationReport");

            base.OnMigrationReportChanged(migrationReport);
            State[StateKeys.MigrationDocumentsView.DocumentErrorStatistics] = migrationReport.DocumentExcludedStatistics;

            // Refresh top hint message always when the count of excluded documents changed.
            if (MigrationReportWorkItem.Report.DocumentExcludedStatistics.All != _excludedDocumentsCount)
            {
                State[StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration] = CreateMigrationDocumentsConfiguration();
            }
        }

        private MigrationDocumentsConfiguration CreateMigrationDocumentsConfiguration()
        {
            string headlineText = MigrationWizardResourceManager.Get<string>("OverviewMigrationExcludedDocumentsText");
            string topHintText = MigrationWizardResourceManager.Get<string>("MigrationExcludedDocumentsViewTopHintText");
            // The total is formatted into the resource template under invariant culture.
            string message = string.Format(
                CultureInfo.InvariantCulture, topHintText,
                MigrationReportWorkItem.Report.DocumentExcludedStatistics.All);

            // Must stay equal to the count in the message just built; otherwise the change check
            // would rebuild needlessly or miss a change.
            _excludedDocumentsCount = MigrationReportWorkItem.Report.DocumentExcludedStatistics.All;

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
            // Same layout as the changed documents step except for the row button key. Icon and
            // execute-action button are hidden.
            return new ErrorDetailsViewConfiguration
                       {
                           ShowExcludedDocuments = true,
                           RowItemButtonKey = "OpenDocumentExcludedList",
                           RowItemIconVisible = false,
                           ExecuteActionButtonVisible = false
                       };
        }
    }
}
