/*
 * Asks whether a delta migration should be started and returns the chosen button key. The dialog
 * texts are built from DeltaMigrationReportWorkItem.Report. The document count goes into the
 * headline and the top hint. The estimated migration time, turned into text by the resource
 * manager, goes into the question. Nothing is started here; the caller acts on the returned key.
 */
using System.Collections.Generic;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class DeltaMigrationWorkItem : WorkItemBase
    {
        #region Fields

        private IMigrationWizardResourceManager _migrationWizardResourceManager;
        #endregion

        #region Properties

        private IMigrationWizardResourceManager MigrationWizardResourceManager => _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true));
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns StartDeltaMigration, CloseDialog, or whatever other key the dialog reports.
        /// </summary>
        public string ShowDialog()
        {
            var decisionDialogConfiguration = CreateDecisionDialogConfiguration();

            var actionKey = WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(decisionDialogConfiguration);

            return actionKey;
        }
        #endregion

        #region Private Methods

        private DecisionDialogConfiguration CreateDecisionDialogConfiguration()
        {
            // Reads the report as currently held, without refreshing it.
            var report = DeltaMigrationReportWorkItem.Report;
            // This property access fills _migrationWizardResourceManager. The following lines read
            // the field directly, so this line has to run before them.
            var titleText = MigrationWizardResourceManager.Get<string>("DeltaMigrationViewWindowTitleText");
            var headLineTemplate = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewHeadLineText");
            // Example: with DocumentCount 250, the template's first placeholder becomes 250.
            // Invariant culture keeps the number format independent of the user's locale; the top
            // hint below is filled the same way.
            var headLineText = string.Format(CultureInfo.InvariantCulture, headLineTemplate, report.DocumentCount);
            var topHintTemplate = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewTopHintText");
            var topHintText = string.Format(CultureInfo.InvariantCulture, topHintTemplate, report.DocumentCount);
            // GetTimeLeftText turns EstimatedMigrationTime into display text, which then fills the
            // question template.
            var deltaMigrationTime = _migrationWizardResourceManager.GetTimeLeftText(report.EstimatedMigrationTime);
            var deltaMigrationQuestionText = _migrationWizardResourceManager.Get<string>("DeltaMigrationViewDeltaMigrationQuestionText");
            var finalDeltaMigrationQuestionText = string.Format(CultureInfo.InvariantCulture, deltaMigrationQuestionText, deltaMigrationTime);

            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = titleText,
                HeadlineText = headLineText,
                TopHintText = topHintText,
                QuestionText = finalDeltaMigrationQuestionText,
                Buttons = CreateButtonConfiguration()
            };
            return configuration;
        }

        /// <summary>
        /// Cancel comes first and start second, as in the other decision dialogs; the keys are
        /// written as literals here.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var startItem = new ButtonsFlowControlItem
            {
                Key = "StartDeltaMigration",
                Text = MigrationWizardResourceManager.Get<string>("DialogStartMigrationText"),
                Enabled = true,
                Visible = true
            };

            var cancelItem = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = MigrationWizardResourceManager.Get<string>("DialogCancelText"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>
            {
                cancelItem,
                startItem
            };
        }
        #endregion
    }
}
