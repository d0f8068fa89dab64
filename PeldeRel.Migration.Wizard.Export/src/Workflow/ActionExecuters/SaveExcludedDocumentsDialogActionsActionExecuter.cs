/*
 * Takes the rows the user selected in the excluded documents dialog and hands their errors back to
 * the migration to be included again. Each selected row is matched by key against the error
 * report's excluded documents list; rows without a match are skipped silently. The matched errors
 * go to the communication work item in one call, and the dialog is then closed.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    /// <summary>
    /// The executer for saving of exclude documents dialog actions.
    /// </summary>
    public class SaveExcludedDocumentsDialogActionsActionExecuter : ActionExecuterBase
    {
        /// <summary>
        ///   Execute this workflow action.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <param name="parameter">A parameter for the workflow action execution.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // Both views come from the same parent: one supplies the rows and selection, the other
            // the error report.
            var listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            var workItemBase = parentWorkItem.As<WorkItemBase>();
            IList<MigrationError> selectedMigrationErrors = GetSelectedMigrationErrors(workItemBase, listMicropartWorkItem);

            // Include the selected documents in the migration
            listMicropartWorkItem.CommunicationWorkItem.IncludeDocumentsInMigration(selectedMigrationErrors);

            // Close the dialog
            listMicropartWorkItem.ExecuteAction("CloseDialog", null);
        }

        private static IList<MigrationError> GetSelectedMigrationErrors(WorkItemBase parentWorkItem, ListMicropartWorkItem listMicropartWorkItem)
        {
            IList<MigrationError> migrationErrors = new List<MigrationError>();
            // Only rows whose key is in SelectedEntries are used, in the order of DataEntries; an
            // empty selection sends an empty list.
            foreach (ListMicropartDataEntry listMicropartDataEntry in listMicropartWorkItem.DataEntries.Where(x => listMicropartWorkItem.SelectedEntries.Contains(x.Key)))
            {
                // Attention - We need a fresh list!
                MigrationError migrationError = GetMigrationErrorByIdentifier(GetMigrationErrorList(parentWorkItem), listMicropartDataEntry);
                // A selected row whose key is not among the excluded documents gives null and is
                // left out rather than failing.
                if (migrationError != null)
                {
                    migrationErrors.Add(migrationError);
                }
            }

            return migrationErrors;
        }

        private static MigrationError GetMigrationErrorByIdentifier(IEnumerable<MigrationError> migrationErrors, ListMicropartDataEntry listMicropartDataEntry)
        {
            // The row key is cast to string, so a key of another type throws InvalidCastException;
            // == then compares the strings by value.
            return migrationErrors.FirstOrDefault(x => x.Identifier == (string)listMicropartDataEntry.Key);
        }
        
        private static IList<MigrationError> GetMigrationErrorList(WorkItemBase workItem)
        {
            // Called once per selected row, so each lookup reads the report's ExcludedDocuments at
            // that moment.
            return workItem.MigrationErrorReportWorkItem.Report.ExcludedDocuments;
        }
    }
}
