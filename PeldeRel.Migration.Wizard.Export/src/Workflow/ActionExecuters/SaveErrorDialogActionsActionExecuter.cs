/*
 * Saves the actions a user chose per document in the migration error list dialog, then closes it.
 * Execute collects every row whose action is Migrate, ExcludeFromMigration,
 * MigrateWithBlackmarker, MigrateWithoutRetrieve or MigrateOnlyCurrentRevision, and pairs each row
 * with the error report's MigrationError of the same key. If any row uses
 * MigrateOnlyCurrentRevision, the user is asked to confirm first. It then records the counts per
 * action and adds the documents to the error report's action list. Rows set to None are taken out
 * of that list, the migration report is flagged for reload, and the dialog is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// The executer for saving error dialog actions.
	/// </summary>
	public class SaveErrorDialogActionsActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SaveErrorDialogActionsActionExecuter" /> class.
		/// </summary>
		/// <param name="uiWorkItem">The ui work item.</param>
		public SaveErrorDialogActionsActionExecuter(UIWorkItem uiWorkItem)
			: base(uiWorkItem)
		{
		}

		/// <summary>
		///   Execute this workflow action.
		/// </summary>
		/// <param name="parentWorkItem">The parent work item.</param>
		/// <param name="parameter">A parameter for the workflow action execution.</param>
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation,
											ActionExecutersModule.SaveErrorDialogActionsExecute))
			{
				var listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
				// As is expected to yield null when the parent cannot be seen as a list micropart
				// work item, so the guard stops the action before any row is read.
				Guard.ArgumentNotNull(listMicropartWorkItem, nameof(listMicropartWorkItem));

				// Order of the result is fixed by GetDocumentsToSave: excluded documents first,
				// then Migrate, blackmarker, without retrieve and only current revision.
				List<MigrationDocument> documents = GetDocumentsToSave(listMicropartWorkItem);

				// Collecting has already written each chosen action onto its error object, so
				// declining here skips only the report update and the close, and leaves the dialog
				// open.
				if (!MigrateOnlyCurrentVersionIsOk(UiWorkItem, listMicropartWorkItem, documents))
				{
					return;
				}

				// Counting runs only after confirmation, so a declined save leaves ProStValues
				// untouched.
				RecordRtt(documents);

				// Update the report work item
				listMicropartWorkItem.MigrationErrorReportWorkItem.AddDocumentsToMigrationActionList(documents);

				// Remove none-actions - those documents are not interesting! 
				IList<MigrationDocument> noneDocuments = GetDocumentsByAction(listMicropartWorkItem, MigrationAction.None);
				// Running the same lookup with None removes rows the user set back to None, e.g. a
				// document added earlier as Migrate and now reset is dropped from the action list.
				listMicropartWorkItem.MigrationErrorReportWorkItem.RemoveDocumentsFromMigrationActionList(noneDocuments);

				// Initiate a report update - the report will show the documents on the next load report call.
				listMicropartWorkItem.MigrationReportWorkItem.UpdateReport();

				// Close the dialog
				listMicropartWorkItem.ExecuteAction("CloseDialog", null);
			}
		}

		/// <summary>
		/// Returns true without asking when no document uses MigrateOnlyCurrentRevision, including
		/// an empty list; otherwise shows message DOK50025 and returns true only for a Yes answer.
		/// </summary>
		private static bool MigrateOnlyCurrentVersionIsOk(UIWorkItem uiWorkItem, WorkItem workItem, IEnumerable<MigrationDocument> documents)
		{
			// Check for migration action "MigrateOnlyCurrentRevision"
			bool needsConfirmation = documents.Any(x => x.Action == MigrationAction.MigrateOnlyCurrentRevision);
			if (!needsConfirmation)
			{
				return true;
			}

			// Abort dialog, if the user does not confirm the dialog.
			return workItem.Services.Get<IDmsMessageManager>(true)
					   .Show<MessageResult>(uiWorkItem, "DOK50025") == MessageResult.Yes;
		}

		/// <summary>
		/// Calls GetDocumentsByAction once per saved action and appends the results in a fixed
		/// order, so a document appears once, under the action its row currently holds.
		/// </summary>
		private static List<MigrationDocument> GetDocumentsToSave(ListMicropartWorkItem listMicropartWorkItem)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation,
											ActionExecutersModule.SaveErrorDialogActionsGetDocumentsToSave))
			{
				List<MigrationDocument> documents =
					GetDocumentsByAction(listMicropartWorkItem, MigrationAction.ExcludeFromMigration);
				documents.AddRange(GetDocumentsByAction(listMicropartWorkItem, MigrationAction.Migrate));
				documents.AddRange(
					GetDocumentsByAction(listMicropartWorkItem, MigrationAction.MigrateWithBlackmarker));
				documents.AddRange(
					GetDocumentsByAction(listMicropartWorkItem, MigrationAction.MigrateWithoutRetrieve));
				documents.AddRange(GetDocumentsByAction(listMicropartWorkItem,
														MigrationAction.MigrateOnlyCurrentRevision));
				return documents;
			}
		}

		/// <summary>
		/// Rebuilds the error dictionary on every call, so each of the five lookups and the None
		/// lookup reads the report's current Errors list.
		/// </summary>
		private static List<MigrationDocument> GetDocumentsByAction(ListMicropartWorkItem listMicropartWorkItem,
																	MigrationAction migrationAction)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation,
											ActionExecutersModule.SaveErrorDialogActionsGetDocumentsByAction))
			{
				// Keyed by row key, so two rows sharing a key give one document, the later row
				// winning.
				var documents = new Dictionary<object, MigrationDocument>();
				Dictionary<object, MigrationError> errors = GetMigrationErrorDictionary(listMicropartWorkItem);
				foreach (ListMicropartDataEntry dataEntry in listMicropartWorkItem.DataEntries)
				{
					if (dataEntry.Action != migrationAction)
					{
						continue;
					}

					// Keys are compared with object equality, so a string row key matches a string
					// Identifier by value, not by reference.
					if (errors.TryGetValue(dataEntry.Key, out MigrationError migrationError))
					{
						// The chosen action is set on the matched error itself before it is
						// collected as a document.
						migrationError.Action = migrationAction;
						documents[dataEntry.Key] = migrationError;
					}
					else
					{
						// A row with a selected action but no error in the report aborts the whole
						// save with this exception, before any report is changed.
						throw new MigrationWizardException($"No migration error found for Guid {dataEntry.Key}");
					}
				}

				return documents.Values.ToList();
			}
		}

		/// <summary>
		/// Maps each error by its Identifier; if two errors share one, the later in the list
		/// replaces the earlier.
		/// </summary>
		private static Dictionary<object, MigrationError> GetMigrationErrorDictionary(WorkItemBase workItem)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation,
											ActionExecutersModule.SaveErrorDialogActionsGetMigrationErrorDictionary))
			{
				var result = new Dictionary<object, MigrationError>();
				foreach (MigrationError migrationError in GetMigrationErrorList(workItem))
				{
					result[migrationError.Identifier] = migrationError;
				}

				return result;
			}
		}

		private static IList<MigrationError> GetMigrationErrorList(WorkItemBase workItem)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation,
											ActionExecutersModule.SaveErrorDialogActionsGetMigrationErrorList))
			{
				// Reads the Errors of the report held by the error report work item at call time.
				return workItem.MigrationErrorReportWorkItem.Report.Errors;
			}
		}

		/// <summary>
		/// Counts documents per action and stores them in a fixed order, e.g. three Migrate and one
		/// excluded document give [3, 1, 0, 0, 0].
		/// </summary>
		private void RecordRtt(List<MigrationDocument> migrationDocuments)
		{
			using (DmsRecorder.RecordScope(Reasons.ShowInformation, ActionExecutersModule.SaveErrorDialogActionsRecordRtt))
			{
				int countMigrateDocuments = migrationDocuments.Count(x => x.Action == MigrationAction.Migrate);
				int countExcludeFromMigrateDocuments =
					migrationDocuments.Count(x => x.Action == MigrationAction.ExcludeFromMigration);
				int countMigrateWithBlackmarkerDocuments =
					migrationDocuments.Count(x => x.Action == MigrationAction.MigrateWithBlackmarker);
				int countMigrateWithoutRetrieveDocuments =
					migrationDocuments.Count(x => x.Action == MigrationAction.MigrateWithoutRetrieve);
				int countMigrateOnlyCurrentRevisionDocuments =
					migrationDocuments.Count(x => x.Action == MigrationAction.MigrateOnlyCurrentRevision);

				ProStValues = new[]
								{
									countMigrateDocuments, countExcludeFromMigrateDocuments,
									countMigrateWithBlackmarkerDocuments, countMigrateWithoutRetrieveDocuments,
									countMigrateOnlyCurrentRevisionDocuments
								};
			}
		}
	}
}
