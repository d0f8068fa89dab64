/*
 * Asks the user twice before an export is reset and returns the chosen button key. The first
 * dialog shows the export path in a warning; the path comes from a new CommunicationWorkItem. A
 * second yes/no confirmation follows only if the reset button was chosen. The caller receives
 * ResetExport only when both dialogs were answered with reset and then yes, otherwise the key that
 * ended the sequence. Both dialogs use the same two keys, so the caller need not know which dialog
 * answered.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class ResetExportWorkItem : WorkItemBase
    {
        #region Fields

        /// <summary>
        /// Shared by the reset button of the first dialog and the yes button of the second, so one
        /// comparison and one final return are enough.
        /// </summary>
        private const string ResetExportActionKey = "ResetExport";
        /// <summary>
        /// Shared by the cancel button of the first dialog and the no button of the second.
        /// </summary>
        private const string CancelResetActionKey = "CloseDialog";
        private IMigrationWizardResourceManager _migrationWizardResourceManager;
        #endregion

        #region Properties

        private IMigrationWizardResourceManager MigrationWizardResourceManager => _migrationWizardResourceManager ?? (_migrationWizardResourceManager = Services.Get<IMigrationWizardResourceManager>(true));
        #endregion

        #region Public Methods
        /// <summary>
        /// Example: cancel in the first dialog returns CloseDialog without showing the second.
        /// Reset then no returns CloseDialog, and reset then yes returns ResetExport. Any other key
        /// the first dialog reports is passed through unchanged.
        /// </summary>
        public string ShowDialog()
        {
            var actionKey = ShowDialog(CreateDecisionDialogConfiguration());
            if (actionKey != ResetExportActionKey)
            {
                return actionKey;
            }

            return ShowDialog(CreateAdditionalConfirmationDecisionDialogConfiguration());
        }
        #endregion

        /// <summary>
        /// Each call adds a new DecisionDialogWorkItem, so the two confirmations run in separate
        /// dialog instances; the guard rejects a null configuration.
        /// </summary>
        private string ShowDialog(DecisionDialogConfiguration decisionDialogConfiguration)
        {
            Guard.ArgumentNotNull(decisionDialogConfiguration, nameof(decisionDialogConfiguration));

            return WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(decisionDialogConfiguration);
        }

        private DecisionDialogConfiguration CreateDecisionDialogConfiguration()
        {
            // The path is fetched first so it can be put into the warning template; string.Format
            // with invariant culture fills the template's first placeholder with it.
            var exportPath = WorkItems.AddNew<CommunicationWorkItem>().GetExportPath();

            var titleText = MigrationWizardResourceManager.Get<string>("ResetExportDialogTitleText");
            var headLineText = MigrationWizardResourceManager.Get<string>("ResetExportDialogHeadLineText");
            var topHintText = MigrationWizardResourceManager.Get<string>("ResetExportDialogTopHintText");

            // The warning icon from the resources is converted into a scaled image by DpiDrawUtil
            // before the dialog uses it.
            var image = DpiDrawUtil.GetScaledImageFromIcon(MigrationWizardResourceManager.Get<Icon>("FI_Warnung_ImageIcon"));
            var warningMessage = MigrationWizardResourceManager.Get<string>("ResetExportDialogWarningText");
            var warningText = string.Format(CultureInfo.InvariantCulture, warningMessage, exportPath);
            var resetExportQuestionText = MigrationWizardResourceManager.Get<string>("ResetExportDialogResetExportQuestionText");

            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = titleText,
                HeadlineText = headLineText,
                TopHintText = topHintText,
                WarningImage = image,
                WarningText = warningText,
                QuestionText = resetExportQuestionText,
                Buttons = CreateButtonConfiguration()
            };
            return configuration;
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var resetItem = new ButtonsFlowControlItem
            {
                Key = ResetExportActionKey,
                Text = MigrationWizardResourceManager.Get<string>("DialogResetExportText"),
                Enabled = true,
                Visible = true
            };

            var cancelItem = new ButtonsFlowControlItem
            {
                Key = CancelResetActionKey,
                Text = MigrationWizardResourceManager.Get<string>("DialogCancelText"),
                Enabled = true,
                Visible = true
            };

            // Cancel is listed before reset, and the confirmation dialog keeps the same order.
            return new List<ButtonsFlowControlItem>
            {
                cancelItem,
                resetItem
            };
        }

        /// <summary>
        /// The second dialog reuses the first one's window title and has no warning image or
        /// warning text; only the headline, hint and question differ.
        /// </summary>
        private DecisionDialogConfiguration CreateAdditionalConfirmationDecisionDialogConfiguration()
        {
            var titleText = MigrationWizardResourceManager.Get<string>("ResetExportDialogTitleText");
            var headLineText = MigrationWizardResourceManager.Get<string>("ResetExportDialogAdditionalConfirmationHeadLineText");
            var topHintText = MigrationWizardResourceManager.Get<string>("ResetExportDialogAdditionalConfirmationTopHintText");

            var resetExportQuestionText = MigrationWizardResourceManager.Get<string>("ResetExportDialogAdditionalConfirmationResetExportQuestionText");

            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = titleText,
                HeadlineText = headLineText,
                TopHintText = topHintText,
                QuestionText = resetExportQuestionText,
                Buttons = CreateAdditionalConfirmationButtonConfiguration()
            };
            return configuration;
        }

        /// <summary>
        /// Uses the same keys as the first dialog, with yes/no texts, so ShowDialog can return this
        /// dialog's result directly.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateAdditionalConfirmationButtonConfiguration()
        {
            var resetItem = new ButtonsFlowControlItem
            {
                Key = ResetExportActionKey,
                Text = MigrationWizardResourceManager.Get<string>("DialogYesText"),
                Enabled = true,
                Visible = true
            };

            var cancelItem = new ButtonsFlowControlItem
            {
                Key = CancelResetActionKey,
                Text = MigrationWizardResourceManager.Get<string>("DialogNoText"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>
            {
                cancelItem,
                resetItem
            };
        }
    }
}
