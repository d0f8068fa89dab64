/*
 * Serves company, branch, subject group, cost centre, client, order, unit and clerk records from
 * per-type in-memory dictionaries, filling them on a miss from the persistence services. When a
 * caller asks for a refresh, a single- or multi-record master-data transfer into the store runs
 * first. Each refreshable type pairs its main cache with a Sdd dictionary that only records which
 * keys were already transferred, so a key triggers at most one transfer until its markers are
 * cleared. Services, placeholder records and dictionaries are created lazily and dropped together
 * by ClearCache.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Comparer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer;

using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Helper: Cache
    /// </summary>
    [Service(typeof(IMasterDataTransferCacheManager))]
    public sealed class MasterDataTransferCacheManager : IMasterDataTransferCacheManager
    {
        #region Constants

        /// <summary>
        /// Upper bound per main cache: when a dictionary already holds this many entries, the next
        /// new key empties it completely before being added, so with 100 entries the 101st key
        /// leaves a cache of one. The Sdd marker dictionaries and the clerk dictionary are not
        /// checked against this cap.
        /// </summary>
        private const int MaxCacheCount = 100;

        #endregion

        #region Liquid Constructor // Constructors

        /// <summary>
        /// Only stores the work item; every persistence service, transfer manager and provider is
        /// resolved from its service collection on first use, so construction touches none of them.
        /// </summary>
        public MasterDataTransferCacheManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }
        
        #endregion

        #region Private Fields // ApplicationFields

        /// <summary>
        /// Source for every lazily resolved service below; it is kept for the whole lifetime of the
        /// instance and is the only field ClearCache does not reset.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Lazily resolved service references; each stays null until its property is first read and
        /// is set back to null by ClearCache, so the next read resolves it again from the work
        /// item.
        /// </summary>
        private IMasterDataTransferEnvironmentService _masterDataTransferEnvironmentService;
        private ICompanyAndStructureMasterDataTransferManager _companyAndStructureMasterDataTransferManager;
        private IClientMasterDataTransferManager _clientMasterDataTransferManager;
        private IOrderMasterDataTransferManager _orderMasterDataTransferManager;
        private IUnitMasterDataTransferManager _unitMasterDataTransferManager;
        /// <summary>
        /// Source of clerk records; clerks are read from it directly and never go through a
        /// master-data transfer or the persistence services.
        /// </summary>
        private ILawyerDataProvider _lawyerDataProvider;

        /// <summary>
        /// Persistence services that read records from the local store on a cache miss or right
        /// after a successful transfer.
        /// </summary>
        private IBranchPersistenceService _branchPersistenceService;
        private ICompanyPersistenceService _companyPersistenceService;
        private ISubjectGroupPersistenceService _subjectGroupPersistenceService;
        private ICostCentrePersistenceService _costCentrePersistenceService;
        private IClientPersistenceService _clientPersistenceService;
        private IOrderPersistenceService _orderPersistenceService;
        private IUnitPersistenceService _unitPersistenceService;

        /// <summary>
        /// Placeholder records handed back for empty keys; every caller receives the same instance
        /// per type until ClearCache resets the field.
        /// </summary>
        private ICompany _emptyCompany;
        private IBranch _emptyBranch;
        private ISubjectGroup _emptySubjectGroup;
        private ICostCentre _emptyCostCentre;
        private IClient _emptyClient;
        private IOrder _emptyOrder;
        private IUnit _emptyUnit;
        private IClerk _emptyClerk;

        /// <summary>
        /// Company cache keyed by the parsed Guid, followed by its marker dictionary, whose key and
        /// value are the same Guid and only record which companies were already transferred.
        /// </summary>
        private IDictionary<Guid, ICompany> _companyGuidCache;
        private IDictionary<Guid, Guid> _companySddGuidCache;

        /// <summary>
        /// Branch, subject group and cost centre caches are keyed by parsed Guid, while their
        /// marker dictionaries hold the upper-case invariant Guid string as both key and value and
        /// are written only when a company is loaded after a successful transfer.
        /// </summary>
        private IDictionary<Guid, IBranch> _branchGuidCache;
        private IDictionary<string, string> _branchSddGuidCache;

        private IDictionary<Guid, ISubjectGroup> _subjectGroupGuidCache;
        private IDictionary<string, string> _subjectGroupSddGuidCache;

        private IDictionary<Guid, ICostCentre> _costCentreGuidCache;
        private IDictionary<string, string> _costCentreSddGuidCache;

        /// <summary>
        /// Client cache and client marker dictionary, both keyed by Guid; the marker is also read
        /// by TransferClients and SddCacheContainsClient.
        /// </summary>
        private IDictionary<Guid, IClient> _clientGuidCache;
        private IDictionary<Guid, Guid> _clientGuidSddCache;

        /// <summary>
        /// Orders are keyed by the year number string exactly as passed in, using the default
        /// case-sensitive comparison, so two spellings of one year number are separate entries in
        /// both dictionaries.
        /// </summary>
        private IDictionary<string, IOrder> _orderCache;
        private IDictionary<string, string> _orderSddCache;

        /// <summary>
        /// Units are keyed by the parsed integer, so texts such as 42 and 042 share one entry and
        /// one marker.
        /// </summary>
        private IDictionary<int, IUnit> _unitNumberCache;
        private IDictionary<int, int> _unitNumberSddCache;

        /// <summary>
        /// Unlike the other marker dictionaries, this one stores the clerk records themselves and
        /// is the only clerk cache; it has no size cap.
        /// </summary>
        private IDictionary<Guid, IClerk> _clerkSddCache;
        #endregion

        #region Private Properties // Properties

        /// <summary>
        /// Each service property resolves its service from the work item on the first read and
        /// returns the stored reference afterwards; ClearCache nulls the backing field so a later
        /// read resolves again.
        /// </summary>
        private IBranchPersistenceService BranchPersistenceService
        {
            get { return _branchPersistenceService ?? (_branchPersistenceService = workItem.Services.Get<IBranchPersistenceService>(true)); }
        }

        private ICompanyPersistenceService CompanyPersistenceService
        {
            get { return _companyPersistenceService ?? (_companyPersistenceService = workItem.Services.Get<ICompanyPersistenceService>(true)); }
        }

        private ISubjectGroupPersistenceService SubjectGroupPersistenceService
        {
            get { return _subjectGroupPersistenceService ?? (_subjectGroupPersistenceService = workItem.Services.Get<ISubjectGroupPersistenceService>(true)); }
        }

        private ICostCentrePersistenceService CostCentrePersistenceService
        {
            get { return _costCentrePersistenceService ?? (_costCentrePersistenceService = workItem.Services.Get<ICostCentrePersistenceService>(true)); }
        }

        private IClientPersistenceService ClientPersistenceService
        {
            get { return _clientPersistenceService ?? (_clientPersistenceService = workItem.Services.Get<IClientPersistenceService>(true)); }
        }

        private IOrderPersistenceService OrderPersistenceService
        {
            get { return _orderPersistenceService ?? (_orderPersistenceService = workItem.Services.Get<IOrderPersistenceService>(true)); }
        }

        private IUnitPersistenceService UnitPersistenceService
        {
            get { return _unitPersistenceService ?? (_unitPersistenceService = workItem.Services.Get<IUnitPersistenceService>(true)); }
        }

        private ICompanyAndStructureMasterDataTransferManager CompanyAndStructureMasterDataTransferManager
        {
            get { return _companyAndStructureMasterDataTransferManager ?? (_companyAndStructureMasterDataTransferManager = workItem.Services.Get<ICompanyAndStructureMasterDataTransferManager>(true)); }
        }

        private IClientMasterDataTransferManager ClientMasterDataTransferManager
        {
            get { return _clientMasterDataTransferManager ?? (_clientMasterDataTransferManager = workItem.Services.Get<IClientMasterDataTransferManager>(true)); }
        }

        private IOrderMasterDataTransferManager OrderMasterDataTransferManager
        {
            get { return _orderMasterDataTransferManager ?? (_orderMasterDataTransferManager = workItem.Services.Get<IOrderMasterDataTransferManager>(true)); }
        }

        private IUnitMasterDataTransferManager UnitMasterDataTransferManager
        {
            get { return _unitMasterDataTransferManager ?? (_unitMasterDataTransferManager = workItem.Services.Get<IUnitMasterDataTransferManager>(true)); }
        }

        private ILawyerDataProvider LawyerDataProvider
        {
            get { return _lawyerDataProvider ?? (_lawyerDataProvider = workItem.Services.Get<ILawyerDataProvider>(true)); }
        }


        // Service

        private IMasterDataTransferEnvironmentService MasterDataTransferEnvironmentService
        {
            // Builds the DataTransferOptions that limit a transfer to one or several given keys;
            // every refresh path obtains its options here before calling a transfer manager.
            get { return _masterDataTransferEnvironmentService ?? (_masterDataTransferEnvironmentService = workItem.Services.Get<IMasterDataTransferEnvironmentService>(true)); }
        }

        // Dto

        private ICompany EmptyCompany
        {
            get
            {
                // GetDto is called with null and its result is stored, so each placeholder is
                // built once and then shared.
                return _emptyCompany ?? (_emptyCompany = DmsServiceProvider.GetDto<ICompany>(null));
            }
        }

        private IBranch EmptyBranch
        {
            get
            {
                return _emptyBranch ?? (_emptyBranch = DmsServiceProvider.GetDto<IBranch>(null));
            }
        }

        private ISubjectGroup EmptySubjectGroup
        {
            get
            {
                return _emptySubjectGroup ?? (_emptySubjectGroup = DmsServiceProvider.GetDto<ISubjectGroup>(null));
            }
        }

        private ICostCentre EmptyCostCentre
        {
            get
            {
                return _emptyCostCentre ?? (_emptyCostCentre = DmsServiceProvider.GetDto<ICostCentre>(null));
            }
        }

        private IClient EmptyClient
        {
            get
            {
                return _emptyClient ?? (_emptyClient = DmsServiceProvider.GetDto<IClient>(null));
            }
        }

        private IOrder EmptyOrder
        {
            get
            {
                return _emptyOrder ?? (_emptyOrder = DmsServiceProvider.GetDto<IOrder>(null));
            }
        }

        private IUnit EmptyUnit
        {
            get
            {
                return _emptyUnit ?? (_emptyUnit = DmsServiceProvider.GetDto<IUnit>(null));
            }
        }

        private IClerk EmptyClerk
        {
            get
            {
                return _emptyClerk ?? (_emptyClerk = DmsServiceProvider.GetDto<IClerk>(null));
            }
        }

        // ICompany

        private IDictionary<Guid, ICompany> CompanyGuidCache
        {
            get
            {
                // Dictionaries are created on first access, which is why these getters never
                // return null, even after ClearCache has set the fields to null.
                return _companyGuidCache ?? (_companyGuidCache = new Dictionary<Guid, ICompany>());
            }
        }

        private IDictionary<Guid, Guid> CompanyGuidSddCache
        {
            get
            {
                return _companySddGuidCache ?? (_companySddGuidCache = new Dictionary<Guid, Guid>());
            }
        }

        // IBranch

        private IDictionary<Guid, IBranch> BranchGuidCache
        {
            get
            {
                return _branchGuidCache ?? (_branchGuidCache = new Dictionary<Guid, IBranch>());
            }
        }

        private IDictionary<string, string> BranchGuidSddCache
        {
            get
            {
                return _branchSddGuidCache ?? (_branchSddGuidCache = new Dictionary<string, string>());
            }
        }

        // ISubjectGroup

        private IDictionary<Guid, ISubjectGroup> SubjectGroupGuidCache
        {
            get
            {
                return _subjectGroupGuidCache ?? (_subjectGroupGuidCache = new Dictionary<Guid, ISubjectGroup>());
            }
        }

        private IDictionary<string, string> SubjectGroupGuidSddCache
        {
            get
            {
                return _subjectGroupSddGuidCache ?? (_subjectGroupSddGuidCache = new Dictionary<string, string>());
            }
        }
        

        // ICostCentre

        private IDictionary<Guid, ICostCentre> CostCentreGuidCache
        {
            get
            {
                return _costCentreGuidCache ?? (_costCentreGuidCache = new Dictionary<Guid, ICostCentre>());
            }
        }

        private IDictionary<string, string> CostCentreSddGuidCache
        {
            get
            {
                return _costCentreSddGuidCache ?? (_costCentreSddGuidCache = new Dictionary<string, string>());
            }
        }


        // IClient

        private IDictionary<Guid, IClient> ClientGuidCache
        {
            get
            {
                return _clientGuidCache ?? (_clientGuidCache = new Dictionary<Guid, IClient>());
            }
        }

        private IDictionary<Guid, Guid> ClientGuidSddCache
        {
            get
            {
                return _clientGuidSddCache ?? (_clientGuidSddCache = new Dictionary<Guid, Guid>());
            }
        }

        // IOrder

        private IDictionary<string, IOrder> OrderCache
        {
            get
            {
                return _orderCache ?? (_orderCache = new Dictionary<string, IOrder>());
            }
        }

        private IDictionary<string, string> OrderSddCache
        {
            get
            {
                return _orderSddCache ?? (_orderSddCache = new Dictionary<string, string>());
            }
        }

        // Unit

        private IDictionary<int, IUnit> UnitNumberCache
        {
            get
            {
                return _unitNumberCache ?? (_unitNumberCache = new Dictionary<int, IUnit>());
            }
        }

        private IDictionary<int, int> UnitNumberSddCache
        {
            get
            {
                return _unitNumberSddCache ?? (_unitNumberSddCache = new Dictionary<int, int>());
            }
        }

        // IClerk

        private IDictionary<Guid, IClerk> ClerkSddCache
        {
            get
            {
                return _clerkSddCache ?? (_clerkSddCache = new Dictionary<Guid, IClerk>());
            }
        }
        #endregion
        #region Private Methods (Private Cache Methods) //

        /// <summary>
        /// fügt Company im Cache hinzu. 
        /// </summary>
        private ICompany AddCompanyToCacheAndSddCache(Guid companyGuid, bool addToSddCache)
        {
            // Loads the company from the store, throwing when it is missing or its Guid fails
            // GuidEquals against the request. It then calls FillStructures and caches the company
            // and each branch, subject group and cost centre with a non-blank Guid. With
            // addToSddCache true, used after a successful transfer, the children's Guids are also
            // marked upper-cased; with false, used on a plain cache miss, only the main caches
            // change.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddCompanyToCacheAndSddCache, null, Namespace.TraceCategory, this))
            {
                ICompany company = CompanyPersistenceService.GetCompanyByGuid(companyGuid);
                if (company == null || !(company.Guid.GuidEquals(companyGuid.ToString())))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Company does not exist in DMS! Guid: {0}", companyGuid)).TraceException();
                }

                CompanyPersistenceService.FillStructures(company);
                AddCompanyToCache(company);

                foreach (IBranch branch in company.Branches)
                {
                    // Children with a blank or whitespace Guid are skipped entirely, neither
                    // marked nor cached.
                    if (!string.IsNullOrWhiteSpace(branch.Guid))
                    {
                        if (addToSddCache)
                        {
                            // Upper-casing the marker key makes a lower-case and an upper-case
                            // spelling of the same Guid produce one entry, and the ContainsKey
                            // test stops Add from throwing on a repeat.
                            string branchGuidUpper = branch.Guid.ToUpperInvariant();
                            if (!BranchGuidSddCache.ContainsKey(branchGuidUpper))
                            {
                                BranchGuidSddCache.Add(branchGuidUpper, branchGuidUpper);
                            }
                        }
                        // AddBranchToCache parses the Guid again and overwrites an existing entry,
                        // so reloading a company refreshes the branches already cached.
                        AddBranchToCache(branch);
                    }
                }

                foreach (ISubjectGroup subjectGroup in company.SubjectGroups)
                {
                    if (!string.IsNullOrWhiteSpace(subjectGroup.Guid))
                    {
                        if (addToSddCache)
                        {
                            string subjectGroupGuidUpper = subjectGroup.Guid.ToUpperInvariant();
                            if (!SubjectGroupGuidSddCache.ContainsKey(subjectGroupGuidUpper))
                            {
                                SubjectGroupGuidSddCache.Add(subjectGroupGuidUpper, subjectGroupGuidUpper);
                            }
                        }
                        AddSubjectGroupToCache(subjectGroup);
                    }
                }

                foreach (ICostCentre costCentre in company.CostCentres)
                {
                    if (!string.IsNullOrWhiteSpace(costCentre.Guid))
                    {
                        if (addToSddCache)
                        {
                            string costCentreGuidUpper = costCentre.Guid.ToUpperInvariant();
                            if (!CostCentreSddGuidCache.ContainsKey(costCentreGuidUpper))
                            {
                                CostCentreSddGuidCache.Add(costCentreGuidUpper, costCentreGuidUpper);
                            }
                        }
                        AddCostCentreToCache(costCentre);
                    }
                }

                return company;
            }
        }

        private void AddCompanyToCache(ICompany company)
        {
            // Caches a company under its parsed Guid: a known key is overwritten in place without
            // a size check, while a new key first lets the cap check empty a full cache. An empty
            // Guid records information and an unparsable one records an error; in both cases the
            // company is not cached and no exception is raised.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddCompanyToCache, null, Namespace.TraceCategory, this))
            {
                string guidString = company.Guid;
                if (!string.IsNullOrEmpty(guidString))
                {
                    Guid result;

                    if (Guid.TryParse(guidString, out result))
                    {
                        if (CompanyGuidCache.ContainsKey(result))
                        {
                            CompanyGuidCache[result] = company;
                            return;
                        }

                        // The cap check runs before Add, so after a clear the new company is the
                        // only entry in the emptied cache.
                        CompanyCacheDmsDbCheckMaxElementsCount();
                        CompanyGuidCache.Add(result, company);

                        return;
                    }

                    DmsRecorder.RecordError(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.AddCompanyToCache,
                                      Namespace.TraceCategory,
                                      "No valid guid for company: Id: {0}, Guid: {1}",
                                      company.Identifier,
                                      company.Guid);

                    return;
                }

                DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                  OpCodes.MasterDataTransferCacheManagerModule.AddCompanyToCache,
                                  Namespace.TraceCategory,
                                  "Empty guid for company: Id: {0}",
                                  company.Identifier);
            }
        }

        private void ClearAllCompanyCache()
        {
            // Reads the fields directly instead of the lazy properties, so clearing never creates
            // an empty dictionary that did not exist.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearAllCompanyCache, null, Namespace.TraceCategory, this))
            {
                if (_companyGuidCache != null)
                {
                    _companyGuidCache.Clear();
                }
                if (_companySddGuidCache != null)
                {
                    _companySddGuidCache.Clear();
                }
            }
        }

        private void AddBranchToCache(IBranch branch)
        {
            // Same rules as AddCompanyToCache applied to branches: overwrite on a known Guid, cap
            // check then add on a new one, trace and skip on an empty or unparsable Guid.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddBranchToCache, null, Namespace.TraceCategory, this))
            {
                string guidString = branch.Guid;
                if (!string.IsNullOrEmpty(guidString))
                {
                    Guid result;

                    if (Guid.TryParse(guidString, out result))
                    {
                        if (BranchGuidCache.ContainsKey(result))
                        {
                            BranchGuidCache[result] = branch;
                            return;
                        }

                        BranchCacheDmsDbCheckMaxElementsCount();
                        BranchGuidCache.Add(result, branch);

                        return;
                    }

                    DmsRecorder.RecordError(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.AddBranchToCache,
                                      Namespace.TraceCategory,
                                      "No valid guid for branch: Id: {0}, Guid: {1}",
                                      branch.Identifier,
                                      branch.Guid);

                    return;
                }

                DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                  OpCodes.MasterDataTransferCacheManagerModule.AddBranchToCache,
                                  Namespace.TraceCategory,
                                  "Empty guid for branch: Id: {0}",
                                  branch.Identifier);
            }
        }

        private void ClearBranchCache()
        {
            // Empties the branch cache and its upper-case marker dictionary, skipping either one
            // that was never created.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearBranchCache, null, Namespace.TraceCategory, this))
            {
                if (_branchGuidCache != null)
                {
                    _branchGuidCache.Clear();
                }
                if (_branchSddGuidCache != null)
                {
                    _branchSddGuidCache.Clear();
                }
            }
        }

        private void AddSubjectGroupToCache(ISubjectGroup subjectGroup)
        {
            // Same overwrite, cap and tracing rules as AddBranchToCache, applied to subject
            // groups.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddSubjectGroupToCache, null, Namespace.TraceCategory, this))
            {
                string guidString = subjectGroup.Guid;
                if (!string.IsNullOrEmpty(guidString))
                {
                    Guid result;

                    if (Guid.TryParse(guidString, out result))
                    {
                        if (SubjectGroupGuidCache.ContainsKey(result))
                        {
                            SubjectGroupGuidCache[result] = subjectGroup;
                            return;
                        }

                        SubjectGroupCacheDmsDbCheckMaxElementsCount();
                        SubjectGroupGuidCache.Add(result, subjectGroup);

                        return;
                    }

                    DmsRecorder.RecordError(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.AddSubjectGroupToCache,
                                      Namespace.TraceCategory,
                                      "No valid guid for subjectGroup: Id: {0}, Guid: {1}",
                                      subjectGroup.Identifier,
                                      subjectGroup.Guid);

                    return;
                }

                DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                  OpCodes.MasterDataTransferCacheManagerModule.AddSubjectGroupToCache,
                                  Namespace.TraceCategory,
                                  "Empty guid for subjectGroup: Id: {0}",
                                  subjectGroup.Identifier);
            }
        }

        private void ClearSubjectGroupCache()
        {
            // Empties the subject group cache and its marker dictionary if they exist.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearSubjectGroupCache, null, Namespace.TraceCategory, this))
            {
                if (_subjectGroupGuidCache != null)
                {
                    _subjectGroupGuidCache.Clear();
                }
                if (_subjectGroupSddGuidCache != null)
                {
                    _subjectGroupSddGuidCache.Clear();
                }
            }
        }

        private void AddCostCentreToCache(ICostCentre costCentre)
        {
            // Same overwrite, cap and tracing rules as AddBranchToCache, applied to cost centres.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddCostCentreToCache, null, Namespace.TraceCategory, this))
            {
                string guidString = costCentre.Guid;
                if (!string.IsNullOrEmpty(guidString))
                {
                    Guid result;

                    if (Guid.TryParse(guidString, out result))
                    {
                        if (CostCentreGuidCache.ContainsKey(result))
                        {
                            CostCentreGuidCache[result] = costCentre;
                            return;
                        }

                        CostCentreCacheDmsDbCheckMaxElementsCount();
                        CostCentreGuidCache.Add(result, costCentre);

                        return;
                    }

                    DmsRecorder.RecordError(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.AddCostCentreToCache,
                                      Namespace.TraceCategory,
                                      "No valid guid for costCentre: Id: {0}, Guid: {1}",
                                      costCentre.Identifier,
                                      costCentre.Guid);

                    return;
                }

                DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                  OpCodes.MasterDataTransferCacheManagerModule.AddCostCentreToCache,
                                  Namespace.TraceCategory,
                                  "Empty guid for costCentre: Id: {0}",
                                  costCentre.Identifier);
            }
        }

        private void ClearCostCentreCache()
        {
            // Empties the cost centre cache and its marker dictionary if they exist.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearCostCentreCache, null, Namespace.TraceCategory, this))
            {
                if (_costCentreGuidCache != null)
                {
                    _costCentreGuidCache.Clear();
                }
                if (_costCentreSddGuidCache != null)
                {
                    _costCentreSddGuidCache.Clear();
                }
            }
        }

        private IClient AddClientToCache(Guid guid)
        {
            // Reads the client from the store by Guid and throws when none is returned or its Guid
            // fails GuidEquals, so a normal return always leaves that client in the cache. Unlike
            // the company path, nothing besides the client itself is loaded.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddClientToCache, null, Namespace.TraceCategory, this))
            {
                IClient client = ClientPersistenceService.GetClientByGuid(guid);
                if (client == null || !(client.Guid.GuidEquals(guid.ToString())))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Client does not exist in DMS! Guid: {0}", guid)).TraceException();
                }

                // Overwriting a known key skips the cap check because the entry count does not
                // change.
                if (ClientGuidCache.ContainsKey(guid))
                {
                    ClientGuidCache[guid] = client;
                }
                else
                {
                    ClientCacheDmsDbCheckMaxElementsCount();
                    ClientGuidCache.Add(guid, client);
                }

                return client;
            }
        }

        private IUnit AddUnitToCache(int unitNumber)
        {
            // Reads the unit by number and requires the returned Number to equal the requested
            // one, throwing otherwise; the fresh record then replaces or joins the cache under
            // that number.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddUnitToCache, null, Namespace.TraceCategory, this))
            {
                IUnit unit = UnitPersistenceService.GetUnitByNumber(unitNumber);
                if (unit == null || unit.Number != unitNumber)
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Unit does not exist in DMS! Number: {0}", unitNumber)).TraceException();
                }

                if (UnitNumberCache.ContainsKey(unitNumber))
                {
                    UnitNumberCache[unitNumber] = unit;
                }
                else
                {
                    UnitCacheDmsDbCheckMaxElementsCount();
                    UnitNumberCache.Add(unitNumber, unit);
                }

                return unit;
            }
        }

        private void CompanyCacheDmsDbCheckMaxElementsCount()
        {
            // The whole company cache is emptied rather than trimmed, so earlier companies are
            // read from the store again on their next lookup. The company marker dictionary is
            // kept, so those companies are not transferred again.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.CompanyCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                // Because the test is greater-or-equal, the cache never grows past MaxCacheCount:
                // at 100 entries the next new key empties it first.
                if (CompanyGuidCache.Count >= MaxCacheCount)
                {
                    CompanyGuidCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.CompanyCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearCompanyCache executed.");
                }
            }
        }

        private void BranchCacheDmsDbCheckMaxElementsCount()
        {
            // Same whole-cache eviction for branches; the upper-case branch marker dictionary is
            // left untouched.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.BranchCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (BranchGuidCache.Count >= MaxCacheCount)
                {
                    BranchGuidCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.BranchCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearBranchCache executed.");
                }
            }
        }

        private void SubjectGroupCacheDmsDbCheckMaxElementsCount()
        {
            // Same whole-cache eviction for subject groups; their marker dictionary is left
            // untouched.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.SubjectGroupCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (SubjectGroupGuidCache.Count >= MaxCacheCount)
                {
                    SubjectGroupGuidCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.SubjectGroupCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearSubjectGroupCache executed.");
                }
            }
        }

        private void CostCentreCacheDmsDbCheckMaxElementsCount()
        {
            // Same whole-cache eviction for cost centres; their marker dictionary is left
            // untouched.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.CostCentreCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (CostCentreGuidCache.Count >= MaxCacheCount)
                {
                    CostCentreGuidCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.CostCentreCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearCostCentreCache executed.");
                }
            }
        }

        private void ClientCacheDmsDbCheckMaxElementsCount()
        {
            // Emptying the client cache leaves the client marker dictionary intact, so
            // SddCacheContainsClient still reports true for clients marked before the clear.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClientCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (ClientGuidCache.Count >= MaxCacheCount)
                {
                    ClientGuidCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.ClientCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearClientCache executed.");
                }
            }
        }

        private void OrderCacheDmsDbCheckMaxElementsCount()
        {
            // Same eviction for orders; the order marker dictionary is kept, so
            // SddCacheContainsOrder answers are unaffected.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.OrderCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (OrderCache.Count >= MaxCacheCount)
                {
                    OrderCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.OrderCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearOrderCache executed.");
                }
            }
        }

        private void UnitCacheDmsDbCheckMaxElementsCount()
        {
            // Same eviction for units; the unit marker dictionary is kept, so evicted units are
            // read from the store without a new transfer.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.UnitCacheCheckMaxElementsCount, null, Namespace.TraceCategory, this))
            {
                if (UnitNumberCache.Count >= MaxCacheCount)
                {
                    UnitNumberCache.Clear();
                    DmsRecorder.RecordInformation(Reasons.MediumRasterReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.UnitCacheCheckMaxElementsCount,
                                      Namespace.TraceCategory,
                                      "ClearUnitCache executed.");
                }
            }
        }

        private void ClearAllClientCache()
        {
            // Resets both client dictionaries; afterwards a refresh request in GetClientByGuid
            // transfers each client again, and TransferClients filters nothing out.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearClientCache, null, Namespace.TraceCategory, this))
            {
                if (_clientGuidCache != null)
                {
                    _clientGuidCache.Clear();
                }
                if (_clientGuidSddCache != null)
                {
                    _clientGuidSddCache.Clear();
                }
            }
        }

        private void ClearAllOrderCache()
        {
            // After this, SddCacheContainsOrder returns false for every year number and
            // TransferOrders sends every year number it is given.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearOrderCache, null, Namespace.TraceCategory, this))
            {
                if (_orderCache != null)
                {
                    _orderCache.Clear();
                }
                if (_orderSddCache != null)
                {
                    _orderSddCache.Clear();
                }
            }
        }

        private void ClearAllUnitCache()
        {
            // Resets both unit dictionaries, so the next refresh request for any unit number runs
            // a transfer again.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearAllUnitCache, null, Namespace.TraceCategory, this))
            {
                if (_unitNumberCache != null)
                {
                    _unitNumberCache.Clear();
                }
                if (_unitNumberSddCache != null)
                {
                    _unitNumberSddCache.Clear();
                }
            }
        }

        private void ClearClerkCache()
        {
            // Used by ClearCache and by InitAllClerksFromDataProvider before it refills the clerk
            // dictionary.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.ClearClerkCache, null, Namespace.TraceCategory, this))
            {
                if (_clerkSddCache != null)
                {
                    _clerkSddCache.Clear();
                }
            }
        }

        /// <summary>
        /// Full reset: empties every dictionary that exists, then drops all dictionaries,
        /// placeholder records and resolved services, so the next call rebuilds each of them
        /// lazily. Because the marker dictionaries go too, every key becomes eligible for a fresh
        /// transfer again.
        /// </summary>
        public void ClearCache()
        {
            ClearAllCompanyCache();
            ClearBranchCache();
            ClearSubjectGroupCache();
            ClearCostCentreCache();
            ClearAllClientCache();
            ClearAllOrderCache();
            ClearAllUnitCache();
            ClearClerkCache();

            _companyGuidCache = null;
            _companySddGuidCache = null;

            _branchGuidCache = null;
            _branchSddGuidCache = null;

            _subjectGroupGuidCache = null;
            _subjectGroupSddGuidCache = null;

            _costCentreGuidCache = null;
            _costCentreSddGuidCache = null;

            _clientGuidCache = null;
            _clientGuidSddCache = null;

            _orderCache = null;
            _orderSddCache = null;

            _unitNumberCache = null;
            _unitNumberSddCache = null;

            _clerkSddCache = null;

            _emptyCompany = null;
            _emptyBranch = null;
            _emptySubjectGroup = null;
            _emptyCostCentre = null;
            _emptyClient = null;
            _emptyOrder = null;
            _emptyUnit = null;
            _emptyClerk = null;

            // Releasing the resolved services means the next use resolves whatever the work item
            // provides at that time.
            _masterDataTransferEnvironmentService = null;
            _companyAndStructureMasterDataTransferManager = null;
            _clientMasterDataTransferManager = null;
            _orderMasterDataTransferManager = null;
            _unitMasterDataTransferManager = null;

            _lawyerDataProvider = null;

            _branchPersistenceService = null;
            _companyPersistenceService = null;
            _subjectGroupPersistenceService = null;
            _costCentrePersistenceService = null;
            _clientPersistenceService = null;
            _orderPersistenceService = null;
            _unitPersistenceService = null;
        }

        public ICompany GetCompanyByGuid(string guid, bool refreshDataFromDataProvider)
        {
            // Resolution order: empty input returns the shared empty company, an optional one-time
            // transfer runs, then the company comes from the cache or, on a miss, from the store
            // without marking its children. A company absent from the store throws, so any
            // non-empty Guid yields either a company or an exception.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid))
                {
                    return this.EmptyCompany;
                }

                Guid guidKey;
                // Non-empty text that Guid.TryParse rejects is treated as a caller error and
                // throws instead of returning the placeholder.
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: CompanyGuid: {0}", guid)).TraceException();
                }

                ICompany company;

                // The marker is added before the transfer runs, so a Guid whose transfer failed is
                // not tried again until the company markers are cleared. Example: two refresh
                // calls for one Guid run one transfer; the second goes straight to the cache
                // lookup.
                if (refreshDataFromDataProvider && !this.CompanyGuidSddCache.ContainsKey(guidKey))
                {
                    this.CompanyGuidSddCache.Add(guidKey, guidKey);


                    DataTransferOptions options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleCompanyOnly(guidKey, refreshDataFromDataProvider);
                    TransferResult result = this.CompanyAndStructureMasterDataTransferManager.ExecuteMasterDataTransfer(null, options);
                    // The transfer counts only with a Successful code and exactly one transferred
                    // record; then the company and its children are reloaded from the store and
                    // marked. Any other outcome logs a warning and falls through to the normal
                    // lookup, which may still find a copy cached or stored earlier.
                    if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == 1))
                    {
                        this.AddCompanyToCacheAndSddCache(guidKey, true);
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                          OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid,
                                          Namespace.TraceCategory,
                                          "Company does not exist in SDD-Data! Guid: {0}", guidKey);
                    }
                }

                // After a successful transfer the company was just cached, so this lookup hits;
                // without a refresh it hits only for companies cached by earlier calls.
                if (this.CompanyGuidCache.ContainsKey(guidKey))
                {
                    company = this.CompanyGuidCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid,
                                      Namespace.TraceCategory,
                                      "Use Company from Cache Guid: {0}", guidKey);
                }
                else
                {
                    company = this.AddCompanyToCacheAndSddCache(guidKey, false);
                }
                return (company);
            }
        }



        public IBranch GetBranchByGuid(string guid)
        {
            // Branches are never transferred here: the cache is consulted first, and a miss reads
            // the store, throwing when the branch is absent or its Guid fails GuidEquals against
            // the input. Branches cached during a company load are served without touching the
            // store.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetBranchByGuid, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid))
                {
                    return EmptyBranch;
                }

                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: BranchGuid: {0}", guid)).TraceException();
                }

                IBranch branch;

                // 1. Im Cache suchen
                if (BranchGuidCache.ContainsKey(guidKey))
                {
                    branch = BranchGuidCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid,
                                      Namespace.TraceCategory,
                                      "Use Branch from Cache Guid: {0}", guidKey);
                }
                else
                {
                    IBranch branchTemp = BranchPersistenceService.GetBranchByGuid(guidKey);
                    if (branchTemp == null || !branchTemp.Guid.GuidEquals(guid))
                    {
                        throw new DmsAppComponentsBusinessException(string.Format("Branch does not exist in DMS! Guid: {0}", guid)).TraceException();
                    }
                    branch = branchTemp;

                    // Caching happens only after the match check, so the cache never holds a
                    // branch returned for a different Guid.
                    AddBranchToCache(branch);
                }

                return branch;
            }
        }


        public ISubjectGroup GetSubjectGroupByGuid(string guid)
        {
            // Same cache-then-store lookup as GetBranchByGuid, without any transfer; subject
            // groups cached during a company load are served directly.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetSubjectGroupByGuid, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid))
                {
                    return EmptySubjectGroup;
                }

                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: SubjectGroupGuid: {0}", guid)).TraceException();
                }

                ISubjectGroup subjectGroup;

                // 1. Im Cache suchen
                if (SubjectGroupGuidCache.ContainsKey(guidKey))
                {
                    subjectGroup = SubjectGroupGuidCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid,
                                      Namespace.TraceCategory,
                                      "Use SubjectGroup from Cache Guid: {0}", guidKey);
                }
                else
                {
                    ISubjectGroup subjectGroupTemp = SubjectGroupPersistenceService.GetSubjectGroupByGuid(guidKey);
                    if (subjectGroupTemp == null || !subjectGroupTemp.Guid.GuidEquals(guid))
                    {
                        throw new DmsAppComponentsBusinessException(string.Format("SubjectGroup does not exist in DMS! Guid: {0}", guid)).TraceException();
                    }

                    subjectGroup = subjectGroupTemp;

                    // Added only after the returned Guid passed GuidEquals against the requested
                    // text.
                    AddSubjectGroupToCache(subjectGroup);
                }

                return subjectGroup;
            }
        }


        public ICostCentre GetCostCentreByGuid(string guid)
        {
            // Same cache-then-store lookup as GetBranchByGuid, without any transfer; besides null
            // or empty text, one further exact string also returns the shared empty cost centre.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetCostCentreByGuid, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid) || (string.Compare("00000000-0000-0000-0000-000000000000", guid, StringComparison.Ordinal) == 0))
                {
                    return EmptyCostCentre;
                }

                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: CostCentreGuid: {0}", guid)).TraceException();
                }

                ICostCentre costCentre;

                // 1. Im Cache suchen
                if (CostCentreGuidCache.ContainsKey(guidKey))
                {
                    costCentre = CostCentreGuidCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetCompanyByGuid,
                                      Namespace.TraceCategory,
                                      "Use CostCentre from Cache Guid: {0}", guidKey);
                }
                else
                {
                    ICostCentre costCentreTemp = CostCentrePersistenceService.GetCostCentreByGuid(guidKey);
                    if (costCentreTemp == null || !costCentreTemp.Guid.GuidEquals(guid))
                    {
                        throw new DmsAppComponentsBusinessException(string.Format("CostCentre does not exist in DMS! Guid: {0}", guid)).TraceException();
                    }

                    costCentre = costCentreTemp;

                    // Added only after the returned Guid passed GuidEquals against the requested
                    // text.
                    AddCostCentreToCache(costCentre);
                }

                return costCentre;
            }
        }

        public void TransferClients(IWaitDialog waitingDialog, IList<Guid> clientGuidList, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            // Transfers in one call the listed clients that are not yet marked, and appends the
            // outcome to dataTransferResult.ClientResult. It does not read clients into the client
            // cache; GetClientByGuid does that later.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.TransferClients, null, Namespace.TraceCategory, this))
            {
                // A null or empty list returns at once, leaving the marker dictionary and the
                // result object unchanged.
                if (clientGuidList == null || clientGuidList.Count == 0)
                {
                    return;
                }

                // Filtern: nur das holen, was noch nicht im Cache ist.
                if (ClientGuidSddCache.Count > 0)
                {
                    foreach (Guid key in ClientGuidSddCache.Keys)
                    {
                        if (clientGuidList.Contains(key))
                        {
                            clientGuidList.Remove(key);
                        }
                    }
                }

                // nichts mehr zu tun
                if (clientGuidList.Count == 0)
                {
                    // If every Guid was already marked, no transfer runs and dataTransferResult is
                    // not touched.
                    return;
                }

                DataTransferOptions options;
                // One remaining Guid uses the same single-client options as GetClientByGuid; two
                // or more use the multi-client options.
                if (clientGuidList.Count == 1)
                {
                    options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleClientOnlyForCache(clientGuidList[0], refreshReferencedDataFromDataProvider);
                }
                else
                {
                    options = this.MasterDataTransferEnvironmentService.CreateOptionsForMultipleClientsOnlyForCache(clientGuidList, refreshReferencedDataFromDataProvider);

                }

                // The wait dialog reaches the transfer manager only in the bulk methods; the
                // single-record lookups pass null.
                TransferResult result = this.ClientMasterDataTransferManager.ExecuteMasterDataTransfer(waitingDialog, options);
                dataTransferResult.ClientResult.AddResult(result);
                // Success needs a Successful code and one transferred record per Guid sent;
                // CountSuccessful is compared with the filtered count, not with the original list
                // size.
                if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == clientGuidList.Count))
                {
                    // alles gut
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.TransferClients,
                                      Namespace.TraceCategory,
                                      "Not all clients exists in SDD-Data or no Success: ResultCode : {0} CountSuccessful: {1} FilterGuidsCount: {2}",
                                      result.ResultCode, result.CountSuccessful, clientGuidList.Count);

                    // Bkz-2141461-5
                    // 2141461 DMSDMS-20810 SDK-Bug:
                    // Kunden können beim Verschieben von Mandanten per KMU nicht importiert werden
                    if (result.ResultCode == ResultCode.NotSuccessful)
                    {
                        // wenn keine Erfolg, dann eben mehrere einfügen, um in die Situation zu bekommen, 
                        // dass der Schlüssel im Cache ist
                        foreach (Guid guid in clientGuidList)
                        {
                            // Only a NotSuccessful result marks every Guid that was sent, so later
                            // refresh requests and TransferClients calls skip those clients;
                            // partial or other outcomes mark nothing, and a fully successful
                            // transfer adds no markers in this method.
                            if (!ClientGuidSddCache.ContainsKey(guid))
                            {
                                ClientGuidSddCache.Add(guid, guid);
                            }
                        }
                    }
                }
            }
        }

        public IClient GetClientByGuid(string guid, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            // Same flow as GetCompanyByGuid for clients: placeholder for empty input, exception
            // for an unparsable Guid, at most one transfer per Guid, then cache or store. The
            // transfer result is appended to dataTransferResult.ClientResult only when a transfer
            // actually runs.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetClientByGuid, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid))
                {
                    return EmptyClient;
                }

                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: ClientGuid: {0}", guid)).TraceException();
                }

                IClient client;

                if (refreshDataFromDataProvider && !this.ClientGuidSddCache.ContainsKey(guidKey))
                {
                    // Marked before the transfer, so a client whose transfer failed is not
                    // retried; this is the same marker TransferClients and SddCacheContainsClient
                    // read.
                    this.ClientGuidSddCache.Add(guidKey, guidKey);

                    DataTransferOptions options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleClientOnlyForCache(guidKey, refreshDataFromDataProvider);
                    TransferResult result = this.ClientMasterDataTransferManager.ExecuteMasterDataTransfer(null, options);
                    dataTransferResult.ClientResult.AddResult(result);
                    // On success the client is read from the store into the cache right away;
                    // otherwise a warning is logged and the lookup below may still find a stored
                    // or cached copy, or throw.
                    if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == 1))
                    {
                        this.AddClientToCache(guidKey);
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                          OpCodes.MasterDataTransferCacheManagerModule.GetClientByGuid,
                                          Namespace.TraceCategory,
                                          "Client does not exist in SDD-Data! Guid: {0}", guidKey);
                    }
                }

                if (this.ClientGuidCache.ContainsKey(guidKey))
                {
                    client = this.ClientGuidCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetClientByGuid,
                                      Namespace.TraceCategory,
                                      "Use Client from Cache Guid: {0}", guidKey);
                }
                else
                {
                    // A miss always reads the store, and AddClientToCache throws when the client
                    // is absent there.
                    client = this.AddClientToCache(guidKey);
                }

                return (client);
            }
        }

        public void AddClientToSddCache(IClient client)
        {
            // Marks a client as transferred without running a transfer, so later refresh requests
            // and TransferClients skip it. A null client or a blank Guid is ignored, an unparsable
            // Guid throws, and a Guid already marked stays as it is.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddClientToSddCache, null, Namespace.TraceCategory, this))
            {
                if ((client == null) || string.IsNullOrWhiteSpace(client.Guid))
                {
                    return;
                }

                string guid = client.Guid;
                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: ClientGuid: {0}", guid)).TraceException();
                }

                if (!this.ClientGuidSddCache.ContainsKey(guidKey))
                {
                    this.ClientGuidSddCache.Add(guidKey, guidKey);
                }

            }
        }

        public bool SddCacheContainsClient(Guid clientGuid)
        {
            // Reads the marker dictionary, not the client cache, so it reports whether a transfer
            // was attempted or recorded rather than whether the client is currently cached; the
            // answer is also set as the scope's return value.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.SddCacheContainsClient, null, Namespace.TraceCategory, this))
            {
                if (clientGuid == Guid.Empty)
                {
                    return false;
                }
                bool result = ClientGuidSddCache.ContainsKey(clientGuid);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        public IOrder GetOrderByYearNumber(string yearNumber, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            // Order counterpart of GetClientByGuid, keyed by the year number text with no parsing:
            // empty input yields the shared empty order, a refresh transfers the order at most
            // once per year number, and a miss reads the store, throwing if it is absent.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetOrderByYearNumber, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(yearNumber))
                {
                    return EmptyOrder;
                }

                IOrder order;

                if (refreshDataFromDataProvider && !this.OrderSddCache.ContainsKey(yearNumber))
                {
                    // Marking first means a failed order transfer is not retried for this exact
                    // string; a year number that differs only in case or spelling counts as a
                    // separate key.
                    this.OrderSddCache.Add(yearNumber, yearNumber);

                    DataTransferOptions options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleOrderOnlyForCache(yearNumber, refreshDataFromDataProvider);
                    // The caller's dataTransferResult is handed to the order transfer manager and
                    // then also receives this transfer's result in OrderResult.
                    TransferResult result = this.OrderMasterDataTransferManager.ExecuteMasterDataTransfer(null, options, dataTransferResult);
                    dataTransferResult.OrderResult.AddResult(result);
                    if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == 1))
                    {
                        // On success the order is read from the store and cached under the
                        // requested text before the lookup below.
                        this.AddOrderToCache(yearNumber);
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                          OpCodes.MasterDataTransferCacheManagerModule.GetOrderByYearNumber,
                                          Namespace.TraceCategory,
                                          "Order does not exist in SDD-Data! YearNumber: {0}", yearNumber);
                    }
                }

                if (this.OrderCache.ContainsKey(yearNumber))
                {
                    order = OrderCache[yearNumber];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetOrderByYearNumber,
                                      Namespace.TraceCategory,
                                      "Use Order from Cache YearNumber: {0}", yearNumber);
                }
                else
                {
                    order = this.AddOrderToCache(yearNumber);
                }

                return (order);
            }
        }

        public void AddOrderToSddCache(IOrder order)
        {
            // Marks a year number as transferred without a transfer; null orders and blank year
            // numbers are ignored, and a year number already marked is not added twice.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddOrderToSddCache, null, Namespace.TraceCategory, this))
            {
                if ((order == null) || string.IsNullOrWhiteSpace(order.YearNumber))
                {
                    return;
                }

                string yearNumber = order.YearNumber;

                if (!this.OrderSddCache.ContainsKey(yearNumber))
                {
                    this.OrderSddCache.Add(yearNumber, yearNumber);
                }

            }
        }

        public bool SddCacheContainsOrder(string yearNumber)
        {
            // Blank or whitespace-only input reports false; otherwise the answer is an exact,
            // case-sensitive match in the marker dictionary, also set as the scope's return value.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.SddCacheContainsOrder, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrWhiteSpace(yearNumber))
                {
                    return false;
                }
                bool result = OrderSddCache.ContainsKey(yearNumber);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        public void TransferOrders(IWaitDialog waitingDialog, IList<string> orderYearNumberList, bool refreshReferencedDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            // Order version of TransferClients: drops marked year numbers from the caller's list,
            // transfers the rest with single or multiple options, hands dataTransferResult to the
            // order manager and appends the result to OrderResult.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.TransferOrders, null, Namespace.TraceCategory, this))
            {
                // A null or empty list returns without any transfer or change to the result
                // object.
                if (orderYearNumberList == null || orderYearNumberList.Count == 0)
                {
                    return;
                }

                // Filtern: nur das holen, was noch nicht im Cache ist.
                if (OrderSddCache.Count > 0)
                {
                    // Filtering uses the list's own Contains and Remove, so only exact string
                    // matches are filtered and only the first occurrence of each is removed from
                    // the caller's list.
                    foreach (string key in OrderSddCache.Keys)
                    {
                        if (orderYearNumberList.Contains(key))
                        {
                            orderYearNumberList.Remove(key);
                        }
                    }
                }

                // nichts mehr zu tun
                if (orderYearNumberList.Count == 0)
                {
                    return;
                }

                DataTransferOptions options;
                // One remaining year number uses the single-order options shared with
                // GetOrderByYearNumber; more than one uses the multiple-order options.
                if (orderYearNumberList.Count == 1)
                {
                    options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleOrderOnlyForCache(orderYearNumberList[0], refreshReferencedDataFromDataProvider);
                }
                else
                {
                    options = this.MasterDataTransferEnvironmentService.CreateOptionsForMultipleOrdersOnlyForCache(orderYearNumberList, refreshReferencedDataFromDataProvider);

                }

                TransferResult result = this.OrderMasterDataTransferManager.ExecuteMasterDataTransfer(waitingDialog, options, dataTransferResult);
                dataTransferResult.OrderResult.AddResult(result);
                // Success needs a Successful code and one transferred order per year number left
                // in the list after filtering.
                if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == orderYearNumberList.Count))
                {
                    // alles gut
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.TransferOrders,
                                      Namespace.TraceCategory,
                                      "Not all oders exists in KIS-Data or no Success: ResultCode : {0} CountSuccessful: {1} FilterYearNumbersCount: {2}",
                                      result.ResultCode, result.CountSuccessful, orderYearNumberList.Count);

                    // Bkz-2141461-7
                    // 2141461 DMSDMS-20810 SDK-Bug:
                    // Kunden können analog zu 2141461-5 auch beim Verschieben von Aufträgen per KMU nicht importiert werden
                    if (result.ResultCode == ResultCode.NotSuccessful)
                    {
                        // wenn keine Erfolg, dann eben mehrere einfügen, um in die Situation zu bekommen, 
                        // dass der Schlüssel im Cache ist
                        foreach (string yearNumber in orderYearNumberList)
                        {
                            // As with clients, only a NotSuccessful result marks every year number
                            // that was sent; partial results leave them unmarked, so a later
                            // refresh or TransferOrders call tries them again.
                            if (!OrderSddCache.ContainsKey(yearNumber))
                            {
                                OrderSddCache.Add(yearNumber, yearNumber);
                            }
                        }
                    }
                }
            }
        }

        private IOrder AddOrderToCache(string yearNumber)
        {
            // Reads the order by year number and throws when none is returned or the returned
            // YearNumber fails GuidEquals against the requested text; the order is then cached
            // under the requested string, overwriting a known key or running the cap check for a
            // new one.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.AddOrderToCache, null, Namespace.TraceCategory, this))
            {
                IOrder order = OrderPersistenceService.GetOrderByYearNumber(yearNumber);
                if (order == null || !(order.YearNumber.GuidEquals(yearNumber)))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Order does not exist in DMS! YearNumber: {0}", yearNumber)).TraceException();
                }

                if (OrderCache.ContainsKey(yearNumber))
                {
                    OrderCache[yearNumber] = order;
                }
                else
                {
                    OrderCacheDmsDbCheckMaxElementsCount();
                    OrderCache.Add(yearNumber, order);
                }

                return order;
            }
        }

        public IUnit GetUnitByNumber(string number, bool refreshFromDataProvider)
        {
            // Unit lookup with the number given as text: empty text returns the shared empty unit,
            // text int.TryParse rejects (for example 12a, or a value beyond the Int32 range)
            // throws, and the parsed number drives the one-time transfer, the cache and the store
            // lookup.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetUnitByNumber, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(number))
                {
                    return EmptyUnit;
                }

                int unitNumber;
                if (!int.TryParse(number, out unitNumber))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: UnitNumber: {0}", number)).TraceException();
                }

                IUnit unit;

                if (refreshFromDataProvider && !this.UnitNumberSddCache.ContainsKey(unitNumber))
                {
                    // Marking by the parsed number means 42 and 042 share one transfer, and a
                    // failed transfer is not retried until the unit markers are cleared.
                    this.UnitNumberSddCache.Add(unitNumber, unitNumber);

                    DataTransferOptions options = this.MasterDataTransferEnvironmentService.CreateOptionsForSingleUnitOnly(unitNumber, refreshFromDataProvider);
                    TransferResult result = this.UnitMasterDataTransferManager.ExecuteMasterDataTransfer(null, options);
                    // Unlike the client and order paths, the unit transfer result goes to no
                    // result object; a failure only logs a warning.
                    if ((result.ResultCode == ResultCode.Successful) && (result.CountSuccessful == 1))
                    {
                        this.AddUnitToCache(unitNumber);
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.VerboseReason,
                                          OpCodes.MasterDataTransferCacheManagerModule.GetUnitByNumber,
                                          Namespace.TraceCategory,
                                          "Unit does not exist in SDD-Data! UnitNumber: {0}", unitNumber);
                    }
                }

                if (this.UnitNumberCache.ContainsKey(unitNumber))
                {
                    unit = UnitNumberCache[unitNumber];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetUnitByNumber,
                                      Namespace.TraceCategory,
                                      "Use Unit from Cache UnitNumber: {0}", unitNumber);
                }
                else
                {
                    // A miss reads the store and throws when no unit with exactly that number
                    // exists.
                    unit = this.AddUnitToCache(unitNumber);
                }

                return (unit);
            }
        }

        public void InitAllClerksFromDataProvider(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner)
        {
            // Replaces the clerk dictionary with the clerks the provider returns for the given
            // format type; the provider call is made before the clear, and the returned sequence
            // is then enumerated into the emptied dictionary.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.InitAllClerksFromDataProvider, null, Namespace.TraceCategory, this))
            {
                // Passing CancellationToken.None means this provider call cannot be cancelled from
                // here.
                IEnumerable<IClerk> clerkList = LawyerDataProvider.GetAllClerks(formatTypeResponsibleEmployeeOrPartner, CancellationToken.None);

                ClearClerkCache();
                foreach (IClerk clerk in clerkList)
                {
                    Guid guidKey;
                    // A clerk with an unparsable Guid throws partway through the loop, leaving the
                    // dictionary holding only the clerks added before it.
                    if (!Guid.TryParse(clerk.Guid, out guidKey))
                    {
                        throw new DmsAppComponentsBusinessException(string.Format("Invalid ClerkGuid: {0}", clerk.Guid)).TraceException();
                    }

                    // For duplicate Guids the first clerk in the sequence is kept and later ones
                    // are skipped.
                    if (!this.ClerkSddCache.ContainsKey(guidKey))
                    {
                        this.ClerkSddCache.Add(guidKey, clerk);
                    }
                }
            }
        }

        public IClerk GetClerkByGuidFromDataProvider(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string guid)
        {
            // Serves a clerk from the clerk dictionary and asks the provider for that single Guid
            // only on a miss. The format type is used only in provider calls, so a clerk cached
            // under one format type is returned for any other.
            using (DmsRecorder.RecordScope(Reasons.VerboseReason, OpCodes.MasterDataTransferCacheManagerModule.GetClerkByGuidFromDataProvider, null, Namespace.TraceCategory, this))
            {
                if (string.IsNullOrEmpty(guid))
                {
                    return EmptyClerk;
                }

                Guid guidKey;
                if (!Guid.TryParse(guid, out guidKey))
                {
                    throw new DmsAppComponentsBusinessException(string.Format("Invalid Value: ClerkGuid: {0}", guid)).TraceException();
                }

                IClerk clerk;

                if (!this.ClerkSddCache.ContainsKey(guidKey))
                {
                    clerk = LawyerDataProvider.GetClerkByGuid(formatTypeResponsibleEmployeeOrPartner, guidKey);
                    // Only a returned clerk whose Guid passes GuidEquals against the input is
                    // cached; otherwise the clerk is returned as the provider gave it, possibly
                    // null, and the next call for the same Guid asks the provider again.
                    if(clerk!=null && clerk.Guid.GuidEquals(guid))
                    {
                        this.ClerkSddCache.Add(guidKey, clerk);
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.VerboseReason,
                            OpCodes.MasterDataTransferCacheManagerModule.GetClerkByGuidFromDataProvider,
                            Namespace.TraceCategory,
                            "Clerk does not exist in SDD-Data! ClerkGuid: {0}", guidKey);

                    }
                }
                else
                {
                    // A hit never consults the provider, so clerk data stays as cached until
                    // InitAllClerksFromDataProvider or ClearCache replaces it.
                    clerk = this.ClerkSddCache[guidKey];
                    DmsRecorder.RecordInformation(Reasons.VerboseReason,
                                      OpCodes.MasterDataTransferCacheManagerModule.GetClerkByGuidFromDataProvider,
                                      Namespace.TraceCategory,
                                      "Use Clerk from Cache ClerkGuid: {0}", guidKey);
                }

                return (clerk);
            }
        }
        #endregion
    }
}
