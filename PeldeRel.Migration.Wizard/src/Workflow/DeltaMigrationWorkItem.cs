/*
 * Builds and shows the dialog that asks whether to start a catch-up migration of newly added
 * documents. It reads the current delta report, fills localized templates with its document count
 * and estimated time, and adds two buttons. The string the dialog returns goes back to the caller.
 */
using System.Collections.Generic;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class DeltaMigrationWorkItem : WorkItemBase
    {
        private IMigrationWizardResourceManager _migrationWizardResourceManager;

        private IMigrationWizardResourceManager MigrationWizardResourceManager
        {
            get
            {
                // Resolved on first use and stored in the backing field that later lines read
                // directly.
                return _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true));
            }
        }

        /// <summary>
        /// The returned string comes from DecisionDialogWorkItem, and the keys set in
        /// CreateButtonConfiguration identify the two buttons it shows.
        /// </summary>
        public string ShowDialog()
        {
            var decisionDialogConfiguration = CreateDecisionDialogConfiguration();
            // A new child dialog work item is added on every call.
            return WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(decisionDialogConfiguration);
        }

        private DecisionDialogConfiguration CreateDecisionDialogConfiguration()
        {
            var deltaMigrationReport = DeltaMigrationReportWorkItem.Report;

            // This is the only read through the property, and it fills the backing field; the
            // following lines use the field, so they must stay after this one or they would
            // dereference null.
            var windowTitleText = MigrationWizardResourceManager.Get<string>("DeltaMigrationViewWindowTitleText");
            var headlineTextTemplate = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewHeadLineText");
            // The invariant culture keeps formatting independent of the user's locale; for
            // example, a template "{0} new documents" with DocumentCount 250 gives "250 new
            // documents".
            var headlineText = string.Format(CultureInfo.InvariantCulture, headlineTextTemplate, deltaMigrationReport.DocumentCount);
            var topHintTextTemplate = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewTopHintText");
            var topHintText = string.Format(CultureInfo.InvariantCulture, topHintTextTemplate, deltaMigrationReport.DocumentCount);

            // The estimated time becomes text first and is then placed into the question template
            // as its first argument.
            var timeLeftText = _migrationWizardResourceManager.GetTimeLeftText(deltaMigrationReport.EstimatedMigrationTime);
            var questionTextTemplate = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewDeltaMigrationQuestionText");
            var questionText = string.Format(CultureInfo.InvariantCulture, questionTextTemplate, timeLeftText);

            var decisionDialogConfiguration = new DecisionDialogConfiguration
            {
                WindowTitleText = windowTitleText,
                HeadlineText = headlineText,
                TopHintText = topHintText,
                QuestionText = questionText,
                Buttons = CreateButtonConfiguration()
            };

            return decisionDialogConfiguration;
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var migrationButtonsFlowControlItem = new ButtonsFlowControlItem
            {
                Key = "StartDeltaMigration",
                Text = MigrationWizardResourceManager.Get<string>("DialogStartMigrationText"),
                Enabled = true,
                Visible = true,
            };

            var cancelButtonsFlowControlItem = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = MigrationWizardResourceManager.Get<string>("DialogCancelText"),
                Enabled = true,
                Visible = true,
            };

            // Cancel is listed before the start button, and this list order is what the dialog
            // receives.
            return new List<ButtonsFlowControlItem> { cancelButtonsFlowControlItem, migrationButtonsFlowControlItem };
        }
    }
}
