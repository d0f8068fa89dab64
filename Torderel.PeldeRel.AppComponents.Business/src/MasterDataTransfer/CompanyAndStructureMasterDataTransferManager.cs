/*
 * Transfers the companies of the master data (company data provider over the Sdd source) with their branches, subject
 * groups and cost centres into the DMS (N_KZL_UNTERNEHMEN, N_KZL_NL, N_KZL_SACHGEBIET, N_KZL_KST): one company by GUID
 * when the options name a specific company (as the cache manager asks when a client, order or case file refers to a
 * company the DMS lacks), else all companies. Each record is looked up by GUID and updated, or inserted as a new DTO
 * (the data managers assign the new identifiers); DMS failures of one company become warnings, read failures errors.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Holds no state per run apart from the cached service references, so repeated calls reuse the
    /// same instance and the same services.
    /// </summary>
    [Service(typeof(ICompanyAndStructureMasterDataTransferManager))]
    public sealed class CompanyAndStructureMasterDataTransferManager : ICompanyAndStructureMasterDataTransferManager
    {
        /// <summary>
        /// The only source for every service this manager uses; each service is resolved through it
        /// on first access.
        /// </summary>
        private readonly WorkItem workItem;
        /// <summary>
        /// Each field stays null until its property is first read and then keeps the resolved
        /// service for all later calls.
        /// </summary>
        private ICompanyDataProvider? _companyDataProvider;
        private ICompanyPersistenceService? _companyPersistenceService;
        private IBranchPersistenceService? _branchPersistenceService;
        private ISubjectGroupPersistenceService? _subjectGroupPersistenceService;
        private ICostCentrePersistenceService? _costCentrePersistenceService;
        private IProtocolMasterDataTransferManager? _protocolMasterDataTransferManager;

        /// <summary>
        /// Stores only the work item and resolves no services here, so construction does not depend
        /// on the other services already being registered.
        /// </summary>
        public CompanyAndStructureMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// The ??= operator resolves the service on first access and caches it; the ! only silences
        /// nullable analysis and performs no check at run time.
        /// </summary>
        private ICompanyDataProvider CompanyDataProvider => _companyDataProvider ??= workItem.Services.Get<ICompanyDataProvider>(true)!;
        private ICompanyPersistenceService CompanyPersistenceService => _companyPersistenceService ??= workItem.Services.Get<ICompanyPersistenceService>(true)!;
        private IBranchPersistenceService BranchPersistenceService => _branchPersistenceService ??= workItem.Services.Get<IBranchPersistenceService>(true)!;
        private ISubjectGroupPersistenceService SubjectGroupPersistenceService => _subjectGroupPersistenceService ??= workItem.Services.Get<ISubjectGroupPersistenceService>(true)!;
        private ICostCentrePersistenceService CostCentrePersistenceService => _costCentrePersistenceService ??= workItem.Services.Get<ICostCentrePersistenceService>(true)!;
        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ??= workItem.Services.Get<IProtocolMasterDataTransferManager>(true)!;

        /// <inheritdoc cref="ICompanyAndStructureMasterDataTransferManager.ExecuteMasterDataTransfer" />
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions)
        {
            // The record scope opens before the argument guard, so a null dataTransferOptions is
            // rejected inside the traced scope.
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.ExecuteMasterDataTransfer, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                Guard.ArgumentNotNull(dataTransferOptions, nameof(dataTransferOptions));
                TransferResult result = new TransferResult();

                // Read failures have already been written into result by GetCompanyList, together
                // with an empty list; if result then forbids continuing, the run returns before
                // any count protocol is written.
                IList<ICompany> companies = GetCompanyList(dataTransferOptions.FilterCompanies, result);
                if (!result.CheckContinueWorkAllowed())
                    return result;

                // Counts only companies whose SaveCompanyToDms call returned normally; the report
                // below compares it with the number of companies read.
                int savedCompanies = 0;
                foreach (ICompany company in companies)
                {
                    // Cancellation is checked only between companies, and a null dialog means the
                    // run cannot be cancelled; after the break, the count protocol below still
                    // runs with the companies saved so far.
                    if (waitingDialog != null && waitingDialog.CancellationToken.IsCancellationRequested)
                    {
                        result.ResultCode = ResultCode.Canceled;
                        break;
                    }

                    // SaveCompanyToDms writes the company before its branches, subject groups and
                    // cost centres, so a failure in one of those loops leaves the company itself
                    // already stored.
                    try
                    {
                        SaveCompanyToDms(company);
                        savedCompanies += 1;
                    }
                    catch (Exception ex)
                    {
                        // A DMS exception becomes a warning labelled "<Number> <Name>" and the
                        // loop goes on with the next company; any other exception is rethrown with
                        // its stack intact and ends the whole run.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                            ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.CompanyAndStructureMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, company.Number + " " + company.Name);
                        else
                            throw;
                    }
                }

                // A single transfer succeeds only if exactly one company was saved; an unknown
                // GUID gives an empty list and savedCompanies 0, so it is reported as failed.
                // Otherwise the report gives saved against read counts, for example 4 of 5 when
                // one company produced a DMS warning.
                if (dataTransferOptions.FilterCompanies.SpecificCompany)
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.CompanyAndStructureMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, savedCompanies == 1, dataTransferOptions.FilterCompanies.SearchCompanyGuid.ToString());
                else
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.CompanyAndStructureMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, savedCompanies, companies.Count, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleCompany");

                return result;
            }
        }

        /// <summary>The one company of the filter's GUID (none if the source lacks it), or all companies.</summary>
        private IList<ICompany> GetCompanyList(FilterCompanies filter, TransferResult transferResult)
        {
            // A DMS read error does not end the run by itself: it is recorded as an error in
            // transferResult and an empty list is returned, and the caller then checks whether
            // work may continue.
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.GetCompanyList, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                try
                {
                    if (filter.SpecificCompany)
                    {
                        // TransferCompanyStructureColumns.All requests the company together with
                        // its structure collections, which SaveCompanyToDms then walks.
                        ICompany company = CompanyDataProvider.GetCompanyAndStructuresByGuid(filter.SearchCompanyGuid, TransferCompanyStructureColumns.All);
                        // A missing company becomes an empty list rather than null, so the
                        // caller's loop and its single-transfer check (savedCompanies == 1) work
                        // without a null test.
                        return company == null ? new List<ICompany>() : new List<ICompany> { company };
                    }

                    // A null result from the provider is treated as "no companies".
                    return (CompanyDataProvider.GetAllCompaniesAndStructures() ?? Enumerable.Empty<ICompany>()).ToList();
                }
                catch (Exception ex)
                {
                    // Only DMS exceptions are turned into an error result; any other exception
                    // propagates unchanged.
                    if (!DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        throw;

                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.CompanyAndStructureMasterDataTransferManagerModule.GetCompanyList, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Company_Read_Result_Error");
                    return new List<ICompany>();
                }
            }
        }

        /// <summary>
        /// The company is stored first so that every branch, subject group and cost centre can
        /// point its Company at the stored record; the children are then saved in that order.
        /// </summary>
        private void SaveCompanyToDms(ICompany company)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.SaveCompanyToDms, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                // Guid.Parse throws on a company GUID that is not in GUID format, before anything
                // is written for that company.
                ICompany dmsCompany = CompanyPersistenceService.GetCompanyByGuid(Guid.Parse(company.Guid));
                if (dmsCompany != null)
                {
                    SetRelevantData(dmsCompany, company);
                    CompanyPersistenceService.UpdateCompany(dmsCompany);
                }
                else
                {
                    // When the DMS has no record with this GUID, a fresh DTO is filled and
                    // inserted; an existing one is updated in place.
                    dmsCompany = DmsServiceProvider.GetDto<ICompany>();
                    SetRelevantData(dmsCompany, company);
                    CompanyPersistenceService.InsertCompany(dmsCompany);
                }

                foreach (IBranch branch in company.Branches ?? Enumerable.Empty<IBranch>())
                {
                    // Unlike the company, which has separate update and insert calls, each child
                    // is fetched or newly created and then passed to a single Save call.
                    IBranch target = BranchPersistenceService.GetBranchByGuid(Guid.Parse(branch.Guid)) ?? DmsServiceProvider.GetDto<IBranch>();
                    // Applies the same modifying user and dirty index state that SetRelevantData
                    // sets on the company.
                    target.SysModifyUser = "transfer";
                    target.SysIndexState = SysIndexState.Dirty;
                    target.Guid = branch.Guid;
                    target.Number = branch.Number;
                    target.Name = branch.Name;
                    // Company is set on every save, so a branch that the source lists under
                    // another company is moved to that company in the DMS.
                    target.Company = dmsCompany;
                    BranchPersistenceService.SaveBranch(target);
                }

                // Follows the same fetch-or-create, fill and save steps as the branch loop; a null
                // collection means no subject groups.
                foreach (ISubjectGroup subjectGroup in company.SubjectGroups ?? Enumerable.Empty<ISubjectGroup>())
                {
                    ISubjectGroup target = SubjectGroupPersistenceService.GetSubjectGroupByGuid(Guid.Parse(subjectGroup.Guid)) ?? DmsServiceProvider.GetDto<ISubjectGroup>();
                    target.SysModifyUser = "transfer";
                    target.SysIndexState = SysIndexState.Dirty;
                    target.Guid = subjectGroup.Guid;
                    target.Number = subjectGroup.Number;
                    target.Name = subjectGroup.Name;
                    target.Company = dmsCompany;
                    SubjectGroupPersistenceService.SaveSubjectGroup(target);
                }

                // Follows the same steps for cost centres; a null collection is treated as empty.
                foreach (ICostCentre costCentre in company.CostCentres ?? Enumerable.Empty<ICostCentre>())
                {
                    ICostCentre target = CostCentrePersistenceService.GetCostCentreByGuid(Guid.Parse(costCentre.Guid)) ?? DmsServiceProvider.GetDto<ICostCentre>();
                    target.SysModifyUser = "transfer";
                    target.SysIndexState = SysIndexState.Dirty;
                    target.Guid = costCentre.Guid;
                    target.Number = costCentre.Number;
                    target.Name = costCentre.Name;
                    target.Company = dmsCompany;
                    CostCentrePersistenceService.SaveCostCentre(target);
                }

                // Logged only when the company and all its children were saved; an exception
                // earlier in the method skips this entry.
                DmsRecorder.RecordInformation(Reasons.Synchronization, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.SaveCompanyToDms, Namespace.TraceCategory, "Company saved - Number: '{0}', Guid: '{1}'", company.Number, company.Guid);
            }
        }

        /// <summary>
        /// Copies only GUID, number and name, so every other DMS column of an existing company
        /// keeps its stored value.
        /// </summary>
        private void SetRelevantData(ICompany target, ICompany source)
        {
            using (DmsRecorder.RecordScope(Reasons.StructureState, OpCodes.CompanyAndStructureMasterDataTransferManagerModule.SetRelevantData, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                target.SysModifyUser = "transfer";
                target.SysIndexState = SysIndexState.Dirty;
                // A blank MainIndicator is set to "0", which covers a new DTO, while an existing
                // value such as "1" is kept.
                if (string.IsNullOrWhiteSpace(target.MainIndicator))
                    target.MainIndicator = "0";
                target.Guid = source.Guid;
                target.Number = source.Number;
                target.Name = source.Name;
            }
        }
    }
}
