/*
 * Takes the rows selected in the excluded-documents dialog and matches each one to its
 * excluded-document entry in the error report by identifier. It hands those entries to the
 * communication work item to be included in the migration again, then closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class SaveExcludedDocumentsDialogActionsActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
      IList<MigrationError> selectedMigrationErrors = GetSelectedMigrationErrors(parentWorkItem.As<WorkItemBase>(), listMicropartWorkItem);
      listMicropartWorkItem.CommunicationWorkItem.IncludeDocumentsInMigration(selectedMigrationErrors);
      listMicropartWorkItem.ExecuteAction("CloseDialog", null);
    }

    private static IList<MigrationError> GetSelectedMigrationErrors(WorkItemBase parentWorkItem, ListMicropartWorkItem listMicropartWorkItem)
    {
      IList<MigrationError> migrationErrors = new List<MigrationError>();
      // Only entries whose Key is in SelectedEntries are used. A selected row with no matching
      // excluded document is skipped without notice.
      foreach (var selectedListMicropartDataEntry in listMicropartWorkItem.DataEntries.Where(x => listMicropartWorkItem.SelectedEntries.Contains(x.Key)))
      {
        var selectedMigrationError = GetMigrationErrorByIdentifier(GetMigrationErrorList(parentWorkItem), selectedListMicropartDataEntry);
        if (selectedMigrationError != null)
        {
          migrationErrors.Add(selectedMigrationError);
        }
      }

      return migrationErrors;
    }

    private static MigrationError GetMigrationErrorByIdentifier(IEnumerable<MigrationError> migrationErrors, ListMicropartDataEntry listMicropartDataEntry)
    {
      // The entry Key is cast to string, so a key of any other type throws InvalidCastException.
      return migrationErrors.FirstOrDefault(x => x.Identifier == (string) listMicropartDataEntry.Key);
    }

    private static IList<MigrationError> GetMigrationErrorList(WorkItemBase workItem)
    {
      // Reads the report's ExcludedDocuments list, not its Errors list.
      return workItem.MigrationErrorReportWorkItem.Report.ExcludedDocuments;
    }
  }
}
