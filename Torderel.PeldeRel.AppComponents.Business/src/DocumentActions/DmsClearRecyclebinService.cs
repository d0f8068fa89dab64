/*
 * Empties an archive's recycle bin through two entry points that share one sequence. First, every
 * document of the archive whose SysIndexState is above 65000 is read, their unique ids are
 * collected and counted into a MultiIndexRequestData. A prerequisites work item then decides,
 * through QueryDocumentList, whether to proceed. Only when it returns true does the purge work
 * item delete the collected ids and the report work item show the result dialog. Both methods
 * fetch three work items from WorkItemManager under the current WorkItem and terminate each one
 * they obtained in a finally block, whatever the outcome.
 */
namespace Torderel.PeldeRel.AppComponents.Business.DocumentActions
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.PlugInModel;

    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// This "Lightweight"-Service is used for the 'CLEAR RECYCLEBIN' action ...
    /// </summary>
    [Service(typeof(IDmsClearRecyclebinService))]
    public class DmsClearRecyclebinService : DmsBaseMicropartService, IDmsClearRecyclebinService
    {
        /// <summary>
        /// Empties the recycle bin of archiveName for userId and returns the prerequisites verdict;
        /// false means nothing was purged and no report was shown. The ids to purge come from the
        /// archive query below.
        /// </summary>
        public bool ExecuteAction(IEnumerable<string> documents, int userId, string archiveName, DateTime startDateTime)
        {
            // Null and empty are both rejected with ArgumentNullException, before any data is read
            // or any work item is fetched.
            if (string.IsNullOrEmpty(archiveName))
            {
                throw new ArgumentNullException("archiveName", "NO archive given!");
            }

            // Get ALL documents from Archive that are PURGED ...
            IList<string> uniqueDocumentIdList = new List<string>();

            // Opens data-model access to documents, scoped to the given archive by the
            // CtxtDocument context entry. This step and the read below run outside the try, so a
            // failure here is neither recorded nor wrapped, and no work item has been fetched yet
            // that would need terminating.
            IDmsDataModelAccess<IDmsDocument> resourceDocument =
                DmsServiceProvider
                    .GetService<IDmsDataModelAccessService>()
                    .AsDataModelAccess<IDmsDocument>(
                        new Dictionary<string, string>() { { "CtxtDocument", archiveName } }
                    );

            // ToList forces the whole read to happen here, not lazily in the loop. With four
            // matching documents the id list ends with four entries and AllDocumentsCount below
            // becomes 4; with none, the list is empty, the count is 0, and the prerequisites item
            // decides how to treat that.
            IList<IDmsDocument> purgedDocuments =
                resourceDocument.Read
                (
                    new Expression<Func<IDmsDocument, bool>>[] { d => d.SysIndexState > 65000 }
                ).ToList();

            foreach (IDmsDocument currentDocument in purgedDocuments)
            {
                uniqueDocumentIdList.Add(currentDocument.UniqueDocId);
            }

            // Only the ids are used from here on; the document objects are dropped from the list.
            purgedDocuments.Clear();

            // Fetched by name and cast with as, so a missing work item and one that does not
            // implement IDmsPrerequisitesBaseWorkItem both end up null and are caught by the
            // checks inside the try.
            IDmsPrerequisitesBaseWorkItem dmsClearRecyclebinPrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.ClearRecyclebinPrerequisitesWorkitem") 
                as IDmsPrerequisitesBaseWorkItem;

            // Fetched by interface type rather than by name.
            IDmsPurgeServiceWorkItem dmsPurgeServiceWorkItem = WorkItemManager.GetWorkItem<IDmsPurgeServiceWorkItem>(WorkItem);

            IDmsReportBaseWorkItem dmsPurgeReportWorkItem = WorkItemManager.GetWorkItem(
                WorkItem, 
                "Torderel.PeldeRel.AppComponents.DocumentActions.PurgeReportDialogWorkitem") 
                as IDmsReportBaseWorkItem;

            // AllDocumentsCount carries the number of ids found, while no selection is set
            // (SelectedDocumentsCount 0, UseOnlySelected false), because the whole recycle bin is
            // the target.
            MultiIndexRequestData requestData = new MultiIndexRequestData()
            {
                AllDocumentsCount = uniqueDocumentIdList.Count,
                ArchiveName = archiveName,
                IndexMask = string.Empty,
                Mask = null,
                SelectedDocuments = string.Empty,
                SelectedDocumentsCount = 0,
                UpdateMode = string.Empty,
                UseOnlySelected = false
            };

            try
            {
                // The null checks sit inside the try, so the finally block still terminates
                // whichever of the other work items were obtained.
                if (dmsClearRecyclebinPrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsClearRecyclebinPrerequisitesWorkItem");
                }

                if (dmsPurgeServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeServiceWorkItem");
                }

                if (dmsPurgeReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeReportWorkItem");
                }

                // The prerequisites item is asked first; the purge and then the report run only on
                // true, and the report is shown only after the purge returns without throwing.
                bool result = dmsClearRecyclebinPrerequisitesWorkItem.QueryDocumentList(requestData);

                if (result)
                {
                    dmsPurgeServiceWorkItem.PurgeDocumentsFromRecyclebin(uniqueDocumentIdList, userId, archiveName);

                    dmsPurgeReportWorkItem.ShowReportDialogForCurrentWorkflow(
                        userId, 
                        startDateTime,
                        archiveName);
                }

                // The prerequisites verdict is returned unchanged, so true also means the purge
                // and report calls completed without an exception.
                return result;
            }
            catch (Exception ex)
            {
                // Every failure is recorded under DocumentActionsModule.DmsPurgeService before it
                // is classified.
                DmsRecorder.RecordError(
                DocumentActionsModule.DmsPurgeService, ex);

                // Exceptions the helper classes as system exceptions, and workflow exceptions, are
                // rethrown with their original stack; everything else is wrapped in a
                // DmsAppComponentsBusinessException with the original as inner exception.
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
                    throw new DmsAppComponentsBusinessException("error in DmsClearRecyclebinService", ex);
                }
            }
            finally
            {
                // Runs on success, on a false verdict and on an exception alike; each work item is
                // terminated only if it was obtained, so a null from GetWorkItem causes no second
                // exception here.
                if (dmsClearRecyclebinPrerequisitesWorkItem != null)
                {
                    dmsClearRecyclebinPrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsPurgeServiceWorkItem != null)
                {
                    dmsPurgeServiceWorkItem.AsWorkItem().Terminate();
                }

                if (dmsPurgeReportWorkItem != null)
                {
                    dmsPurgeReportWorkItem.AsWorkItem().Terminate();
                }

                dmsClearRecyclebinPrerequisitesWorkItem = null;
                dmsPurgeServiceWorkItem = null;
                dmsPurgeReportWorkItem = null;
            }
        }

        #region IDmsClearRecyclebinServiceBase Members

        /// <summary>
        /// COM-facing variant taking a prepared MultiIndexRequestData. It repeats the archive query
        /// for requestData.ArchiveName and forwards the caller's mask and selection fields to the
        /// prerequisites check, but the purge still acts on every id found in the archive. Unlike
        /// ExecuteAction, it does not check the archive name and records no error.
        /// </summary>
        public bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DateTime startDateTime)
        {
            IDmsPrerequisitesBaseWorkItem dmsClearRecyclebinPrerequisitesWorkItem = WorkItemManager.GetWorkItem(
                WorkItem,
                "Torderel.PeldeRel.AppComponents.DocumentActions.ClearRecyclebinPrerequisitesWorkitem")
                as IDmsPrerequisitesBaseWorkItem;

            IDmsPurgeServiceWorkItem dmsPurgeServiceWorkItem = WorkItemManager.GetWorkItem<IDmsPurgeServiceWorkItem>(WorkItem);

            IDmsReportBaseWorkItem dmsPurgeReportWorkItem = WorkItemManager.GetWorkItem(
                WorkItem,
                "Torderel.PeldeRel.AppComponents.DocumentActions.PurgeReportDialogWorkitem")
                as IDmsReportBaseWorkItem;

            try
            {
                // Here the null checks come before the archive query, so a missing work item
                // aborts the run before any data is read.
                if (dmsClearRecyclebinPrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsClearRecyclebinPrerequisitesWorkItem");
                }
                
                if (dmsPurgeServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeServiceWorkItem");
                }
                
                if (dmsPurgeReportWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeReportWorkItem");
                }

                // Get ALL documents from Archive that are PURGED ...
                IList<string> uniqueDocumentIdList = new List<string>();

                // Inside the try, so a read failure is classified like any other error and the
                // work items are still terminated.
                IDmsDataModelAccess<IDmsDocument> resourceDocument =
                    DmsServiceProvider
                        .GetService<IDmsDataModelAccessService>()
                        .AsDataModelAccess<IDmsDocument>(
                            new Dictionary<string, string>() { { "CtxtDocument", requestData.ArchiveName } }
                        );

                IList<IDmsDocument> purgedDocuments =
                    resourceDocument.Read
                    (
                        new Expression<Func<IDmsDocument, bool>>[] { d => d.SysIndexState > 65000 }
                    ).ToList();

                foreach (IDmsDocument currentDocument in purgedDocuments)
                {
                    uniqueDocumentIdList.Add(currentDocument.UniqueDocId);
                }

                purgedDocuments.Clear();

                // Copy of the caller's request with AllDocumentsCount replaced by the freshly
                // counted ids; for example, a caller passing 0 while the archive holds 7 matching
                // documents yields 7. The caller's object itself is left unchanged.
                MultiIndexRequestData newRequestData = new MultiIndexRequestData()
                {
                    AllDocumentsCount = uniqueDocumentIdList.Count,
                    ArchiveName = requestData.ArchiveName,
                    IndexMask = requestData.IndexMask,
                    Mask = requestData.Mask,
                    SelectedDocuments = requestData.SelectedDocuments,
                    SelectedDocumentsCount = requestData.SelectedDocumentsCount,
                    UpdateMode = requestData.UpdateMode,
                    UseOnlySelected = requestData.UseOnlySelected
                };

                bool result = dmsClearRecyclebinPrerequisitesWorkItem.QueryDocumentList(newRequestData);

                if (result)
                {
                    // The purge gets the id list read above, not requestData.SelectedDocuments.
                    dmsPurgeServiceWorkItem.PurgeDocumentsFromRecyclebin(uniqueDocumentIdList, userId, requestData.ArchiveName);

                    dmsPurgeReportWorkItem.ShowReportDialogForCurrentWorkflow(
                        userId,
                        startDateTime,
                        requestData.ArchiveName);
                }

                return result;
           }
            catch (Exception ex)
            {
                // Same classification as in ExecuteAction, but the error is not recorded first.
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
                    throw new DmsAppComponentsBusinessException("error in DmsClearRecyclebinService", ex);
                }
            }
            finally
            {
                if (dmsClearRecyclebinPrerequisitesWorkItem != null)
                {
                    dmsClearRecyclebinPrerequisitesWorkItem.AsWorkItem().Terminate();
                }

                if (dmsPurgeServiceWorkItem != null)
                {
                    dmsPurgeServiceWorkItem.AsWorkItem().Terminate();
                }

                if (dmsPurgeReportWorkItem != null)
                {
                    dmsPurgeReportWorkItem.AsWorkItem().Terminate();
                }

                dmsClearRecyclebinPrerequisitesWorkItem = null;
                dmsPurgeServiceWorkItem = null;
                dmsPurgeReportWorkItem = null;
            }
        }

        #endregion // IDmsClearRecyclebinServiceBase Members
    }
}
