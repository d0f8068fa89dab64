/*
 * Shows the outcome of an export as two dialogs in sequence. First a wait dialog with an animated
 * clock runs the export result report refresh as its action. Only after that is the decision
 * dialog built, so its hint text uses the refreshed missing-document count. The decision dialog
 * offers a single OK button that closes it, and nothing is returned to the caller.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class ExportResultWorkItem : WorkItemBase
    {
        #region Fields

        /// <summary>
        /// Key of the only button; the dialog's result is not read, so this key just marks the
        /// closing action.
        /// </summary>
        private const string CloseActionKey = "CloseDialog";
        private IMigrationWizardResourceManager _migrationWizardResourceManager;
        #endregion

        #region Properties

        /// <summary>
        /// Looked up on first access and kept in the field for all later calls.
        /// </summary>
        private IMigrationWizardResourceManager MigrationWizardResourceManager => _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true));
        #endregion

        #region Public Methods

        /// <summary>
        /// The order matters: the decision dialog reads ExportResultReportWorkItem.Report, which
        /// the wait dialog's action refreshes first.
        /// </summary>
        public void ShowDialog()
        {
            ShowActionWaitDialog();
            ShowDecisionDialog();
        }
        #endregion

        #region Private Methods

        private void ShowActionWaitDialog()
        {
            var configuration = CreateActionWaitDialogConfiguration();

            // A new ActionWaitDialogWorkItem is added on every call, with the report refresh
            // passed as a delegate for it to run.
            WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(configuration);
        }

        private void ShowDecisionDialog()
        {
            var configuration = CreateDecisionDialogConfiguration();

            WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(configuration);
        }

        private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
        {
            var configuration = new ActionWaitDialogConfiguration
            {
                WaitingText = MigrationWizardResourceManager.Get<string>("ExportResultDialogWaitingText"),
                WaitingImage = MigrationWizardResourceManager.Get<System.Drawing.Image>("Uhr_24x24_animation"),
                Action = ExportResultReportWorkItem.UpdateReport
            };
            return configuration;
        }

        private DecisionDialogConfiguration CreateDecisionDialogConfiguration()
        {
            var titleText = MigrationWizardResourceManager.Get<string>("ExportResultDialogTitleText");
            var headLineText = MigrationWizardResourceManager.Get<string>("ExportResultDialogHeadLineText");
            // The hint is chosen by count. With MissingDocumentCount 3, the missing-documents
            // template is formatted with 3 in invariant culture. With 0 or less, the fixed
            // no-missing-documents text is used instead.
            var topHintText = ExportResultReportWorkItem.Report.MissingDocumentCount > 0
                ? string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    MigrationWizardResourceManager.Get<string>("ExportResultDialogTopHintMissingDocumentsText"),
                    ExportResultReportWorkItem.Report.MissingDocumentCount)
                : MigrationWizardResourceManager.Get<string>("ExportResultDialogTopHintNoMissingDocumentsText");

            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = titleText,
                HeadlineText = headLineText,
                TopHintText = topHintText,
                Buttons = CreateButtonConfiguration()
            };
            return configuration;
        }

        /// <summary>
        /// Returns a one-element list holding an enabled, visible OK button keyed with
        /// CloseActionKey.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var resetItem = new ButtonsFlowControlItem
            {
                Key = CloseActionKey,
                Text = MigrationWizardResourceManager.Get<string>("DialogOkText"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>
            {
                resetItem
            };
        }
        #endregion
    }
}
