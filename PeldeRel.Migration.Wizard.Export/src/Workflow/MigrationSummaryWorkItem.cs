/*
 * Drives the wizard's summary step after a run: it shows the migration report and errors content
 * and handles three follow-up actions. ExecuteAction routes CheckDeltaMigration, ResetExport and
 * CheckMissingDocuments to private handlers and passes every other key to the base class. Each
 * handler adds a new child work item and shows its dialog. The reset and the delta migration are
 * triggered on CommunicationWorkItem only when the dialog returns the matching result key. The
 * delta check refreshes the delta report first and uses its document count to choose between the
 * delta dialog and a one-button information dialog.
 */
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Business;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Presentation;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for the summary step within the migration wizard.
    /// </summary>
    public class MigrationSummaryWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;
        /// <summary>
        /// Filled lazily from ITextsManager and null until first read.
        /// </summary>
        private MigrationErrorsContent _migrationErrorsContent;
        private IMigrationWizardResourceManager _migrationWizardResourceManager;

        /// <summary>
        /// Gets the migration error content.
        /// </summary>
        public MigrationErrorsContent MigrationErrorsContent
        {
            get
            {
                return _migrationErrorsContent ??
                    (_migrationErrorsContent = TextsManager.GetMigrationErrorsContent());
            }
        }

        /// <summary>
        /// Gets the <see cref="IMigrationWizardResourceManager"/> instance.
        /// </summary>
        public IMigrationWizardResourceManager MigrationWizardResourceManager
        {
            // Resolved on first use and cached; the no-delta dialog reads all of its texts through
            // it.
            get { return _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true)); }
        }

        private ITextsManager TextsManager
        {
            get { return _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true)); }
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.SmartPartKey" />
        /// </summary>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView"; }
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnMigrationReportChanged" />
        /// </summary>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            base.OnMigrationReportChanged(migrationReport);
            // Keeps the view's report entry in step with each pushed report.
            UpdateMigrationReport(migrationReport);
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.ExecuteAction" />
        /// </summary>
        public override void ExecuteAction(string actionKey, object parameter)
        {
            // Keys are matched by exact, case-sensitive string equality; for example,
            // "resetexport" falls through to the base class.
            if (actionKey == "CheckDeltaMigration")
            {
                CheckDeltaMigration();
            }
            else if (actionKey == "ResetExport")
            {
                ResetExport();
            }
            else if (actionKey == "CheckMissingDocuments")
            {
                CheckMissingDocuments();
            }
            else
            {
                base.ExecuteAction(actionKey, parameter);
            }
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnBuiltUp" />
        /// </summary>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            SubscribeToReportChanges(MigrationReportWorkItem);
            State[StateKeys.MigrationSummaryView.MigrationErrorsContent] = MigrationErrorsContent;
            // Seeds the view with the current report so it is not empty before the first push.
            UpdateMigrationReport(MigrationReportWorkItem.Report);
        }

        private void UpdateMigrationReport(MigrationReport migrationReport)
        {
            State[StateKeys.MigrationSummaryView.MigrationReport] = migrationReport;
        }

        private void CheckDeltaMigration()
        {
            // Refreshed first so the count test below reads the current delta, not an earlier
            // cached one.
            DeltaMigrationReportWorkItem.UpdateReport();

            // Any positive count, such as 1, opens the delta dialog; a count of 0 or less shows
            // only the information dialog.
            if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
            {
                ShowDeltaMigrationView();
            }
            else
            {
                ShowNoDeltaMigrationView();
            }
        }

        private void ResetExport()
        {
            ResetExportWorkItem resetExportWorkItem = WorkItems.AddNew<ResetExportWorkItem>();
            // A new child work item is added on every call. The reset runs only when its dialog
            // returns ResetExport; any other result does nothing.
            if (resetExportWorkItem.ShowDialog() == "ResetExport")
            {
                CommunicationWorkItem.ResetExport();
            }
        }

        private void CheckMissingDocuments()
        {
            ExportResultWorkItem exportResultWorkItem = WorkItems.AddNew<ExportResultWorkItem>();
            // The dialog's result is not used.
            exportResultWorkItem.ShowDialog();
        }

        private void ShowDeltaMigrationView()
        {
            var deltaMigrationWorkItem = WorkItems.AddNew<DeltaMigrationWorkItem>();
            // Starts the delta migration only on the StartDeltaMigration result.
            if (deltaMigrationWorkItem.ShowDialog() == "StartDeltaMigration")
            {
                CommunicationWorkItem.StartDeltaMigration();
            }
        }

        private void ShowNoDeltaMigrationView()
        {
            string windowTitleText = MigrationWizardResourceManager.Get<string>("MigrationSummaryViewNoDeltaMigrationDialogWindowTitleText");
            string headlineText = MigrationWizardResourceManager.Get<string>("MigrationSummaryViewNoDeltaMigrationDialogHeadlineText");
            string topHintText = MigrationWizardResourceManager.Get<string>("MigrationSummaryViewNoDeltaMigrationDialogTopHintText");
            // Title, headline and hint come from resource keys; the only button is the one built
            // by CreateButtonConfiguration.
            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = windowTitleText,
                HeadlineText = headlineText,
                TopHintText = topHintText,
                Buttons = CreateButtonConfiguration()
            };

            var decisionDialogWorkItem = WorkItems.AddNew<DecisionDialogWorkItem>();
            decisionDialogWorkItem.ShowDialog(configuration);
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            // The list holds this single button, enabled and visible, with the localized OK text
            // and the CloseDialog key.
            var ok = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = MigrationWizardResourceManager.Get<string>("DialogOkText"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem> { ok };
        }
    }
}
