/*
 * Saves the action the user picked for each flagged document in the error dialog. Execute gathers
 * every list entry that carries a real action and pairs it with the report's migration error of
 * the same key. If any of those documents would lose its version history, the user must confirm
 * first. It then records a count per action and adds the documents to the error report's action
 * list. Entries set back to None are removed from that list, the migration report is refreshed and
 * the dialog is closed.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using OpCodes = PeldeRel.OpCodes;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class SaveErrorDialogActionsActionExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Owner window for the confirmation message; it is passed to the message manager.
    /// </summary>
    private readonly UIWorkItem _uiWorkItem;

    public SaveErrorDialogActionsActionExecuter(UIWorkItem uiWorkItem)
    {
      _uiWorkItem = uiWorkItem;
    }

    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsExecute, string.Empty))
      {
        // The parent must be usable as a ListMicropartWorkItem; the guard on the next line stops a
        // null result before any data is read.
        ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
        Guard.ArgumentNotNull(listMicropartWorkItem, "listMicropartWorkItem");
        List<MigrationDocument> documentsToSave = GetDocumentsToSave(listMicropartWorkItem);
        // If the user declines, nothing is recorded or saved and the dialog stays open.
        if (!MigrateOnlyCurrentVersionIsOk(_uiWorkItem, listMicropartWorkItem, documentsToSave))
        {
          return;
        }

        // Counts are taken from the collected documents before the action list is changed.
        RecordRtt(documentsToSave);
        
        listMicropartWorkItem.MigrationErrorReportWorkItem.AddDocumentsToMigrationActionList(documentsToSave);

        // Entries the user set back to None are taken off the action list, so a choice saved
        // earlier for them no longer applies.
        IList<MigrationDocument> documentsByAction = GetDocumentsByAction(listMicropartWorkItem, MigrationAction.None);
        listMicropartWorkItem.MigrationErrorReportWorkItem.RemoveDocumentsFromMigrationActionList(documentsByAction);
        // The report is refreshed only after both list changes so it shows the final state.
        listMicropartWorkItem.MigrationReportWorkItem.UpdateReport();
        listMicropartWorkItem.ExecuteAction("CloseDialog", null);
      }
    }

    /// <summary>
    /// Returns true without a prompt when no document uses MigrateOnlyCurrentRevision. Otherwise it
    /// shows message DOK50025 and returns true only for a Yes answer.
    /// </summary>
    private static bool MigrateOnlyCurrentVersionIsOk(UIWorkItem uiWorkItem, WorkItem workItem, IEnumerable<MigrationDocument> documents)
    {
      // Only show message if some documents would be migrated only without version history and the use decides not to migrate those documents.
      return !documents.Any(x => x.Action == MigrationAction.MigrateOnlyCurrentRevision) || workItem.Services.Get<IDmsMessageManager>(true).Show<MessageResult>(uiWorkItem, "DOK50025") == MessageResult.Yes;
    }

    /// <summary>
    /// Collects documents in a fixed group order: Exclude, Migrate, Blackmarker, WithoutRetrieve,
    /// OnlyCurrentRevision. None is never included. Each call rebuilds the error dictionary, so the
    /// errors are read five times.
    /// </summary>
    private static List<MigrationDocument> GetDocumentsToSave(ListMicropartWorkItem listMicropartWorkItem)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsGetDocumentsToSave, string.Empty))
      {
        List<MigrationDocument> documentsToSave = GetDocumentsByAction(listMicropartWorkItem, MigrationAction.ExcludeFromMigration);
        documentsToSave.AddRange(GetDocumentsByAction(listMicropartWorkItem, MigrationAction.Migrate));
        documentsToSave.AddRange(GetDocumentsByAction(listMicropartWorkItem, MigrationAction.MigrateWithBlackmarker));
        documentsToSave.AddRange(GetDocumentsByAction(listMicropartWorkItem, MigrationAction.MigrateWithoutRetrieve));
        documentsToSave.AddRange(GetDocumentsByAction(listMicropartWorkItem, MigrationAction.MigrateOnlyCurrentRevision));

        return documentsToSave;
      }
    }

    /// <summary>
    /// Each entry whose Action matches is looked up by its Key, and the shared error object is
    /// given that action, so the change is visible through the report. Keying the result by entry
    /// Key means duplicate keys yield one document. Example: entries A and B set to Migrate and C
    /// set to None; for Migrate this returns errors A and B with Action set to Migrate. An entry
    /// without a matching error throws and aborts the whole save.
    /// </summary>
    private static List<MigrationDocument> GetDocumentsByAction(ListMicropartWorkItem listMicropartWorkItem, MigrationAction migrationAction)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsGetDocumentsByAction, string.Empty))
      {
        Dictionary<object, MigrationError> migrationErrors = GetMigrationErrorDictionary(listMicropartWorkItem);
        var documents = new Dictionary<object, MigrationDocument>();
        foreach (ListMicropartDataEntry dataEntry in listMicropartWorkItem.DataEntries)
        {
          if (dataEntry.Action != migrationAction)
          {
            continue;
          }

          MigrationError migrationError;
          if (migrationErrors.TryGetValue(dataEntry.Key, out migrationError))
          {
            migrationError.Action = migrationAction;
            // Stores the MigrationError itself as the MigrationDocument, not a copy.
            documents[dataEntry.Key] = migrationError;
          }
          else
          {
            throw new MigrationWizardException($"No migration error found for Guid {dataEntry.Key}");
          }
        }
        
        return documents.Values.ToList();
      }
    }

    /// <summary>
    /// Maps each error by Identifier; when identifiers repeat, the last error in the list wins.
    /// </summary>
    private static Dictionary<object, MigrationError> GetMigrationErrorDictionary(WorkItemBase workItem)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsGetMigrationErrorDictionary, string.Empty))
      {
        var migrationErrors = new Dictionary<object, MigrationError>();
        foreach (MigrationError migrationError in GetMigrationErrorList(workItem))
          migrationErrors[migrationError.Identifier] = migrationError;
        return migrationErrors;
      }
    }

    private static IList<MigrationError> GetMigrationErrorList(WorkItemBase workItem)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsGetMigrationErrorList, string.Empty))
        return workItem.MigrationErrorReportWorkItem.Report.Errors;
    }

    /// <summary>
    /// Stores five counts in the order Migrate, Exclude, Blackmarker, WithoutRetrieve,
    /// OnlyCurrentRevision, which differs from the collection order. Example: three migrated and
    /// one excluded document give {3, 1, 0, 0, 0}.
    /// </summary>
    private void RecordRtt(List<MigrationDocument> migrationDocuments)
    {
      using (DmsRecorder.RecordScope((Reasons)1, OpCodes.ActionExecutersModule.SaveErrorDialogActionsRecordRtt, string.Empty))
        ProStValues = new[]
        {
          migrationDocuments.Count(x => x.Action == MigrationAction.Migrate),
          migrationDocuments.Count(x => x.Action == MigrationAction.ExcludeFromMigration),
          migrationDocuments.Count(x => x.Action == MigrationAction.MigrateWithBlackmarker),
          migrationDocuments.Count(x => x.Action == MigrationAction.MigrateWithoutRetrieve),
          migrationDocuments.Count(x => x.Action == MigrationAction.MigrateOnlyCurrentRevision)
        };
    }
  }
}
