/*
 * Assigns stable GUIDs to accounting master data (companies with their branches, cost centres and
 * subject groups, then clients) and records the outcome in a transfer protocol. ExecuteAssignGuid
 * is the entry point. It first asks CheckNeedsGuidAssignment whether the system record's
 * GuidIdMapping flag is still unset. It then lets CheckGuidAssignmentAllowed and the master data
 * environment check throw to stop the run, and calls the company, branch-consistency and client
 * steps depending on which master data system is configured. Each step fills its own
 * TransferResult, which is added as a sub result of the run's result. Only a fully successful run
 * sets the flag, so an incomplete run is repeated next time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.Shared.IdentifierDataModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Extensions;
using Torderel.Framework.Messages;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Registered as the IGuidAssignManager service; every collaborator is pulled from the work
    /// item on first use instead of being injected.
    /// </summary>
    [Service(typeof(IGuidAssignManager))]
    public sealed class GuidAssignManager : IGuidAssignManager
    {
        /// <summary>
        /// Service container for every lazily resolved collaborator below and for the connection
        /// manager read directly in GetCountNMandant.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        ///     Initializes a new instance of the <see cref="GuidAssignManager"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public GuidAssignManager(
            [ServiceDependency] WorkItem workItem)
        {
            // Only the work item is stored here; no service is resolved during construction, so
            // services registered after this instance is created are still found.
            this.workItem = workItem;
        }

        #region Services

        /// <summary>
        /// Backing fields for the lazy properties below; each stays null until its property is
        /// first read and then holds the resolved service for the lifetime of this instance.
        /// </summary>
        private IMessageManager _messageManager;
        private IResourceDataManager resourceDataManager;
        private IBranchPersistenceService __branchPersistenceService;
        private IClientPersistenceService _clientPersistenceService;
        private ICompanyPersistenceService _companyPersistenceService;
        private ICostCentrePersistenceService _costCentrePersistenceService;
        private ISubjectGroupPersistenceService _subjectGroupPersistenceService;
        private ISysTorderelPersistenceService _sysTorderelPersistenceService;
        private IConfigurationService _configurationService;
        private IEnvironmentService _environmentService;
        private IIdGuidMappingDataProvider _idGuidMappingDataProvider;
        private IMasterDataTransferManager _masterDataTransferManager;
        private IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;

        /// <summary>
        /// Gets the resource data manager.
        /// </summary>
        /// <value>The resource data manager.</value>
        private IResourceDataManager ResourceDataManager => resourceDataManager ?? (resourceDataManager = workItem.Services.Get<IResourceDataManager>(true));

        /// <summary>
        /// Resolves the service on first access and caches it through the null-coalescing
        /// assignment; all the properties in this region follow the same pattern.
        /// </summary>
        private IEnvironmentService EnvironmentService => _environmentService ?? (_environmentService = workItem.Services.Get<IEnvironmentService>(true));

        private IConfigurationService ConfigurationService => _configurationService ?? (_configurationService = workItem.Services.Get<IConfigurationService>(true));

        private ICompanyPersistenceService CompanyPersistenceService => _companyPersistenceService ?? (_companyPersistenceService = workItem.Services.Get<ICompanyPersistenceService>(true));

        private IBranchPersistenceService BranchPersistenceService => __branchPersistenceService ?? (__branchPersistenceService = workItem.Services.Get<IBranchPersistenceService>(true));

        private ISubjectGroupPersistenceService SubjectGroupPersistenceService => _subjectGroupPersistenceService ?? (_subjectGroupPersistenceService = workItem.Services.Get<ISubjectGroupPersistenceService>(true));

        private ICostCentrePersistenceService CostCentrePersistenceService => _costCentrePersistenceService ?? (_costCentrePersistenceService = workItem.Services.Get<ICostCentrePersistenceService>(true));

        private IClientPersistenceService ClientPersistenceService => _clientPersistenceService ?? (_clientPersistenceService = workItem.Services.Get<IClientPersistenceService>(true));

        private IMessageManager MessageManager => _messageManager ?? (_messageManager = workItem.Services.Get<IMessageManager>(true));

        private ISysTorderelPersistenceService SysTorderelPersistenceService => _sysTorderelPersistenceService ?? (_sysTorderelPersistenceService = workItem.Services.Get<ISysTorderelPersistenceService>(true));

        private IIdGuidMappingDataProvider IdGuidMappingDataProvider => _idGuidMappingDataProvider ?? (_idGuidMappingDataProvider = workItem.Services.Get<IIdGuidMappingDataProvider>(true));

        private IMasterDataTransferManager MasterDataTransferManager => _masterDataTransferManager ?? (_masterDataTransferManager = workItem.Services.Get<IMasterDataTransferManager>(true));

        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = workItem.Services.Get<IProtocolMasterDataTransferManager>(true));

        #endregion Services

        /// <summary>
        /// Returns true while the system record's GuidIdMapping flag is false, meaning the GUID run
        /// has not yet completed successfully. The flag is read here through ConfigurationService
        /// but written in UpdateGuidAssignmentSuccess through SysTorderelPersistenceService.
        /// </summary>
        public bool CheckNeedsGuidAssignment()
        {
            // The recorder scope wraps the whole check so that entry and exit are traced even when
            // an exception leaves the method.
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.CheckNeedsGuidAssignment, traceCategory: Namespace.TraceCategory, instance: this))
            {
                try
                {
                    var sysTorderel = ConfigurationService.GetSysTorderel();
                    // An unset flag means assignment is still needed; the recorded text makes the
                    // decision visible in the trace.
                    if (!sysTorderel.GuidIdMapping)
                    {
                        DmsRecorder.RecordInformation(Reasons.Other, OpCodes.GuidAssignManagerModule.CheckNeedsGuidAssignment, Namespace.TraceCategory,
                            "NeedsGuidAssignment:True");
                        return true;
                    }
                    DmsRecorder.RecordInformation(Reasons.Other, OpCodes.GuidAssignManagerModule.CheckNeedsGuidAssignment, Namespace.TraceCategory,
                        "NeedsGuidAssignment:False");
                    return false;
                }
                catch (DmsAppComponentsBusinessException)
                {
                    // Business exceptions pass through unchanged and unlogged here, so the caller
                    // sees the original message.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is recorded as unexpected before it is classified below.
                    DmsRecorder.RecordError(Reasons.UnexpectedException, OpCodes.GuidAssignManagerModule.CheckNeedsGuidAssignment, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        // Exceptions flagged by IsSystemException are rethrown as they are and
                        // never wrapped.
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        // Anything IsOfType reports as a business exception is also rethrown as it
                        // is rather than wrapped a second time.
                        throw;
                    }
                    // All remaining exceptions are wrapped, keeping the original as the inner
                    // exception, so callers only need to handle the business exception type.
                    throw new DmsAppComponentsBusinessException("Error while CheckNeedsGuidAssignment.", ex);
                }
            }
        }

        /// <summary>
        /// Decides whether the current user may run the GUID assignment. With throwException true,
        /// a denial throws a business exception; with false, the denial is only written to the
        /// protocol and into the returned result for the caller to inspect.
        /// </summary>
        public TransferResult CheckGuidAssignmentAllowed(bool throwException)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed, traceCategory: Namespace.TraceCategory, instance: this))
            {
                try
                {
                    var transferResult = new TransferResult();
                    //prüfen ob NuKo aktiv ist
                    //wenn NuKo aktiv
                    //  wenn nicht Superadmin/Nko-Admin-> Artikel in Meldungen aufnehmen und Abbruch
                    //wenn NuKo nicht aktiv -> Weiter
                    var nukoActive = EnvironmentService.NukoActive();
                    // When NuKo is inactive there is no restriction and the method falls through
                    // to Success at the end.
                    if (nukoActive)
                    {
                        DmsRecorder.RecordInformation(Reasons.Other, OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed, Namespace.TraceCategory,
                            "NucaActive:True");

                        // With NuKo active, only a NuKo admin or super admin gets Success.
                        if (EnvironmentService.IsNukoAdminOrSuperAdmin())
                        {
                            DmsRecorder.RecordInformation(Reasons.Other, OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed, Namespace.TraceCategory,
                                "IsNukoAdminOrSuperAdmin:True");
                            transferResult.ResultCode = ResultCode.Success;
                            return transferResult;
                        }

                        // The message text for DMS90002 is looked up; if no message object is
                        // returned, the key itself is used as the text so that the protocol entry
                        // and the exception are never empty.
                        var messageObject = MessageManager.GetMessageObject("DMS90002");
                        var message = messageObject?.TextWithReplacedParameters ??
                                      "DMS90002";

                        // The denial is written to the protocol as a warning and recorded on
                        // transferResult; this path never sets ResultCode to Success.
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed,
                            Namespace.TraceCategory, transferResult, message);

                        if (throwException)
                        {
                            // ExecuteAssignGuid always passes true, so in a full run a denial ends
                            // here and is caught and protocolled by its business exception
                            // handler.
                            throw new DmsAppComponentsBusinessException(message).TraceException();
                        }
                        // Reached only when throwException is false; the caller gets the
                        // warning-bearing result instead of an exception.
                        return transferResult;
                    }

                    DmsRecorder.RecordInformation(Reasons.Other, OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed, Namespace.TraceCategory,
                        "NucaActive:False");
                    transferResult.ResultCode = ResultCode.Success;
                    return transferResult;
                }
                catch (DmsAppComponentsBusinessException)
                {
                    // The exception thrown for a denial passes through here unchanged rather than
                    // being wrapped by the general handler below.
                    throw;
                }
                catch (Exception ex)
                {
                    // Unexpected failures are recorded and wrapped; unlike
                    // CheckNeedsGuidAssignment, system exceptions are wrapped here too.
                    DmsRecorder.RecordError(Reasons.UnexpectedException, OpCodes.GuidAssignManagerModule.CheckGuidAssignmentAllowed, Namespace.TraceCategory, ex);
                    throw new DmsAppComponentsBusinessException("Error while CheckGuidAssignmentAllowed.", ex);
                }
            }
        }

        /// <summary>
        /// Runs the whole assignment in a fixed order: need check, permission check, environment
        /// check, company structures (EoComfort), branch consistency (EoClassic), clients (both),
        /// then the success flag. The returned result holds each step's outcome as a sub result;
        /// only system exceptions escape to the caller.
        /// </summary>
        public TransferResult ExecuteAssignGuid(IWaitDialog waitingDialog)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.ExecuteAssignGuid, traceCategory: Namespace.TraceCategory, instance: this))
            {
                // Created outside the try block so that the catch blocks below can record errors
                // on the same result that is returned.
                var transferResult = new TransferResult(ResultCode.Success);

                try
                {
                    if (!CheckNeedsGuidAssignment())
                    {
                        // Nothing to do: returns Success at once, with no protocol entry and no
                        // check of permission or environment.
                        return transferResult;
                    }

                    // The returned value is discarded because both checks are called with true and
                    // signal a failure by throwing; that exception is caught below, protocolled as
                    // an error, and the method returns without touching any data.
                    _ = CheckGuidAssignmentAllowed(true);
                    _ = MasterDataTransferManager.CheckValidEnvironmentForMasterDataTransfer(true);

                    // Companies and their structures are only transferred for the EoComfort master
                    // data system.
                    if (ConfigurationService.IsMasterDataSystemEoComfort())
                    {
                        var companyAndStructureResult = AssignCompaniesAndStructures(waitingDialog);
                        transferResult.AddSubResult(companyAndStructureResult);

                        // If the company step was cancelled, the run returns before any client is
                        // touched and before the success flag can be set.
                        if (transferResult.ResultCode == ResultCode.Cancel)
                        {
                            return transferResult;
                        }
                    }

                    // For EoClassic the company step is skipped; instead, branches whose company
                    // no longer exists lose their GUID.
                    if (ConfigurationService.IsMasterDataSystemEoClassic())
                    {
                        // A separate result lets a consistency warning be collected into its own
                        // sub result before it is merged.
                        var branchDataConsistencyResult = new TransferResult(ResultCode.Success);
                        BranchDataConsistency(branchDataConsistencyResult);
                        transferResult.AddSubResult(branchDataConsistencyResult);
                    }

                    // Clients are processed for either master data system; if neither is
                    // configured, no client step runs and the result stays as the earlier steps
                    // left it.
                    if (ConfigurationService.IsMasterDataSystemEoClassic() || ConfigurationService.IsMasterDataSystemEoComfort())
                    {
                        var clientResult = AssignGuidForClients(waitingDialog);
                        transferResult.AddSubResult(clientResult);
                    }

                    // A cancellation during the client step sets Cancel on the run's result and
                    // returns before the success flag is written.
                    if (CheckWaitingCanceled(waitingDialog, transferResult))
                    {
                        return transferResult;
                    }

                    // The flag is set only on full Success, so the next CheckNeedsGuidAssignment
                    // returns false. A partial error or an error leaves the flag unset, and the
                    // whole assignment runs again next time.
                    if (transferResult.ResultCode == ResultCode.Success)
                    {
                        UpdateGuidAssignmentSuccess();
                        ProtocolMasterDataTransferManager.Result(OpCodes.GuidAssignManagerModule.ExecuteAssignGuid,
                            Namespace.TraceCategory, transferResult);
                    }
                    else if (transferResult.ResultCode == ResultCode.PartialError || transferResult.ResultCode == ResultCode.Error)
                    {
                        // A failed run gets a protocol error entry under the general GUID
                        // assignment error key; any other result code is returned without an entry
                        // here.
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.ExecuteAssignGuid,
                            Namespace.TraceCategory, transferResult, null,
                            "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Error");
                    }

                    return transferResult;
                }
                catch (DmsAppComponentsBusinessException example)
                {
                    // Business exceptions, including denials from the permission and environment
                    // checks, are protocolled onto transferResult and not rethrown; the method
                    // then returns that result below.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.ExecuteAssignGuid,
                        Namespace.TraceCategory, transferResult, example,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Error");
                }
                catch (Exception ex)
                {
                    // Other exceptions are also protocolled first, so the protocol contains the
                    // failure even for the system exceptions that are rethrown below.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.ExecuteAssignGuid,
                        Namespace.TraceCategory, transferResult, ex,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Error");

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        // Only system exceptions leave this method; all other failures reach the
                        // caller as the returned result.
                        throw;
                    }
                }

                // Reached only after one of the catch blocks has handled an exception.
                return transferResult;
            }
        }

        /// <summary>
        /// Branches ohne zugehörige Mandanten löschen
        /// Das Löschen der Anderenfalls verwaisten Branches aufgrund
        /// nicht mehr vorhandener SDV-Mandanten, passiert hier
        /// indem die Guid im Branch auf "" gesetzt wird.
        /// </summary>
        private void BranchDataConsistency(TransferResult transferResult)
        {
            // Runs as a single persistence call; the method only decides how a failure of that
            // call is reported.
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.BranchDataConsistency, traceCategory: Namespace.TraceCategory, instance: this))
            {
                try
                {
                    // The persistence service performs the whole cleanup of branches whose company
                    // is missing in one call.
                    BranchPersistenceService.DeleteGuidForBranchMissingCompany();
                }
                catch (Exception ex)
                {
                    //keine Exception werfen, nur warnen.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        // System exceptions are never turned into a warning.
                        throw;
                    }

                    // A failure recognised as a DMS exception is only a warning, so the run can
                    // still end with success. Any other exception propagates to ExecuteAssignGuid,
                    // which records it as an error.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        // The header is written only when a warning follows, so this section
                        // appears in the protocol only when the cleanup failed.
                        ProtocolMasterDataTransferManager.HeaderObject(
                            "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_GuidIdAssignCompaniesAndStructuresBranchDataConsistency_Header");

                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.GuidAssignManagerModule.BranchDataConsistency,
                            Namespace.TraceCategory, transferResult, null,
                            "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_BranchDataConsistency_Result_Warning",
                            ex, false);
                    }
                    else
                    {
                        // Non-DMS exceptions are rethrown unchanged so that ExecuteAssignGuid
                        // records them on the run's result.
                        throw;
                    }
                }
            }
        }

        #region CancelMethodes

        /// <summary>
        /// Returns true and sets Cancel on the given result once the dialog's token reports
        /// cancellation; a null dialog never cancels.
        /// </summary>
        private bool CheckWaitingCanceled(IWaitDialog waitingDialog, TransferResult transferResult)
        {
            if (waitingDialog != null && waitingDialog.CancellationToken.IsCancellationRequested)
            {
                transferResult.ResultCode = ResultCode.Cancel;
                return true;
            }

            return false;
        }

        #endregion CancelMethodes

        #region SetWaitingDialog-SubText

        /// <summary>
        /// Progress text is optional; callers may pass a null dialog, for example when running
        /// without a UI.
        /// </summary>
        private void SetWaitingSubText(IWaitDialog waitDialog, string subText)
        {

            if (waitDialog == null)
            {
                return;
            }

            waitDialog.SubStatusText = subText;
        }

        #endregion SetWaitingDialog-SubText

        /// <summary>
        /// Sets the GuidIdMapping flag that CheckNeedsGuidAssignment reads; it writes only when the
        /// flag is still false, so a repeated call causes no update.
        /// </summary>
        private void UpdateGuidAssignmentSuccess()
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.UpdateGuidAssignmentSuccess, traceCategory: Namespace.TraceCategory, instance: this))
            {
                var sysTorderel = SysTorderelPersistenceService.GetSysTorderel();
                if (!sysTorderel.GuidIdMapping)
                {
                    sysTorderel.GuidIdMapping = true;
                    // The return value of the update is not used; any failure surfaces as an
                    // exception to ExecuteAssignGuid.
                    SysTorderelPersistenceService.UpdateSysTorderel(sysTorderel);
                }
            }
        }

        #region Companies, Branches, Costcentres, SubjectGroupe

        /// <summary>
        /// Reads all companies from the mapping provider and saves each company with its branches,
        /// cost centres and subject groups. Failures of single records are collected into the
        /// returned result, while a read failure stops the step. The result is always written to
        /// the protocol on exit.
        /// </summary>
        private TransferResult AssignCompaniesAndStructures(IWaitDialog waitingDialog)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.AssignCompaniesAndStructures, traceCategory: Namespace.TraceCategory, instance: this))
            {
                // Own result for this step; ExecuteAssignGuid adds it as a sub result.
                var transferResult = new TransferResult(ResultCode.Success);

                try
                {
                    // The section header is written before any read so that all messages of this
                    // step appear under it.
                    ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_GuidIdAssignCompaniesAndStructures_Header");
                    var subText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Read_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, subText);

                    IEnumerable<ICompany> companies = null;
                    // The read gets its own handler so that a DMS failure is recorded as a read
                    // error and the step stops cleanly below, instead of falling into the general
                    // error handler.
                    try
                    {
                        companies = IdGuidMappingDataProvider.GetCompanies();
                    }
                    catch (Exception ex)
                    {
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignCompaniesAndStructures,
                                Namespace.TraceCategory, transferResult, ex,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Read_Error");
                        }
                        else
                        {
                            // Non-DMS read failures reach the outer handlers of this method.
                            throw;
                        }
                    }
                    // The result decides whether work may continue; after a recorded read error
                    // this returns early, and the finally block still protocols the result.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }

                    var countCompanies = 0;
                    // The as-cast reuses an existing array without copying; a null sequence, as
                    // left after a failed read, becomes an empty array, so the loop below simply
                    // does nothing.
                    var companyArray = companies as ICompany[] ?? companies?.ToArray() ?? new ICompany[0];
                    var totalCountCompanies = companyArray.Count();
                    var subTextWriteCompanies = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    foreach (var company in companyArray)
                    {
                        // Cancellation is checked before each company; the break still runs the
                        // finally block, so a cancelled result is protocolled too.
                        if (CheckWaitingCanceled(waitingDialog, transferResult))
                        {
                            break;
                        }

                        countCompanies++;
                        // The resource text is formatted with the running count and the total; for
                        // the third of 10 companies the arguments are 3 and 10.
                        SetWaitingSubText(waitingDialog, string.Format(subTextWriteCompanies, countCompanies, totalCountCompanies));
                        // A null return means the company was skipped or failed, and its branches,
                        // cost centres and subject groups are then skipped as well.
                        var savedCompany = SaveCompany(company, transferResult);
                        if (savedCompany == null)
                        {
                            continue;
                        }

                        // The children are linked to savedCompany, the DMS record, so their
                        // company reference carries the DMS identifier rather than the source one.
                        SaveBranches(savedCompany, company.Branches, transferResult);
                        SaveCostCentres(savedCompany, company.CostCentres, transferResult);
                        SaveSubjectGroupes(savedCompany, company.SubjectGroups, transferResult);
                    }
                }
                catch (DmsAppComponentsBusinessException bex)
                {
                    // A business exception here ends the loop for all remaining companies, but it
                    // is recorded on the result rather than rethrown.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignCompaniesAndStructures, Namespace.TraceCategory, transferResult, bex,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Error");
                }
                catch (Exception ex)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignCompaniesAndStructures, Namespace.TraceCategory, transferResult, ex,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Error");

                    // System exceptions are rethrown only after being protocolled; the finally
                    // block still writes the result first.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                }
                finally
                {
                    // Runs on every exit, including the early return after a read error,
                    // cancellation and rethrown system exceptions.
                    ProtocolMasterDataTransferManager.Result(OpCodes.GuidAssignManagerModule.AssignCompaniesAndStructures, Namespace.TraceCategory, transferResult);
                }

                return transferResult;
            }
        }

        /// <summary>
        /// Matches the source company by GUID first, then by identifier, and inserts it if neither
        /// lookup finds a record. Returns the saved DMS company, or null when the GUID is invalid
        /// or a DMS failure occurs.
        /// </summary>
        private ICompany SaveCompany(ICompany company, TransferResult transferResult)
        {
            // The scope is kept in a variable so that the null return for an invalid GUID can be
            // recorded as the scope's return value.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCompany, traceCategory: Namespace.TraceCategory, instance: this))
            {
                // Identifier and number are read before the try block so that the error handler
                // can name the company.
                var id = company.Identifier;
                var number = company.Number;

                try
                {
                    var guid = company.Guid;
                    var parsedGuid = Guid.TryParse(guid, out var guidValue);
                    // A blank or unparsable GUID is only traced as an error. It is not added to
                    // transferResult, so the run can still count as successful while this company
                    // and all its children are skipped.
                    if (string.IsNullOrWhiteSpace(guid) || !parsedGuid)
                    {
                        DmsRecorder.RecordError(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCompany, Namespace.TraceCategory,
                            "Invalid guid '{0}' for company: Number: {1}", guid, number);
                        recorderScope.SetScopeReturnValue(null);
                        return null;
                    }

                    // A GUID match is updated in place; the DMS identifier is kept because
                    // SetRelevantCompanyData ignores the identifier by default.
                    var dmsCompany = CompanyPersistenceService.GetCompanyByGuid(guidValue);
                    if (dmsCompany != null)
                    {
                        SetRelevantCompanyData(dmsCompany, company);
                        CompanyPersistenceService.UpdateCompany(dmsCompany);

                        DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCompany, Namespace.TraceCategory,
                            "Update company by guid: '{0}', number: {1}", guid, number);
                    }
                    else
                    {
                        // Without a GUID match, an existing record with the same identifier
                        // receives the GUID instead of a duplicate being created.
                        dmsCompany = CompanyPersistenceService.GetCompanyById(id);
                        if (dmsCompany != null)
                        {
                            SetRelevantCompanyData(dmsCompany, company);
                            CompanyPersistenceService.UpdateCompany(dmsCompany);

                            DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCompany, Namespace.TraceCategory,
                                "Update company by id: '{0}', number: {1}", id, number);
                        }
                        else
                        {
                            dmsCompany = DmsServiceProvider.GetDto<ICompany>();
                            // For a new record, the source identifier is copied as well
                            // (ignoreIdentifier false), so the DMS record gets the same identifier
                            // as the master data.
                            SetRelevantCompanyData(dmsCompany, company, false);
                            CompanyPersistenceService.InsertCompany(dmsCompany);

                            DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCompany, Namespace.TraceCategory,
                                "Insert company - Number: '{0}'", number);
                        }
                    }
                    return dmsCompany;
                }
                catch (Exception ex)
                {
                    // DMS failures are recorded with the company's identifier and number, and null
                    // is returned so the caller skips the children. Other exceptions go to the
                    // handlers of AssignCompaniesAndStructures.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.SaveCompany, Namespace.TraceCategory,
                            transferResult, ex,
                            "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_Company_Result_Error",
                            null, id, number);
                        return null;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the fields the GUID run maintains from source to target and marks the target as
        /// modified. The identifier is copied only when ignoreIdentifier is false, which is the
        /// insert path.
        /// </summary>
        private void SetRelevantCompanyData(ICompany target, ICompany source, bool ignoreIdentifier = true)
        {
            using (DmsRecorder.RecordScope(Reasons.Other, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.SetRelevantData, traceCategory: Namespace.TraceCategory, instance: this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");

                // Every record written by this run carries the modify user "trafoguidid"; the
                // client update passes the same value.
                target.SysModifyUser = "trafoguidid";
                // Setting the index state to Dirty marks the changed record for reindexing.
                target.SysIndexState = SysIndexState.Dirty;

                if (!ignoreIdentifier)
                {
                    target.Identifier = source.Identifier;
                }
                // An existing main indicator is kept; a blank one is set to "0".
                if (string.IsNullOrWhiteSpace(target.MainIndicator))
                {
                    target.MainIndicator = "0";
                }
                // GUID, number and name are always overwritten from the master data, whichever
                // lookup matched.
                target.Guid = source.Guid;
                target.Number = source.Number;
                target.Name = source.Name;
            }
        }

        /// <summary>
        /// Saves each branch independently: a failing branch is recorded and the loop continues
        /// with the next. Lookup order is GUID, then identifier, then insert, as for companies.
        /// </summary>
        private void SaveBranches(ICompany dmsCompany, IEnumerable<IBranch> branches, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveBranches, traceCategory: Namespace.TraceCategory, instance: this))
            {
                foreach (var branch in branches)
                {
                    var id = branch.Identifier;
                    var guid = branch.Guid;
                    var number = branch.Number;
                    try
                    {
                        // Both conditions short-circuit, so guidValue is only used after a
                        // successful parse; invalid GUIDs are traced but not added to
                        // transferResult.
                        if (string.IsNullOrWhiteSpace(guid) || !Guid.TryParse(guid, out var guidValue))
                        {
                            DmsRecorder.RecordError(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveBranches, Namespace.TraceCategory,
                                "Invalid guid '{0}' for branch: Number: {1}", guid, number);
                            continue;
                        }

                        // A GUID match is updated in place and keeps its DMS identifier.
                        var dmsBranch = BranchPersistenceService.GetBranchByGuid(guidValue);
                        if (dmsBranch != null)
                        {
                            SetRelevantBranchData(dmsCompany, dmsBranch, branch);
                            BranchPersistenceService.SaveBranch(dmsBranch);

                            DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveBranches, Namespace.TraceCategory,
                                "Update branch by guid: '{0}', number: {1}", guid, number);
                        }
                        else
                        {
                            // Without a GUID match, an identifier match is updated so that the
                            // existing branch receives the GUID.
                            dmsBranch = BranchPersistenceService.GetBranchById(id);
                            if (dmsBranch != null)
                            {
                                SetRelevantBranchData(dmsCompany, dmsBranch, branch);
                                BranchPersistenceService.SaveBranch(dmsBranch);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveBranches, Namespace.TraceCategory,
                                    "Update branch by id: '{0}', number: {1}", id, number);
                            }
                            else
                            {
                                // A new branch takes its identifier from the source because
                                // isIgnoreIdentifier is false.
                                dmsBranch = DmsServiceProvider.GetDto<IBranch>();
                                SetRelevantBranchData(dmsCompany, dmsBranch, branch, false);
                                BranchPersistenceService.InsertBranch(dmsBranch);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveBranches, Namespace.TraceCategory,
                                    "Insert branch - Number: '{0}'", number);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // DMS failures are recorded with identifier and number and the loop
                        // continues; other exceptions end the company loop in
                        // AssignCompaniesAndStructures.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.SaveBranches, Namespace.TraceCategory,
                                transferResult, ex,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_Brach_Result_Error",
                                null, id, branch.Number);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Besides the branch's own fields, rewrites the company reference from the saved DMS
        /// company, so the branch ends up attached to that company even if it previously pointed
        /// elsewhere.
        /// </summary>
        private void SetRelevantBranchData(ICompany dmsCompany, IBranch target, IBranch source, bool isIgnoreIdentifier = true)
        {
            target.SysModifyUser = "trafoguidid";
            target.SysIndexState = SysIndexState.Dirty;

            if (!isIgnoreIdentifier)
            {
                target.Identifier = source.Identifier;
            }
            target.Guid = source.Guid;
            target.Number = source.Number;
            target.Name = source.Name;

            // The company values come from dmsCompany; for a newly inserted company these are the
            // values just copied from the master data.
            target.Company.Identifier = dmsCompany.Identifier;
            target.Company.Guid = dmsCompany.Guid;
            target.Company.Number = dmsCompany.Number;
            target.Company.Name = dmsCompany.Name;
        }

        /// <summary>
        /// Same per-item pattern as SaveBranches: GUID match, identifier match, or insert, with
        /// each cost centre's failure recorded and the loop continued.
        /// </summary>
        private void SaveCostCentres(ICompany dmsCompany, IEnumerable<ICostCentre> costCentres, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCostCentres, traceCategory: Namespace.TraceCategory, instance: this))
            {
                foreach (var costCentre in costCentres)
                {
                    var id = costCentre.Identifier;
                    var guid = costCentre.Guid;
                    var number = costCentre.Number;

                    try
                    {
                        // Invalid GUIDs skip the cost centre with a trace entry only, leaving the
                        // result code unchanged.
                        if (string.IsNullOrWhiteSpace(guid) || !Guid.TryParse(guid, out var guidValue))
                        {
                            DmsRecorder.RecordError(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCostCentres, Namespace.TraceCategory,
                                "Invalid guid '{0}' for costCentre: Number: {1}", guid, number);
                            continue;
                        }

                        var dmsCostCentre = CostCentrePersistenceService.GetCostCentreByGuid(guidValue);
                        if (dmsCostCentre != null)
                        {
                            SetRelevantCostCentreData(dmsCompany, dmsCostCentre, costCentre);
                            CostCentrePersistenceService.SaveCostCentre(dmsCostCentre);

                            DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCostCentres, Namespace.TraceCategory,
                                "Update costCentre by guid: '{0}', number: {1}", guid, number);
                        }
                        else
                        {
                            // Identifier fallback, so an existing cost centre receives the GUID
                            // instead of being inserted again.
                            dmsCostCentre = CostCentrePersistenceService.GetCostCentreById(id);
                            if (dmsCostCentre != null)
                            {
                                SetRelevantCostCentreData(dmsCompany, dmsCostCentre, costCentre);
                                CostCentrePersistenceService.SaveCostCentre(dmsCostCentre);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCostCentres, Namespace.TraceCategory,
                                    "Update costCentre by id: '{0}', number: {1}", id, number);
                            }
                            else
                            {
                                // A new cost centre takes its identifier from the source because
                                // isIgnoreIdentifier is false.
                                dmsCostCentre = DmsServiceProvider.GetDto<ICostCentre>();
                                SetRelevantCostCentreData(dmsCompany, dmsCostCentre, costCentre, false);
                                CostCentrePersistenceService.InsertCostCentre(dmsCostCentre);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveCostCentres, Namespace.TraceCategory,
                                    "Insert costCentre - Number: '{0}'", number);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // DMS failures are recorded per cost centre; other exceptions propagate to
                        // AssignCompaniesAndStructures.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.SaveCostCentres, Namespace.TraceCategory,
                                transferResult, ex,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_CostCentre_Result_Error",
                                null, id, costCentre.Number);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same field copy as for branches; the company reference is rewritten from the saved DMS
        /// company.
        /// </summary>
        private void SetRelevantCostCentreData(ICompany dmsCompany, ICostCentre target, ICostCentre source, bool isIgnoreIdentifier = true)
        {
            target.SysModifyUser = "trafoguidid";
            target.SysIndexState = SysIndexState.Dirty;

            if (!isIgnoreIdentifier)
            {
                target.Identifier = source.Identifier;
            }
            target.Guid = source.Guid;
            target.Number = source.Number;
            target.Name = source.Name;

            target.Company.Identifier = dmsCompany.Identifier;
            target.Company.Guid = dmsCompany.Guid;
            target.Company.Number = dmsCompany.Number;
            target.Company.Name = dmsCompany.Name;
        }

        /// <summary>
        /// Same per-item pattern as SaveBranches and SaveCostCentres, applied to subject groups.
        /// </summary>
        private void SaveSubjectGroupes(ICompany dmsCompany, IEnumerable<ISubjectGroup> subjectGroups, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, traceCategory: Namespace.TraceCategory, instance: this))
            {
                foreach (var subjectGroup in subjectGroups)
                {
                    var id = subjectGroup.Identifier;
                    var guid = subjectGroup.Guid;
                    var number = subjectGroup.Number;
                    try
                    {
                        // Invalid GUIDs skip the subject group with a trace entry only.
                        if (string.IsNullOrWhiteSpace(guid) || !Guid.TryParse(guid, out var guidValue))
                        {
                            DmsRecorder.RecordError(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, Namespace.TraceCategory,
                                "Invalid guid '{0}' for subjectGroup: Number: {1}", guid, number);
                            continue;
                        }

                        var dmsSubjectGroup = SubjectGroupPersistenceService.GetSubjectGroupByGuid(guidValue);
                        if (dmsSubjectGroup != null)
                        {
                            SetRelevantSubjectGroupData(dmsCompany, dmsSubjectGroup, subjectGroup);
                            SubjectGroupPersistenceService.SaveSubjectGroup(dmsSubjectGroup);

                            DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, Namespace.TraceCategory,
                                "Update subjectGroup by guid: '{0}', number: {1}", guid, number);
                        }
                        else
                        {
                            // Identifier fallback when no subject group has this GUID yet.
                            dmsSubjectGroup = SubjectGroupPersistenceService.GetSubjectGroupById(id);
                            if (dmsSubjectGroup != null)
                            {
                                SetRelevantSubjectGroupData(dmsCompany, dmsSubjectGroup, subjectGroup);
                                SubjectGroupPersistenceService.SaveSubjectGroup(dmsSubjectGroup);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, Namespace.TraceCategory,
                                    "Update subjectGroup by id: '{0}', number: {1}", id, number);
                            }
                            else
                            {
                                // A new subject group takes its identifier from the source because
                                // isIgnoreIdentifier is false.
                                dmsSubjectGroup = DmsServiceProvider.GetDto<ISubjectGroup>();
                                SetRelevantSubjectGroupData(dmsCompany, dmsSubjectGroup, subjectGroup, false);
                                SubjectGroupPersistenceService.InsertSubjectGroup(dmsSubjectGroup);

                                DmsRecorder.RecordInformation(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, Namespace.TraceCategory,
                                    "Insert subjectGroup - Number: '{0}'", number);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // DMS failures are recorded per subject group and the loop continues;
                        // other exceptions propagate.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.SaveSubjectGroupes, Namespace.TraceCategory,
                                transferResult, ex,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_CompanyAndStructure_Write_SubjectGroup_Result_Error",
                                null, id, subjectGroup.Number);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same field copy as for branches and cost centres; the company reference is rewritten
        /// from the saved DMS company.
        /// </summary>
        private void SetRelevantSubjectGroupData(ICompany dmsCompany, ISubjectGroup target, ISubjectGroup source, bool isIgnoreIdentifier = true)
        {
            target.SysModifyUser = "trafoguidid";
            target.SysIndexState = SysIndexState.Dirty;

            if (!isIgnoreIdentifier)
            {
                target.Identifier = source.Identifier;
            }
            target.Guid = source.Guid;
            target.Number = source.Number;
            target.Name = source.Name;

            target.Company.Identifier = dmsCompany.Identifier;
            target.Company.Guid = dmsCompany.Guid;
            target.Company.Number = dmsCompany.Number;
            target.Company.Name = dmsCompany.Name;
        }

        #endregion Companies, Branches, Costcentres, SubjectGroupe

        #region Clients

        /// <summary>
        /// Reads GUID-to-ID mappings for all clients from the source matching the configured master
        /// data system and writes them in one bulk update. It returns its own result, which holds
        /// errors, a cancellation or Success.
        /// </summary>
        private TransferResult AssignGuidForClients(IWaitDialog waitingDialog)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, OpCodes.GuidAssignManagerModule.AssignGuidForClients, traceCategory: Namespace.TraceCategory, instance: this))
            {
                var transferResult = new TransferResult(ResultCode.Success);
                try
                {
                    // The header is written first, so all client messages appear under it.
                    ProtocolMasterDataTransferManager.HeaderObject(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_GuidIdAssignClients_Header");
                    var subText = ResourceDataManager.Get<string>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Client_Prepare_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, subText);

                    // The prepare text is replaced immediately by the mapping text; a dialog shows
                    // the first only until this second text is set.
                    subText = ResourceDataManager.Get<string>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Client_AssignGuidMapping_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, subText);

                    IEnumerable<IGuidIdMapping> guidIdMappings = null;
                    // The mapping source depends on the system: SDV clients for EoComfort, ZMSD
                    // clients for EoClassic. If neither is configured, the mappings stay null and
                    // become an empty array below.
                    if (ConfigurationService.IsMasterDataSystemEoComfort())
                    {
                        // Without a dialog, a default token is used, which never reports
                        // cancellation, so the read cannot be cancelled.
                        var cancellationToken = waitingDialog?.CancellationToken ?? new CancellationToken();
                        guidIdMappings = IdGuidMappingDataProvider.GetGuidIdMappingsforSdvClients(cancellationToken);
                    }
                    else if (ConfigurationService.IsMasterDataSystemEoClassic())
                    {
                        var cancellationToken = waitingDialog?.CancellationToken ?? new CancellationToken();
                        guidIdMappings = IdGuidMappingDataProvider.GetGuidIdMappingsforZmsdClients(cancellationToken);
                    }

                    // Cancellation is checked once after the read; a cancelled run returns before
                    // anything is written.
                    if (CheckWaitingCanceled(waitingDialog, transferResult))
                    {
                        return transferResult;
                    }

                    // Reuses an existing array or materialises the sequence once; null becomes
                    // empty, so the checks below need no null test.
                    var guidIdMappingsArray = guidIdMappings as IGuidIdMapping[] ?? guidIdMappings?.ToArray() ?? new IGuidIdMapping[0];

                    var subTextWriteClients = ResourceDataManager.Get<string>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Clients_Write_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, subTextWriteClients);

                    // An empty mapping is an error only if N_MANDANT holds more than one row; the
                    // count query runs only when the mapping is empty. With 0 mappings and a count
                    // of 1, the update below still runs with an empty mapping.
                    if (!guidIdMappingsArray.Any() && GetCountNMandant(transferResult) > 1)
                    {
                        var messageEODBClients = "Keine Mandanten für den GUID-ID-Abgleich in der EODB vorhanden! Prüfen Sie den Pfad zur EODB!";
                        // This error ends the step without any client update.
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignGuidForClients,
                            Namespace.TraceCategory, transferResult, innerMessage: messageEODBClients);
                        return transferResult;
                    }

                    try
                    {
                        // All mappings are serialised to XML and applied in a single call, marked
                        // with the same "trafoguidid" user as the structure records.
                        var xmlMapping = IdGuidMappingDataProvider.ToXml(guidIdMappingsArray);
                        ClientPersistenceService.UpdateAllClientGuids(xmlMapping, "trafoguidid");
                    }
                    catch (Exception ex)
                    {
                        // A DMS failure of the bulk update is recorded as a write error; other
                        // exceptions reach the outer handlers.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignGuidForClients,
                                Namespace.TraceCategory, transferResult, ex,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Clients_Write_Result_Error");
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                catch (DmsAppComponentsBusinessException ex)
                {
                    // Business exceptions, such as a missing connection manager in
                    // GetCountNMandant, are recorded on the result and not rethrown.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignGuidForClients,
                        Namespace.TraceCategory, transferResult, ex,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Client_Error");
                }
                catch (Exception ex)
                {
                    // Other exceptions are recorded first; only system exceptions are rethrown
                    // afterwards.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignGuidForClients,
                        Namespace.TraceCategory, transferResult, ex,
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_GuidAssignment_Client_Error");

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                }

                // Returned to ExecuteAssignGuid, which adds it as a sub result.
                return transferResult;
            }
        }

        /// <summary>
        /// Counts the rows of N_MANDANT through the data model connection. It throws a business
        /// exception if no connection manager is registered; if the scalar cannot be parsed, it
        /// records an error on transferResult and returns 0.
        /// </summary>
        private int GetCountNMandant(TransferResult transferResult)
        {
            var result = 0;

            // Resolved on each call and not cached like the other services; the null check below
            // handles a missing registration.
            var dataModelManager = workItem.Services.Get<IDmsDataModelConnectionManager>();
            if (dataModelManager == null)
            {
                throw new DmsAppComponentsBusinessException("no database connection to PELDEREL classic!");
            }

            var sqlCountString = $"SELECT COUNT(*) FROM N_MANDANT;";
            using (var connectionHandler = dataModelManager.GetConnectionHandler())
            {
                // The command uses the handler's connection and transaction, so the count runs
                // within any transaction that is already open on that connection.
                using (var cmd = new SqlCommand(sqlCountString, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    // COUNT(*) comes back as an object, is converted to text and parsed; on
                    // failure TryParse leaves result at 0, so the caller's "more than one" test is
                    // false while the error stays on transferResult.
                    if (!int.TryParse(cmd.ExecuteScalar().ToString(), out result))
                    {
                        var errorMessage = "Anzahl Mandanten aus N_MANDANT ist kein int!";
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.GuidAssignManagerModule.AssignGuidForClients,
                            Namespace.TraceCategory, transferResult, innerMessage: errorMessage);
                    }
                }
            }

            return result;
        }

        #endregion Clients
    }
}
