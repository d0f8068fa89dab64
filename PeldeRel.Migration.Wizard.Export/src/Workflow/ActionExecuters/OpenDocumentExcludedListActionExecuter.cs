/*
 * Sets up the inherited error-list dialog to show excluded documents. These overrides supply the
 * buttons, the row source, the texts and the title that the base executer asks for. Editing is on
 * unless the migration report's read-only mode is ButtonsDisabled. In editing mode the dialog adds
 * a save button next to close, but it has no row actions, context menu entries, instruction text
 * or bottom text.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenDocumentExcludedListActionExecuter : OpenDocumentErrorListActionExecuter
    {
        /// <summary>
        /// Any read-only mode other than ButtonsDisabled counts as editable, which selects the
        /// editing button set below. The mode is read from MigrationReportWorkItem, while the rows
        /// come from MigrationErrorReportWorkItem.
        /// </summary>
        protected override bool GetIsEditingEnabled(WorkItemBase parentWorkItem)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            return parentWorkItem.MigrationReportWorkItem.Report.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
        }
        /// <summary>
        /// In viewing mode the only action offered is closing the dialog.
        /// </summary>
        protected override IList<ButtonsFlowControlItem> CreateButtonConfigurationForViewing()
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>(nameof(Resources.DialogCloseText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem> { closeButton };
        }
        protected override IList<ButtonsFlowControlItem> CreateButtonConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>(nameof(Resources.DialogCloseText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
            // This second button exists only in editing mode. Its key,
            // SaveExcludedDocumentsDialogActions, is what tells it apart from the close button.
            var saveButton = new ButtonsFlowControlItem
            {
                Key = "SaveExcludedDocumentsDialogActions",
                Text = ResourceDataManager.Get<string>(nameof(Resources.MigrationExcludedDocumentsViewDialogSaveButtonText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem> { closeButton, saveButton };
        }
        /// <summary>
        /// Keeps only the excluded documents of the requested error type and returns a new list. If
        /// nothing matches, the list is empty, not null. For example, if three documents are
        /// excluded and one has that type, the result holds one entry.
        /// </summary>
        protected override IList<MigrationError> GetMigrationErrors(WorkItemBase parentWorkItem, MigrationErrorType migrationErrorType)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            return parentWorkItem.MigrationErrorReportWorkItem.Report.ExcludedDocuments.Where(x => x.ErrorType == migrationErrorType).ToList();
        }
        protected override string GetInstructionTextForEditing(MigrationErrorContentItem migrationErrorContentItem)
        {
            return string.Empty;
        }
        /// <summary>
        /// Returns null rather than the empty string that GetInstructionTextForEditing gives, and
        /// ignores both document counts.
        /// </summary>
        protected override string GetBottomTextForEditing(int documentsToMigrate, int documentsToExclude)
        {
            return null;
        }
        /// <summary>
        /// This empty list and the one below mean that editing mode adds no row actions and no
        /// context menu entries.
        /// </summary>
        protected override IList<ListMicropartActionEntry> CreateActionConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            return new List<ListMicropartActionEntry>();
        }
        protected override IList<ContextMenuEntry> CreateContextMenuEntriesForEditing(MigrationErrorType migrationErrorType)
        {
            return new List<ContextMenuEntry>();
        }
        /// <summary>
        /// isEditingEnabled is ignored, so viewing and editing show the same title.
        /// </summary>
        protected override string GetContextSpecificWindowTitle(bool isEditingEnabled)
        {
            return ResourceDataManager.Get<string>(nameof(Resources.MigrationExcludedDocumentsViewDialogTitleText), "PeldeRel.Migration.Wizard.Export.Resources");
        }
    }
}
