/*
 * Runs the filing-plan check and supplies the host's data, proposal and grid delegates. Execute
 * first asks the system manager whether the filing plan is usable. Only if it is does it query the
 * issue documents and pass them to ARPPrinciples, which finds the issues and then creates the
 * issue groups. All collaborators are created lazily and cached. The data provider, the proposed
 * data provider and the principles share one ARPSharedLayerAccess. A DQPlugInException from the
 * query or the principles is only recorded, so Execute can return a status with no findings. Other
 * failures are added to the status, flagged with HasErrors and thrown.
 */
#nullable enable

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Business;
    using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data;
    using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Helper;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.Framework.WorkItemModel;

    public class ValidationStrategy
    {
        /// <summary>
        /// The single status object. Execute, GetStatus and InitPlugInStatus all use this instance,
        /// so archive setups and exceptions added to it stay across calls.
        /// </summary>
        private DQToolPlugInStatus? _plugInstatus;

        private ARPSharedLayerAccess? _sharedLayerAccess;

        private ARPDataAccess? _dataAccess;

        private IDQToolSystemManager? _systemManager;

        private ARPDataProvider? _dataProvider;

        private ARPProposedDataProvider? _proposedDataProvider;

        private IList<DQToolCustomField>? _customFields;

        private WorkItem WorkItem { get; }

        /// <summary>
        /// Created on first use from the resource id and the fixed number 100000.
        /// </summary>
        private DQToolPlugInStatus PlugInStatus => this._plugInstatus ?? (this._plugInstatus = new DQToolPlugInStatus(Resources.PlugInId, 100000));

        /// <summary>
        /// One shared instance, reused by the data provider, the proposed data provider and the
        /// principles.
        /// </summary>
        private ARPSharedLayerAccess SharedLayerAccess => this._sharedLayerAccess ?? (this._sharedLayerAccess = new ARPSharedLayerAccess(this.WorkItem));

        private ARPDataAccess DataAccess => this._dataAccess ?? (this._dataAccess = new ARPDataAccess(this.WorkItem));

        private ARPDataProvider DataProvider => this._dataProvider ?? (this._dataProvider = new ARPDataProvider(this.SharedLayerAccess));

        /// <summary>
        /// Returns null whenever the strategy was built without a work item. The WorkItem is fixed
        /// in the constructor, so in that case this stays null on every call.
        /// </summary>
        private ARPProposedDataProvider? ARPProposedDataProvider
        {
            get
            {
                if (this._proposedDataProvider != null || this.WorkItem == null)
                {
                    return this._proposedDataProvider;
                }

                this._proposedDataProvider = new ARPProposedDataProvider(this.SharedLayerAccess);
                return this._proposedDataProvider;
            }
        }

        /// <summary>
        /// Resolved from WorkItem.Services on first use, so it needs a non-null WorkItem.
        /// </summary>
        private IDQToolSystemManager SystemManager => this._systemManager ?? (this._systemManager = this.WorkItem.Services.Get<IDQToolSystemManager>());

        internal Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider => this.DataProvider.ProvideDmsData;

        internal Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested => this.DataProvider.OnBrowsingRequested;

        internal Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge => this.DataProvider.IsDmsProviderDataToLarge;

        /// <summary>
        /// Built once by CreateCustomGridFields, and the same list is returned on later reads.
        /// </summary>
        internal IList<DQToolCustomField> CustomGridFields => this._customFields ?? (this._customFields = this.CreateCustomGridFields());

        /// <summary>
        /// Gives the host a null delegate when no proposed data provider exists.
        /// </summary>
        internal Action<DQToolDocumentResult, IDictionary<string, string>>? ProposedDataProvider
        {
            get
            {
                if (this.ARPProposedDataProvider != null)
                {
                    return this.ARPProposedDataProvider.ProvideProposedData;
                }

                return null;
            }
        }

        public ValidationStrategy(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        public void Initialize()
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.Initialize, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                this.InitPlugInStatus();
            }
        }

        public DQToolPlugInStatus Execute()
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                try
                {
                    // If the plan check returns false, no query runs and the status is returned
                    // unchanged.
                    if (this.IsArpCorrect())
                    {
                        this.FindPrinciples(this.FindIssueDocumentsBySql());
                    }

                    return this.PlugInStatus;
                }
                catch (DQPlugInException e)
                {
                    // The exception is recorded on the status and rethrown as it is, so it is not
                    // wrapped a second time.
                    this.PlugInStatus.PlugInExceptions.Add(e);
                    this.PlugInStatus.HasErrors = true;
                    throw;
                }
                catch (Exception ex)
                {
                    this.PlugInStatus.PlugInExceptions.Add(ex);
                    this.PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.Execute, ex);
                    // Any other exception is logged and wrapped in a DQPlugInException whose
                    // message is Resources.Exc00006, with the original kept as the inner
                    // exception.
                    throw new DQPlugInException(Resources.Exc00006, ex);
                }
            }
        }

        public DQToolPlugInStatus GetStatus()
        {
            using (var span = DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.GetStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                span.SetScopeReturnValue(this.PlugInStatus);
                return this.PlugInStatus;
            }
        }

        private void InitPlugInStatus()
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.InitPlugInStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                // The archive setup is added only if the table exists. Because the status is
                // cached, each call adds one more entry.
                if (this.SystemManager.ExistsTable("I_KAMMER"))
                {
                    this.PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup("I_KAMMER"));
                }
            }
        }

        private IList<DQToolCustomField> CreateCustomGridFields()
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.CreateCustomGridFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                // Each entry pairs a display caption with a column name. DOKU_NR is typed int, and
                // ERSTELL_DATUM and USER_MODIFYDATE are typed DateTime. Only ERSTELL_DATUM is tied
                // to DQToolArchiveType.LongTerm.
                return new List<DQToolCustomField>()
                {
                    DQToolCustomField.CreateNewDQToolCustomField("Dokument-Nr.", "DOKU_NR", typeof(int)),
                    DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BETREFF"),
                    DQToolCustomField.CreateNewDQToolCustomField("Bereich", "ARP_BEREICH_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Ordner", "ARP_ORDNER_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Register", "ARP_REGISTER_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Kennnummer", "PERSON_Kennummer"),
                    DQToolCustomField.CreateNewDQToolCustomField("Kurzname", "PERSON_Kurzname"),
                    DQToolCustomField.CreateNewDQToolCustomField("Erlediger", "ERLEDIGUNG_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Status", "DOKU_STATUS"),
                    DQToolCustomField.CreateNewDQToolCustomField("Ersteller", "ERSTELLER_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Erstelldatum", "ERSTELL_DATUM", DQToolArchiveType.LongTerm, typeof(DateTime)),
                    DQToolCustomField.CreateNewDQToolCustomField("Aktenzeichen", "AKTENZEICHEN"),
                    DQToolCustomField.CreateNewDQToolCustomField("LG-ID", "LEHRGANG_ID"),
                    DQToolCustomField.CreateNewDQToolCustomField("LG-Kurzname", "LEHRGANG_KURZNAME"),
                    DQToolCustomField.CreateNewDQToolCustomField("Ereignis", "EREIGNIS_KÜRZEL"),
                    DQToolCustomField.CreateNewDQToolCustomField("Änderungsdatum", "USER_MODIFYDATE", typeof(DateTime)),
                    DQToolCustomField.CreateNewDQToolCustomField("Mandant", "MANDANT_BEZ")
                };
            }
        }

        private IList<ArpQueryResult> FindIssueDocumentsBySql()
        {
            using (var span = DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.FindIssueDocumentsBySql, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                List<ArpQueryResult> list = new List<ArpQueryResult>();
                try
                {
                    // If the query returns something other than a List of ArpQueryResult, such as
                    // an array or null, the cast fails and the empty list is appended to itself.
                    // That adds nothing, and the result is treated as no documents.
                    list.AddRange(this.DataAccess.ExecuteArpValidationQuery(this.PlugInStatus) as List<ArpQueryResult> ?? list);
                }
                catch (DQPlugInException e)
                {
                    // A query failure is logged and stored in the status but not thrown, so
                    // FindPrinciples still runs, with an empty list.
                    DmsRecorder.RecordError(Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.FindIssueDocumentsBySql, e.Message);
                    this.PlugInStatus.PlugInExceptions.Add(e);
                    this.PlugInStatus.HasErrors = true;
                }

                span.SetScopeReturnValue(list);
                return list;
            }
        }

        private void FindPrinciples(IList<ArpQueryResult> queryResult)
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.FindPrinciples, "", "Torderel.PeldeRel.DQTool.PlugIn", this, new object[1] { queryResult }))
            {
                try
                {
#pragma warning disable CA1806

                    // The proposed data provider passed here may be null when there is no work
                    // item.
                    var principles = new ARPPrinciples(this.SharedLayerAccess, queryResult, this.ARPProposedDataProvider, this.WorkItem);

#pragma warning restore CA1806

                    principles.FindIssue();
                    principles.CreateIssueGroups();
                }
                catch (DQPlugInException e)
                {
                    // Failures while finding or grouping issues are logged only, and Execute still
                    // returns the status.
                    DmsRecorder.RecordError(Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.FindPrinciples, e.Message);
                }
            }
        }

        private bool IsArpCorrect()
        {
            using (DmsRecorder.RecordScope((Reasons)3, Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.IsARPCorrect, "", "Torderel.PeldeRel.DQTool.PlugIn", this, Array.Empty<object>()))
            {
                try
                {
                    // The ref values the system manager fills in are not used. Only the boolean
                    // result matters.
                    int cabinetObjId = 0;
                    string description = string.Empty;
                    return this.SystemManager.IsAblagerahmenplanOk(ref cabinetObjId, ref description);
                }
                catch (DQPlugInException e)
                {
                    DmsRecorder.RecordError(Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes.ValidationStrategyModule.IsARPCorrect, e.Message);
                    // Rethrown so that Execute's first catch block records it on the status.
                    throw;
                }
            }
        }

        /// <summary>
        /// Passes straight to the data provider, with no recorder scope of its own.
        /// </summary>
        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return this.DataProvider.GetPreallocationData(properties, changedProperty, filledControls);
        }
    }
}
