/*
 * Restores documents from an archive's recycle bin. Both entry points fetch the restore report,
 * prerequisites and restore service work items, refuse to continue if any is missing, and proceed
 * only when the prerequisites item's QueryDocumentList returns true. A fresh
 * ReportContextContainer is then passed by reference, first to the restore service and then to the
 * report work item, so the dialog receives whatever context the restore left in it. Failures are
 * rethrown or wrapped in DmsAppComponentsBusinessException, and every obtained work item is
 * terminated in finally.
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
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions;

    /// <summary>
    /// This "Lightweight"-Service is used for the undelete (restore from recyclebin) 'RESTORE' action ...
    /// </summary>
    [Service(typeof(IDmsRestoreService))]
    public class DmsRestoreService : DmsBaseMicropartService, IDmsRestoreService
    {
        #region IDmsRestoreService Members

        /// <summary>
        /// Restores the listed ids of archiveName for userId and returns the prerequisites verdict;
        /// false means nothing was restored and no report was shown.
        /// </summary>
        public bool ExecuteAction(IEnumerable<string> documents, int userId, string archiveName, DateTime startDateTime)
        {
            if (documents == null)
            {
                throw new ArgumentNullException("documents", "List of documents is <NULL>!");
            }

            IList<string> uniqueDocumentIdList = null;
            // As in the delete service, only an IList<string> is accepted: any other enumerable
            // leaves the variable null and throws below. ToList copies the caller's list.
            if (documents is IList<string>)
            {
                uniqueDocumentIdList = documents.ToList();
            }

            // A wrong type and an empty list both throw ArgumentNullException.
            if (uniqueDocumentIdList == null || !uniqueDocumentIdList.Any())
            {
                throw new ArgumentNullException("documents", "List of documents empty or NOT of type IList!");
            }

            if (string.IsNullOrEmpty(archiveName))
            {
                throw new ArgumentNullException("archiveName", "NO archive given!");
            }

            // Fetched before the try: if GetWorkItem itself throws, the exception is not recorded
            // or wrapped and no finally runs. A work item that does not implement the cast
            // interface becomes null and is caught by the checks inside the try.
            IDmsRestoreReportWorkItem dmsRestoreReportWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.RestoreReportDialogWorkitem") as IDmsRestoreReportWorkItem;

            IDmsPrerequisitesBaseWorkItem dmsRestorePrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.RestorePrerequisitesWorkitem") as IDmsPrerequisitesBaseWorkItem;

            IDmsRestoreServiceWorkItem dmsRestoreServiceWorkItem = WorkItemManager.GetWorkItem<IDmsRestoreServiceWorkItem>(WorkItem);

            // Only the selection count is filled in: passing 5 ids gives SelectedDocumentsCount 5
            // and AllDocumentsCount 0.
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

            try
            {
                if (dmsRestorePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestorePrerequisitesWorkItem");
                }

                if (dmsRestoreServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestoreServiceWorkItem");
                }

                if (dmsRestoreReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestoreReportWorkItem");
                }

                bool result = dmsRestorePrerequisitesWorkItem.QueryDocumentList(requestData);

                if (result)
                {
                    // Created only after the prerequisites pass, and fresh for each run; the
                    // report type, the value 100 and the title are fixed here.
                    ReportContextContainer reportContext = new ReportContextContainer(
                                ReportType.RestoreReport,
                                100,
                                "Ergebnis des Wiederherstellens aus dem Papierkorb");

                    // Passed by ref, so the restore may replace the container, and the report
                    // below receives the object as it stands after the restore. For that reason
                    // the restore must run before the report.
                    dmsRestoreServiceWorkItem.RemoveDocumentsFromRecyclebin(
                        uniqueDocumentIdList, 
                        userId, 
                        archiveName,
                        ref reportContext);

                    dmsRestoreReportWorkItem.ShowReportDialogForCurrentWorkflow(
                        userId, 
                        startDateTime,
                        archiveName,
                        ref reportContext);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Recorded under DocumentActionsModule.DmsPurgeService before classification.
                // System and workflow exceptions are rethrown as they are; anything else is
                // wrapped with the original as inner exception.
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
                    throw new DmsAppComponentsBusinessException("error in DmsRestoreService", ex);
                }
            }
            finally
            {
                // Each work item is terminated only if it was obtained, on every exit path.
                if (dmsRestorePrerequisitesWorkItem != null)
                {
                    dmsRestorePrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsRestoreReportWorkItem != null)
                {
                    dmsRestoreReportWorkItem.AsWorkItem().Terminate();
                }

                if (dmsRestoreServiceWorkItem != null)
                {
                    dmsRestoreServiceWorkItem.AsWorkItem().Terminate();
                }

                dmsRestorePrerequisitesWorkItem = null;
                dmsRestoreReportWorkItem = null;
                dmsRestoreServiceWorkItem = null;
            }
        }

        #endregion // IDmsRestoreService Members

        #region IDmsRestoreServiceBase Members

        /// <summary>
        /// COM-facing variant: requestData goes unchanged to the prerequisites check and to the
        /// restore. There are no argument checks, and errors are classified without being recorded.
        /// </summary>
        public bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DateTime startDateTime)
        {
            IDmsRestoreReportWorkItem dmsRestoreReportWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.RestoreReportDialogWorkitem") 
                as IDmsRestoreReportWorkItem;

            IDmsPrerequisitesBaseWorkItem dmsRestorePrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.RestorePrerequisitesWorkitem") 
                as IDmsPrerequisitesBaseWorkItem;

            IDmsRestoreServiceWorkItem dmsRestoreServiceWorkItem = WorkItemManager.GetWorkItem<IDmsRestoreServiceWorkItem>(WorkItem);

            try
            {
                if (dmsRestoreReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestoreReportWorkItem");
                }

                if (dmsRestorePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestorePrerequisitesWorkItem");
                }

                if (dmsRestoreServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsRestoreServiceWorkItem");
                }

                bool result = dmsRestorePrerequisitesWorkItem.QueryDocumentList(requestData);

                if (result)
                {
                    ReportContextContainer reportContext = new ReportContextContainer(
                                ReportType.RestoreReport,
                                100,
                                "Ergebnis des Wiederherstellens aus dem Papierkorb");

                    // This overload takes the request data instead of an id list; the context is
                    // again passed by ref and afterwards handed to the report.
                    dmsRestoreServiceWorkItem.RemoveDocumentsFromRecyclebin(
                        requestData,
                        userId,
                        requestData.ArchiveName,
                        ref reportContext);

                    dmsRestoreReportWorkItem.ShowReportDialogForCurrentWorkflow(
                        userId,
                        startDateTime,
                        requestData.ArchiveName,
                        ref reportContext);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap rule as in ExecuteAction.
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
                    throw new DmsAppComponentsBusinessException("error in DmsRestoreService", ex);
                }
            }
            finally
            {
                // Terminates the same three work items as ExecuteAction, in a different order,
                // each only when it was obtained.
                if (dmsRestoreServiceWorkItem != null)
                {
                    dmsRestoreServiceWorkItem.AsWorkItem().Terminate();
                }

                if (dmsRestorePrerequisitesWorkItem != null)
                {
                    dmsRestorePrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsRestoreReportWorkItem != null)
                {
                    dmsRestoreReportWorkItem.AsWorkItem().Terminate();
                }

                dmsRestoreServiceWorkItem = null;
                dmsRestorePrerequisitesWorkItem = null;
                dmsRestoreReportWorkItem = null;
            }
        }

        #endregion // IDmsRestoreServiceBase Members
    }
}
