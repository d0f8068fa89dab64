/*
 * Routes a recycle-bin action to the purge, delete, restore or clear-recyclebin service, chosen by
 * a DocumentActionContext value. Two lookup tables pair each context with a delegate. One table
 * serves calls that pass a document id list and an archive name. The other serves COM calls that
 * pass a MultiIndexRequestData. Both tables are built once, on first use, from the four service
 * properties; each property resolves its service from WorkItem.Services and caches it in a field.
 * Each public method stamps the action with the current local time, runs the first matching
 * delegate and returns its result, or throws when no entry matches.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Torderel.PeldeRel.AppComponents.Business.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.DocumentActions
{
    /// <summary>
    /// The Service attribute registers this class under IDmsDocumentActionService, the contract
    /// through which its two dispatch methods are reached.
    /// </summary>
    [Service(typeof(IDmsDocumentActionService))]
    [DmsService(typeof(IDmsDocumentActionService))]
    public class DocumentActionService : DmsBaseMicropartService, IDmsDocumentActionService
    {
        /// <summary>The plug-in key of the recycle-bin actions' services and work items.</summary>
        public const string DocumentActionsPlugInKey = "Torderel.PeldeRel.AppComponents.DocumentActions";

        public DocumentActionService([Torderel.Framework.ServiceModel.ServiceDependency] Torderel.Framework.WorkItemModel.WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        /// <summary>
        /// For the DMS service provider (COM hosts such as TorriRio.CMask): the host's root work item, or one of its own,
        /// with the recycle-bin actions' plug-in loaded.
        /// </summary>
        private DocumentActionService()
            : this(Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem as Torderel.Framework.WorkItemModel.WorkItem ?? new Torderel.Framework.PresentationModel.UIWorkItem())
        {
            this.WorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn(DocumentActionsPlugInKey);
        }

        #region private and constants

        /// <summary>
        /// Backing fields for the lazily resolved services below; each stays null until its
        /// property is first read.
        /// </summary>
        private IDmsPurgeService _dmsPurgeService;

        private IDmsDeleteService _dmsDeleteService;

        private IDmsRestoreService _dmsRestoreService;

        private IDmsClearRecyclebinService _dmsClearRecyclebinService;

        /// <summary>
        ///     class cached delegates or instances
        /// </summary>
        private IEnumerable<KeyValuePair<DocumentActionContext, Func<IEnumerable<string>, int, string, DateTime, bool>>>
            _documentActionExecutionStrategies;

        /// <summary>
        /// Table for COM dispatch, filled by ComDocumentActionExecutionStrategies. It is kept apart
        /// from the other table because its delegates take a MultiIndexRequestData and no separate
        /// archive name.
        /// </summary>
        private IEnumerable<KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData, int, DateTime, bool>>>
            _comDocumentActionExecutionStrategies;

        #endregion

        #region properties

        /// <summary>
        ///     Resolves the purge service from the work item services on first use.
        /// </summary>
        private IDmsPurgeService DmsPurgeService
        {
            get
            {
                // A null result from Get is not stored, so the lookup runs again on the next read.
                // The three properties below follow the same rule.
                return _dmsPurgeService ?? (_dmsPurgeService = WorkItem.Services.Get<IDmsPurgeService>());
            }
        }

        /// <summary>
        ///     Resolves the delete service from the work item services on first use.
        /// </summary>
        private IDmsDeleteService DmsDeleteService
        {
            get
            {
                return _dmsDeleteService ?? (_dmsDeleteService = WorkItem.Services.Get<IDmsDeleteService>());
            }
        }

        /// <summary>
        ///     Resolves the restore service from the work item services on first use.
        /// </summary>
        private IDmsRestoreService DmsRestoreService
        {
            get
            {
                return _dmsRestoreService ?? (_dmsRestoreService = WorkItem.Services.Get<IDmsRestoreService>());
            }
        }

        /// <summary>
        ///     Resolves the clear recyclebin service from the work item services on first use.
        /// </summary>
        private IDmsClearRecyclebinService DmsClearRecyclebinService
        {
            get
            {
                return _dmsClearRecyclebinService
                       ?? (_dmsClearRecyclebinService = WorkItem.Services.Get<IDmsClearRecyclebinService>());
            }
        }

        /// <summary>
        ///     Getter for the execution strategies available.
        /// </summary>
        private IEnumerable<KeyValuePair<DocumentActionContext, Func<IEnumerable<string>, int, string, DateTime, bool>>>
            DocumentActionExecutionStrategies
        {
            get
            {
                // EnsureInitialized runs the factory only while the field is null and then stores
                // the result, so later reads return the same list. If the factory throws, nothing
                // is stored and the next read tries again. If several threads make the first read
                // at once, the factory may run more than once, but only one list is kept.
                return LazyInitializer.EnsureInitialized(
                    ref _documentActionExecutionStrategies,
                    () =>
                        {
                            // Creating each delegate reads its service property, so building the
                            // table resolves all four services at once, even when only one action
                            // is wanted; a service that resolves to null makes the delegate
                            // binding throw here. Entry order matters because the search stops at
                            // the first matching key.
                            return new List<KeyValuePair<DocumentActionContext, Func<IEnumerable<string>,
                                int,
                                string,
                                DateTime,
                                bool>>>
                                       {
                                           new KeyValuePair<DocumentActionContext, Func<IEnumerable<string>,
                                                   int,
                                                   string,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Purge,
                                               DmsPurgeService.ExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<IEnumerable<string>,
                                                   int,
                                                   string,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Delete,
                                               DmsDeleteService.ExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<IEnumerable<string>,
                                                   int,
                                                   string,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Restore,
                                               DmsRestoreService.ExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<IEnumerable<string>,
                                                   int,
                                                   string,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.ClearRecyclebin,
                                               DmsClearRecyclebinService.ExecuteAction)
                                       };
                        });
            }
        }

        /// <summary>
        ///     COM Getter for the execution strategies available.
        /// </summary>
        private IEnumerable<KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData, int, DateTime, bool>>>
            ComDocumentActionExecutionStrategies
        {
            get
            {
                // Same build-once rule as the table above, holding the COM entry points of the
                // same four services.
                return LazyInitializer.EnsureInitialized(
                    ref _comDocumentActionExecutionStrategies,
                    () =>
                        {
                            // Building this table also resolves all four services, through the
                            // same cached properties the other table uses.
                            return new List<KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData,
                                int,
                                DateTime,
                                bool>>>
                                       {
                                           new KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData,
                                                   int,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Purge,
                                               DmsPurgeService.ComExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData,
                                                   int,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Delete,
                                               DmsDeleteService.ComExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData,
                                                   int,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.Restore,
                                               DmsRestoreService.ComExecuteAction),
                                           new KeyValuePair<DocumentActionContext, Func<MultiIndexRequestData,
                                                   int,
                                                   DateTime,
                                                   bool>>(
                                               DocumentActionContext.ClearRecyclebin,
                                               DmsClearRecyclebinService.ComExecuteAction)
                                       };
                        });
            }
        }

        #endregion

        #region methods

        /// <summary>
        ///     Generic method for executing actions on documents in the recyclebin.
        /// </summary>
        /// <param name="documents">List of selected documents in recyclebin</param>
        /// <param name="userId">User who started the action</param>
        /// <param name="archiveName">name of the archive</param>
        /// <param name="actionContext">Context of the action <see cref="DocumentActionContext" /></param>
        /// <returns>True = Success, False = Error</returns>
        public bool ExecuteAction(
            IEnumerable<string> documents,
            int userId,
            string archiveName,
            DocumentActionContext actionContext)
        {
            // documentsProcessed holds the strategy's own result. foundStrategy separately records
            // whether any entry matched, so a strategy that returns false can be told apart from a
            // missing one.
            var documentsProcessed = false;
            var foundStrategy = false;
            // Linear search over the four entries, where the first pair whose key equals
            // actionContext wins. For example, Restore skips Purge and Delete, matches the third
            // pair and calls DmsRestoreService.ExecuteAction.
            foreach (var keyValuePair in DocumentActionExecutionStrategies)
            {
                if (keyValuePair.Key == actionContext)
                {
                    foundStrategy = true;
                    // DateTime.Now, in local time, is taken at dispatch and passed on as the
                    // action's start time. Exceptions thrown by the service reach the caller
                    // unchanged.
                    documentsProcessed = keyValuePair.Value(documents, userId, archiveName, DateTime.Now);
                    break;
                }
            }

            // Reached only when no pair carries the key; the message contains actionContext as
            // formatted by string.Format.
            if (!foundStrategy)
            {
                throw new DmsAppComponentsBusinessException(
                    string.Format("NO strategy defined for key {0}!", actionContext));
            }

            // A false result here can only come from the strategy, never from the lookup.
            return documentsProcessed;
        }

        /// <summary>
        ///     Generic method for executing actions on documents in the recyclebin.
        /// </summary>
        /// <param name="requestData">Request data received from ActiveX Client</param>
        /// <param name="userId">User who started the action</param>
        /// <param name="actionContext">Context of the action <see cref="DocumentActionContext" /></param>
        /// <returns>True = Success, False = Error</returns>
        public bool ComExecuteAction(MultiIndexRequestData requestData, int userId, DocumentActionContext actionContext)
        {
            var documentsProcessed = false;
            var foundStrategy = false;
            // Same first-match search as ExecuteAction, but over the COM table. The archive name
            // travels inside requestData rather than as its own parameter.
            foreach (var keyValuePair in ComDocumentActionExecutionStrategies)
            {
                if (keyValuePair.Key == actionContext)
                {
                    foundStrategy = true;
                    // As in ExecuteAction, the local start time is taken here and any exception
                    // from the service propagates unchanged.
                    documentsProcessed = keyValuePair.Value(requestData, userId, DateTime.Now);
                    break;
                }
            }

            // Reached only for a context with no COM entry; the exception type and message match
            // those of ExecuteAction.
            if (!foundStrategy)
            {
                throw new DmsAppComponentsBusinessException(
                    string.Format("NO strategy defined for key {0}!", actionContext));
            }

            return documentsProcessed;
        }

        #endregion
    }
}
