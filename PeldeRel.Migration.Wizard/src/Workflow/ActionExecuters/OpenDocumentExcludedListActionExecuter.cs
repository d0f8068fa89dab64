/*
 * Configures the excluded-documents form of the error-list dialog by overriding hooks of
 * OpenDocumentErrorListActionExecuter. It decides whether editing is allowed, supplies the close
 * and save buttons and the window title, and returns the excluded documents filtered by error
 * type. The editing hooks for instruction text, bottom text, actions and context menu entries all
 * return empty or null values, so in editing the only extra element it adds is the save button.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
	public class OpenDocumentExcludedListActionExecuter : OpenDocumentErrorListActionExecuter
    {
        /// <summary>
        /// Editing is on for every ReadOnlyMode except ButtonsDisabled. A null parentWorkItem
        /// throws in Guard before the report is read.
        /// </summary>
        protected override bool GetIsEditingEnabled(WorkItemBase parentWorkItem)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            return parentWorkItem.MigrationReportWorkItem.Report.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
        }

        protected override IList<ButtonsFlowControlItem> CreateButtonConfigurationForViewing()
        {
            var closeButton = new ButtonsFlowControlItem
			{
				Key = "CloseDialog",
				Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
				Enabled = true,
				Visible = true
			};

			return new List<ButtonsFlowControlItem>()
			{
				closeButton 
            };
        }

        /// <summary>
        /// The migrationErrorType argument is not read, so both buttons are the same for every
        /// error type: close first, then save.
        /// </summary>
        protected override IList<ButtonsFlowControlItem> CreateButtonConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            var closeButton = new ButtonsFlowControlItem
			{
				Key = "CloseDialog",
				Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
				Enabled = true,
				Visible = true
			};

            var saveButton = new ButtonsFlowControlItem
            {
                Key = "SaveExcludedDocumentsDialogActions",
                Text = this.ResourceDataManager.Get<string>("MigrationExcludedDocumentsViewDialogSaveButtonText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>()
			{
				closeButton,
                saveButton
            };
        }


        /// <summary>
        /// Keeps only the excluded documents whose ErrorType equals the given type and copies them
        /// into a new list, so an empty list comes back when none match.
        /// </summary>
        protected override IList<MigrationError> GetMigrationErrors(WorkItemBase parentWorkItem, MigrationErrorType migrationErrorType)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            return parentWorkItem.MigrationErrorReportWorkItem.Report.ExcludedDocuments
                .Where(x => x.ErrorType == migrationErrorType)
                .ToList();
        }

        protected override string GetInstructionTextForEditing(MigrationErrorContentItem migrationErrorContentItem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns null rather than the empty string used for the instruction text, and ignores
        /// both counts.
        /// </summary>
        protected override string GetBottomTextForEditing(int documentsToMigrate, int documentsToExclude)
        {
            return null;
        }

        protected override IList<ListMicropartActionEntry> CreateActionConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            return new List<ListMicropartActionEntry>();
        }

        protected override IList<ContextMenuEntry> CreateContextMenuEntriesForEditing(MigrationErrorType migrationErrorType)
        {
            return new List<ContextMenuEntry>();
        }

        /// <summary>
        /// The isEditingEnabled flag is not read, so the title is the same with or without editing.
        /// </summary>
        protected override string GetContextSpecificWindowTitle(bool isEditingEnabled)
        {
            return this.ResourceDataManager.Get<string>("MigrationExcludedDocumentsViewDialogTitleText", "PeldeRel.Migration.Wizard.Resources");
        }
    }
}
