/*
 * Purges documents from an archive by driving three work items in a fixed order. First a
 * prerequisites work item queries the document list. Then PurgeDocumentsFromRecyclebin runs on the
 * purge work item, and finally the report work item shows a dialog for the current workflow.
 * ExecuteAction takes an id list and an archive name, validates them and builds a
 * MultiIndexRequestData; ComExecuteAction takes a ready request and also runs the prerequisites
 * work item before querying it. Both methods purge only when the query succeeds, rethrow or wrap
 * failures, and terminate every work item they obtained on every exit path.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

using Torderel.PeldeRel.AppComponents.Business.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.DocumentActions
{
    [Service(typeof(IDmsPurgeService))]
    public class DmsPurgeService : DmsBaseMicropartService, IDmsPurgeService
    {
        /// <summary>
        ///     Purging documents in archive (where documents are either marked as deleted or are deleted without passing the
        ///     recyclebin)
        /// </summary>
        /// <param name="documents">List of selected documents in recyclebin</param>
        /// <param name="userId">User who started the action</param>
        /// <param name="archiveName">name of the archive</param>
        /// <param name="startDateTime">Time the action was started</param>
        /// <returns>True = Success, False = Error</returns>
        public bool ExecuteAction(
            IEnumerable<string> documents,
            int userId,
            string archiveName,
            DateTime startDateTime)
        {
            // Null is checked on its own so that it gets a message distinct from the empty-list
            // case.
            if (documents == null)
            {
                throw new ArgumentNullException("documents", "List of documents is <NULL>!");
            }

            IList<string> listOfDocuments = null;

            // Only an IList<string> is accepted. Any other IEnumerable, such as a LINQ query or a
            // HashSet, leaves listOfDocuments null and fails the next check. ToList makes a copy,
            // so later changes to the caller's list do not reach the purge.
            var documentList = documents as IList<string>;
            if (documentList != null)
            {
                listOfDocuments = documentList.ToList();
            }

            // An empty list is reported as ArgumentNullException too, not as ArgumentException, so
            // callers catching by type must expect that.
            if (listOfDocuments == null || !listOfDocuments.Any())
            {
                throw new ArgumentNullException("documents", "List of documents empty or NOT of type IList!");
            }

            // Null and empty archive names are both rejected, while a whitespace-only name passes.
            if (string.IsNullOrEmpty(archiveName))
            {
                throw new ArgumentNullException("archiveName", "NO archive given!");
            }

            // The work items are obtained before the try block so that finally can terminate
            // whichever were created. Two of them are looked up by name and cast with as, so a
            // missing work item or one of the wrong type leaves null; the purge work item is
            // looked up by type.
            IDmsPrerequisitesBaseWorkItem dmsPurgePrerequisitesWorkItem =
                WorkItemManager.GetWorkItem(WorkItem, "Torderel.PeldeRel.AppComponents.DocumentActions.PurgePrerequisitesWorkitem") as
                    IDmsPrerequisitesBaseWorkItem;
            IDmsPurgeServiceWorkItem dmsPurgeServiceWorkItem =
                WorkItemManager.GetWorkItem<IDmsPurgeServiceWorkItem>(WorkItem);
            IDmsReportBaseWorkItem dmsReportDialogWorkitem =
                WorkItemManager.GetWorkItem(WorkItem, "Torderel.PeldeRel.AppComponents.DocumentActions.PurgeReportDialogWorkitem") as IDmsReportBaseWorkItem;

            // The request carries only the archive name and the number of selected ids, while the
            // ids themselves go to PurgeDocumentsFromRecyclebin separately. For example, three ids
            // give SelectedDocumentsCount 3 and AllDocumentsCount 0; the text fields are set to
            // empty strings rather than null.
            var requestData = new MultiIndexRequestData
                                   {
                                       AllDocumentsCount = 0,
                                       ArchiveName = archiveName,
                                       IndexMask = string.Empty,
                                       Mask = null,
                                       SelectedDocuments = string.Empty,
                                       SelectedDocumentsCount = listOfDocuments.Count,
                                       UpdateMode = string.Empty,
                                       UseOnlySelected = false
                                   };
            try
            {
                // The null checks throw inside try so that catch records them and finally still
                // terminates the other work items.
                if (dmsPurgePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgePrerequisitesWorkItem");
                }
                if (dmsPurgeServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeServiceWorkItem");
                }
                if (dmsReportDialogWorkitem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeReportWorkItem");
                }

                // When the query returns false, nothing is purged, no report is shown, and that
                // false becomes the method's result.
                var success = dmsPurgePrerequisitesWorkItem.QueryDocumentList(requestData);
                if (success)
                {
                    // The report call comes only after the purge call returns and receives the
                    // same userId, startDateTime and archiveName.
                    dmsPurgeServiceWorkItem.PurgeDocumentsFromRecyclebin(listOfDocuments, userId, archiveName);

                    // Show Dialog Window with report
                    dmsReportDialogWorkitem.ShowReportDialogForCurrentWorkflow(userId, startDateTime, archiveName);
                }

                return success;
            }
            catch (Exception ex)
            {
                // Every failure is recorded first. System exceptions and workflow exceptions are
                // then rethrown with throw, keeping their stack trace, and anything else is
                // wrapped in a DmsAppComponentsBusinessException with the original as inner
                // exception.
                DmsRecorder.RecordError(DocumentActionsModule.DmsPurgeService, ex);
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                {
                    throw;
                }
                throw new DmsAppComponentsBusinessException("error in DmsPurgeService", ex);
            }
            finally
            {
                // Runs after a return and after an exception alike. The last two work items are
                // cast to IDmsMicropartWorkItem to reach AsWorkItem.
                if (dmsPurgePrerequisitesWorkItem != null)
                {
                    dmsPurgePrerequisitesWorkItem.AsWorkItem().Terminate();
                }
                if (dmsPurgeServiceWorkItem != null)
                {
                    ((IDmsMicropartWorkItem)dmsPurgeServiceWorkItem).AsWorkItem().Terminate();
                }
                if (dmsReportDialogWorkitem != null)
                {
                    ((IDmsMicropartWorkItem)dmsReportDialogWorkitem).AsWorkItem().Terminate();
                }
                dmsPurgePrerequisitesWorkItem = null;
                dmsPurgeServiceWorkItem = null;
                dmsReportDialogWorkitem = null;
            }
        }

        /// <summary>
        ///     COM adapted - Purging documents in archive (where documents are either marked as deleted or are deleted without
        ///     passing the recyclebin)
        /// </summary>
        /// <param name="requestData">Request data received from ActiveX Client</param>
        /// <param name="userId">User who started the action</param>
        /// <param name="startDateTime">Time the action was started</param>
        /// <returns>True = Success, False = Error</returns>
        public bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DateTime startDateTime)
        {
            // Here requestData is passed on as received, with no checks of its own; the work items
            // are obtained the same way as in ExecuteAction.
            IDmsPrerequisitesBaseWorkItem dmsPurgePrerequisitesWorkItem =
                WorkItemManager.GetWorkItem(WorkItem, "Torderel.PeldeRel.AppComponents.DocumentActions.PurgePrerequisitesWorkitem") as
                    IDmsPrerequisitesBaseWorkItem;
            IDmsPurgeServiceWorkItem dmsPurgeServiceWorkItem =
                WorkItemManager.GetWorkItem<IDmsPurgeServiceWorkItem>(WorkItem);
            IDmsReportBaseWorkItem dmsReportDialogWorkitem =
                WorkItemManager.GetWorkItem(WorkItem, "Torderel.PeldeRel.AppComponents.DocumentActions.PurgeReportDialogWorkitem") as IDmsReportBaseWorkItem;

            try
            {
                if (dmsPurgePrerequisitesWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgePrerequisitesWorkItem");
                }
                if (dmsPurgeServiceWorkItem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeServiceWorkItem");
                }
                if (dmsReportDialogWorkitem == null)
                {
                    throw new DmsAppComponentsBusinessException("Workitem is <NULL> - dmsPurgeReportWorkItem");
                }

                // Only this COM path runs the prerequisites work item before calling
                // QueryDocumentList on it.
                dmsPurgePrerequisitesWorkItem.AsWorkItem().Run();

                var success = dmsPurgePrerequisitesWorkItem.QueryDocumentList(requestData);
                if (success)
                {
                    // The whole request, not an id list, goes to the purge work item, and the
                    // archive name is read from requestData.
                    dmsPurgeServiceWorkItem.PurgeDocumentsFromRecyclebin(
                        requestData,
                        userId,
                        requestData.ArchiveName);

                    // Show Dialog Window with report
                    dmsReportDialogWorkitem.ShowReportDialogForCurrentWorkflow(
                        userId,
                        startDateTime,
                        requestData.ArchiveName);
                }

                return success;
            }
            catch (Exception ex)
            {
                // Unlike ExecuteAction, failures are not recorded here. The rethrow and wrap rules
                // are otherwise the same.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                if (DmsExceptionHelper.IsOfType<DmsAppComponentsWorkflowException>(ex))
                {
                    throw;
                }
                throw new DmsAppComponentsBusinessException("error in DmsPurgeService", ex);
            }
            finally
            {
                // Same cleanup as ExecuteAction: every work item obtained is terminated, whether
                // or not the purge ran.
                if (dmsPurgePrerequisitesWorkItem != null)
                {
                    dmsPurgePrerequisitesWorkItem.AsWorkItem().Terminate();
                }
                if (dmsPurgeServiceWorkItem != null)
                {
                    ((IDmsMicropartWorkItem)dmsPurgeServiceWorkItem).AsWorkItem().Terminate();
                }
                if (dmsReportDialogWorkitem != null)
                {
                    ((IDmsMicropartWorkItem)dmsReportDialogWorkitem).AsWorkItem().Terminate();
                }
                dmsPurgePrerequisitesWorkItem = null;
                dmsPurgeServiceWorkItem = null;
                dmsReportDialogWorkitem = null;
            }
        }
    }
}
