/*
 * Moves documents of an archive into its recycle bin. Both entry points follow one order: obtain
 * the delete prerequisites, delete service and delete report work items, throw if any is missing,
 * ask the prerequisites item through QueryDocumentList, and only on true move the documents and
 * then show the report. Unlike the clear and restore actions, ordinary failures are not rethrown:
 * the user gets a message chosen by how many documents were involved, and the method returns
 * false. Each obtained work item is terminated in finally.
 */
namespace Torderel.PeldeRel.AppComponents.Business.DocumentActions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Torderel.Framework.PlugInModel;

    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;

    /// <summary>
    /// This "Lightweight"-Service is used for the posting 'DELETE' action ...
    /// </summary>
    [Service(typeof(IDmsDeleteService))]
    public class DmsDeleteService : DmsBaseMicropartService, IDmsDeleteService
    {
        #region IDmsDeleteService Members

        /// <summary>
        /// Moves the given document ids of archiveName to the recycle bin for userId. Returns false
        /// when the prerequisites check refuses or when a non-system, non-workflow error was turned
        /// into a message, and true after the move and the report.
        /// </summary>
        public bool ExecuteAction(IEnumerable<string> documents, int userId, string archiveName, DateTime startDateTime)
        {
            if (documents == null)
            {
                throw new ArgumentNullException("documents", "List of documents is <NULL>!");
            }

            IList<string> uniqueDocumentIdList = null;
            // Only a list is accepted: an enumerable that is not an IList<string>, such as a lazy
            // LINQ query, leaves the variable null and is rejected below even if it holds ids.
            // ToList makes a separate copy, so later changes to the caller's list do not affect
            // this run.
            if (documents is IList<string>)
            {
                uniqueDocumentIdList = documents.ToList();
            }

            // A wrong type and an empty list both throw ArgumentNullException; a one-element list
            // passes.
            if (uniqueDocumentIdList == null || !uniqueDocumentIdList.Any())
            {
                throw new ArgumentNullException("documents", "List of documents empty or NOT of type IList!");
            }

            if (string.IsNullOrEmpty(archiveName))
            {
                throw new ArgumentNullException("archiveName", "NO archive given!");
            }

            // These checks run before the try, so they throw a plain NullReferenceException with
            // no recording and no message.
            if (WorkItemManager == null)
            {
                throw new NullReferenceException("WorkItemManager Failure to access valid WorkItemManager instance!");
            }

            if (WorkItem == null)
            {
                throw new NullReferenceException("WorkItem Failure to access valid base WorkItem instance!");
            }

            // Declared null outside the try so that finally can see them; the fetching itself
            // happens inside the try, so a failing GetWorkItem is handled by the catch.
            IDmsPrerequisitesBaseWorkItem dmsDeletePrerequisitesWorkItem = null;
            IDmsReportBaseWorkItem dmsDeleteReportWorkItem = null;
            IDmsDeleteServiceWorkItem dmsDeleteServiceWorkItem = null;

            try
            {
                // Cast with as: a work item of the wrong type becomes null and is rejected by the
                // checks below.
                dmsDeletePrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                    WorkItem, 
                    "Torderel.PeldeRel.AppComponents.DocumentActions.DeletePrerequisitesWorkitem"
                ) as IDmsPrerequisitesBaseWorkItem;

                dmsDeleteReportWorkItem = WorkItemManager.GetWorkItem(
                    WorkItem, 
                    "Torderel.PeldeRel.AppComponents.DocumentActions.DeleteReportDialogWorkitem") 
                    as IDmsReportBaseWorkItem;

                dmsDeleteServiceWorkItem = WorkItemManager.GetWorkItem<IDmsDeleteServiceWorkItem>(WorkItem);

                if (dmsDeletePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeletePrerequisitesWorkItem");
                }

                if (dmsDeleteServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeleteServiceWorkItem");
                }

                if (dmsDeleteReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeleteReportWorkItem");
                }

                // Describes the run for the prerequisites check: SelectedDocumentsCount is the
                // number of ids passed (3 ids give 3), and AllDocumentsCount stays 0. The ids
                // themselves go only to MoveDocumentsToRecyclebin.
                MultiIndexRequestData requestData = new MultiIndexRequestData()
                {
                    AllDocumentsCount = 0,
                    ArchiveName = archiveName,
                    IndexMask = string.Empty,
                    Mask = null,
                    SelectedDocuments = string.Empty,
                    SelectedDocumentsCount = uniqueDocumentIdList.Count,
                    UpdateMode = string.Empty,
                    UseOnlySelected = false
                };

                bool result = dmsDeletePrerequisitesWorkItem.QueryDocumentList(requestData);

                // A refusal returns false without moving anything or showing a report; finally
                // still terminates the work items.
                if (!result)
                {
                    return result;
                }

                // The report below is shown only after this move returns without throwing.
                dmsDeleteServiceWorkItem.MoveDocumentsToRecyclebin(
                    uniqueDocumentIdList,
                    userId,
                    archiveName);

                dmsDeleteReportWorkItem.ShowReportDialogForCurrentWorkflow(
                    userId,
                    startDateTime,
                    archiveName);

                return true;
            }
            catch (Exception ex)
            {
                // Recorded under DocumentActionsModule.DmsPurgeService before classification.
                DmsRecorder.RecordError(
                    DocumentActionsModule.DmsPurgeService, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                else if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                {
                    throw;
                }
                else
                {
                    // Other errors are swallowed: the user sees one of two messages chosen by
                    // count, with the count as argument. Three ids show DMS89207 with 3; a single
                    // id shows DMS89206 with 1. Control then passes through finally and returns
                    // false below.
                    MessageManager.Show(
                        uniqueDocumentIdList.Count > 1 ? "DMS89207" : "DMS89206",
                        uniqueDocumentIdList.Count);
                }
            }
            finally
            {
                if (dmsDeletePrerequisitesWorkItem != null)
                {
                    dmsDeletePrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsDeleteServiceWorkItem != null)
                {
                    dmsDeleteServiceWorkItem.AsWorkItem().Terminate();
                }

                if (dmsDeleteReportWorkItem != null)
                {
                    dmsDeleteReportWorkItem.AsWorkItem().Terminate();
                }

                dmsDeletePrerequisitesWorkItem = null;
                dmsDeleteServiceWorkItem = null;
                dmsDeleteReportWorkItem = null;
            }

            // Reached only after a handled error in the catch, since every path through the try
            // returns.
            return false;
        }

        #endregion // IDmsDeleteService Members

        #region IDmsDeleteServiceBase Members

        /// <summary>
        /// COM-facing variant: the selection is described by requestData, which goes unchanged to
        /// both the prerequisites check and the move. There are no argument checks, and errors are
        /// not recorded before they are handled.
        /// </summary>
        public bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DateTime startDateTime)
        {
            IDmsReportBaseWorkItem dmsDeleteReportWorkItem = null;
            IDmsPrerequisitesBaseWorkItem dmsDeletePrerequisitesWorkItem = null;
            IDmsDeleteServiceWorkItem dmsDeleteServiceWorkItem = null;

            try
            {
                dmsDeleteReportWorkItem = WorkItemManager.GetWorkItem(
                    WorkItem, 
                    "Torderel.PeldeRel.AppComponents.DocumentActions.DeleteReportDialogWorkitem") 
                    as IDmsReportBaseWorkItem;

                dmsDeletePrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                    WorkItem, 
                    "Torderel.PeldeRel.AppComponents.DocumentActions.DeletePrerequisitesWorkitem") 
                    as IDmsPrerequisitesBaseWorkItem;

                dmsDeleteServiceWorkItem = WorkItemManager.GetWorkItem<IDmsDeleteServiceWorkItem>(WorkItem);

                if (dmsDeleteReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeleteReportWorkItem");
                }

                if (dmsDeletePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeletePrerequisitesWorkItem");
                }
                
                if (dmsDeleteServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsDeleteServiceWorkItem");
                }

                bool result = dmsDeletePrerequisitesWorkItem.QueryDocumentList(requestData);

                if (result)
                {
                    // This overload of the move takes the request data itself rather than an id
                    // list.
                    dmsDeleteServiceWorkItem.MoveDocumentsToRecyclebin(
                        requestData,
                        userId, 
                        requestData.ArchiveName);

                    dmsDeleteReportWorkItem.ShowReportDialogForCurrentWorkflow(
                        userId,
                        startDateTime,
                        requestData.ArchiveName);
                }

                return result;
            }
            catch (Exception ex)
            {
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                else if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                {
                    throw;
                }
                else
                {
                    // The message follows requestData.SelectedDocumentsCount: 2 or more gives
                    // DMS89207, while 0 or 1 gives DMS89206.
                    MessageManager.Show(
                        requestData.SelectedDocumentsCount > 1 ? "DMS89207" : "DMS89206",
                        requestData.SelectedDocumentsCount);
                }
            }
            finally
            {
                if (dmsDeletePrerequisitesWorkItem != null)
                {
                    dmsDeletePrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsDeleteServiceWorkItem != null)
                {
                    dmsDeleteServiceWorkItem.AsWorkItem().Terminate();
                }

                if (dmsDeleteReportWorkItem != null)
                {
                    dmsDeleteReportWorkItem.AsWorkItem().Terminate();
                }

                dmsDeletePrerequisitesWorkItem = null;
                dmsDeleteServiceWorkItem = null;
                dmsDeleteReportWorkItem = null;
            }

            // Reached only when the catch has shown a message.
            return false;
        }

        #endregion // IDmsDeleteServiceBase Members
    }
}
