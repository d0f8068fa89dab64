/*
 * Holds the plug-in's logic and state behind the entry point: it keeps the work item set by
 * Initialize and builds everything else from that work item on first use. Host services are
 * fetched from the work item's service collection. The data provider and the manager are created
 * with the work item, and the manager also receives the cached status object, so the manager and
 * GetPlugInStatus share one status instance. Initialize must come first because every lazy getter
 * reads WorkItem. Execute, GetPlugInStatus and IsDmsProviderDataToLarge each run inside a recorder
 * scope tagged with a ValidationStrategyModule code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Business;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData
{
    /// <summary>
    /// The validation strategy of the plugin for the data of deleted mandants.
    /// </summary>
    public class ValidationStrategy
    {
        /// <summary>
        /// Cached status, built once by Status and shared with the manager and with the host.
        /// </summary>
        private DQToolPlugInStatus _plugInStatus;

        private DeletedMandantDataProvider _dataProvider;

        private DeletedMandantManager _manager;

        /// <summary>
        /// Cached column list, built on the first read of CustomGridFields and reused afterwards.
        /// </summary>
        private IList<DQToolCustomField> _customFields;

        private IDQToolSystemManager _systemManager;

        private IDQToolConfigurationManager _configurationManager;

        private IDQToolMandantSharedLayerAccess _mandantSharedLayerAccess;

        /// <summary>
        /// Gets the custom grid fields.
        /// </summary>
        public IList<DQToolCustomField> CustomGridFields
        {
            get { return _customFields ?? (_customFields = CreateCustomGridFields()); }
        }

        private IDQToolSystemManager SystemManager
        {
            // Resolved on first use and cached. If Initialize has not run, WorkItem is null and
            // this read throws a NullReferenceException.
            get { return _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>()); }
        }

        private IDQToolConfigurationManager ConfigurationManager
        {
            get { return _configurationManager ?? (_configurationManager = WorkItem.Services.Get<IDQToolConfigurationManager>()); }
        }

        private IDQToolMandantSharedLayerAccess MandantSharedLayerAccessService
        {
            get { return _mandantSharedLayerAccess ?? (_mandantSharedLayerAccess = WorkItem.Services.Get<IDQToolMandantSharedLayerAccess>()); }
        }

        /// <summary>
        /// Set only by Initialize; every lazy getter below depends on it.
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets the DMS data provider.
        /// </summary>
        internal Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            // Reading this creates the data provider if needed. Before Initialize, the provider
            // would be built with a null work item and kept for later calls.
            get { return DataProvider.ProvideDmsData; }
        }

        private DeletedMandantDataProvider DataProvider
        {
            get { return _dataProvider ?? (_dataProvider = new DeletedMandantDataProvider(WorkItem)); }
        }

        private DQToolPlugInStatus Status
        {
            // Built on first use with the id read from resources and the fixed value 250000.
            // InitPlugInStatus adds archive setups to this same instance.
            get { return _plugInStatus ?? (_plugInStatus = new DQToolPlugInStatus(Resources.PlugInId, 250000)); }
        }

        private DeletedMandantManager Manager
        {
            // The manager receives the shared status, so it works on the same object that
            // GetPlugInStatus returns.
            get { return _manager ?? (_manager = new DeletedMandantManager(WorkItem, Status)); }
        }

        /// <summary>
        /// Gets the handler for browsing requests.
        /// </summary>
        internal Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get { return DataProvider.OnBrowsingRequested; }
        }

        /// <summary>
        /// Initializes the strategy with the specified work item.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public void Initialize(WorkItem workItem)
        {
            WorkItem = workItem;
            // Runs immediately, so the archive tables are checked and registered during
            // initialization rather than on Execute.
            InitPlugInStatus();
        }

        /// <summary>
        /// Executes the plugin.
        /// </summary>
        /// <returns>The status of the plugin</returns>
        public DQToolPlugInStatus Execute()
        {
            // Wraps the manager's run in a recorder scope, which is disposed when the status is
            // returned or an exception leaves the block.
            using (DmsRecorder.RecordScope(Reasons.Infrastructure, ValidationStrategyModule.Execute, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                return Manager.Execute();
            }
        }

        /// <summary>
        /// Gets the plugin status.
        /// </summary>
        /// <returns>The status of the plugin</returns>
        public DQToolPlugInStatus GetPlugInStatus()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Infrastructure, ValidationStrategyModule.GetStatus, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Records the status as the scope's return value before returning it.
                scope.SetScopeReturnValue(Status);
                return Status;
            }
        }

        /// <summary>
        /// Determines whether the data provided for the property exceeds the configured maximum.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="changedProperty">The changed property.</param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns>true if there are more entries than allowed</returns>
        public bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Infrastructure, ValidationStrategyModule.IsDmsProviderDataToLarge, property + " - " + changedProperty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                bool isToLarge = false;

                // Both argument checks throw DQPlugInException inside the using block, so the
                // recorded scope still ends on a bad call.
                if (string.IsNullOrWhiteSpace(property))
                {
                    throw new DQPlugInException("property is <null> or empty");
                }

                if (filledControls == null)
                {
                    throw new DQPlugInException("filledControls is <null>");
                }

                int count = 0;

                // Each lookup property maps to its own count query. A property not listed here
                // leaves count at 0, so the result is false unless the configured maximum is
                // negative.
                switch (property)
                {
                    case "MANDANT_ID":
                        count = MandantSharedLayerAccessService.GetAllClientsCount();
                        break;
                    case "AUFTRAG_AJ_NR":
                        // The order list is narrowed by what is already filled in: a chosen case
                        // file takes precedence over a chosen client, and if neither is filled in,
                        // count stays 0.
                        if (filledControls.ContainsKey("RA_AKTEN_NR"))
                        {
                            count = MandantSharedLayerAccessService.GetAllOrderByCaseFileCount(filledControls["RA_AKTEN_NR"]);
                        }
                        else if (filledControls.ContainsKey("MANDANT_ID"))
                        {
                            count = MandantSharedLayerAccessService.GetAllOrderByClientIdCount(filledControls["MANDANT_ID"]);
                        }

                        break;
                    case "RA_AKTEN_NR":
                        count = MandantSharedLayerAccessService.GetAllCaseFilesCount();
                        break;
                }

                // The comparison is strictly greater than. With DQ.ProviderMaxCount at 500, 500
                // entries are allowed and 501 are reported as too large.
                if (ConfigurationManager.GetConfigurationValue("DQ.ProviderMaxCount") < count)
                {
                    isToLarge = true;
                }

                scope.SetScopeReturnValue(isToLarge);
                return isToLarge;
            }
        }

        /// <summary>
        /// Provides the proposed data.
        /// </summary>
        /// <param name="result">The document result.</param>
        /// <param name="chosenValues">The chosen values.</param>
        public void ProposedDataProvider(DQToolDocumentResult result, IDictionary<string, string> chosenValues)
        {
            DataProvider.ProvideProposedData(result, chosenValues);
        }

        private void InitPlugInStatus()
        {
            // Each table is registered only if the system manager reports that it exists, in the
            // fixed order I_ARCHIV, I_KAMMER, I_BELEG. Calling Initialize a second time adds the
            // entries again, because the status instance is kept.
            if (SystemManager.ExistsTable("I_ARCHIV"))
            {
                Status.ArchiveSetup.Add(new DQToolArchivSetup("I_ARCHIV"));
            }

            if (SystemManager.ExistsTable("I_KAMMER"))
            {
                Status.ArchiveSetup.Add(new DQToolArchivSetup("I_KAMMER"));
            }

            if (SystemManager.ExistsTable("I_BELEG"))
            {
                Status.ArchiveSetup.Add(new DQToolArchivSetup("I_BELEG"));
            }
        }

        private IList<DQToolCustomField> CreateCustomGridFields()
        {
            // Several captions appear twice, such as Dokumentnummer for DOKU_NR and BELEG_NR, with
            // each entry tied to a different archive type (Archiv or Beleg). Entries without an
            // archive type, such as MANDANT_NR, USER_MODIFYDATE and MANDANT_ID (created with
            // false), use the factory's other overloads.
            return new List<DQToolCustomField>
                {
                    DQToolCustomField.CreateNewDQToolCustomField("Archiv", "TYPE", DQToolArchiveType.All),
                    DQToolCustomField.CreateNewDQToolCustomField("Dokumentnummer", "DOKU_NR", DQToolArchiveType.Archiv, typeof(int)),
                    DQToolCustomField.CreateNewDQToolCustomField("Dokumentnummer", "BELEG_NR", DQToolArchiveType.Beleg, typeof(int)),
                    DQToolCustomField.CreateNewDQToolCustomField("MandantId", "MANDANT_ID", false),
                    DQToolCustomField.CreateNewDQToolCustomField("Mandantennummer", "MANDANT_NR"),
                    DQToolCustomField.CreateNewDQToolCustomField("Mandantenbezeichnung", "MANDANT_BEZ"),
                    DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BETREFF", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BUCHUNGSTEXT", DQToolArchiveType.Beleg),
                    DQToolCustomField.CreateNewDQToolCustomField("VJ", "VJ", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("VJ", "JAHR", DQToolArchiveType.Beleg),
                    DQToolCustomField.CreateNewDQToolCustomField("Bereich", "ARP_BEREICH_BEZ", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("VM", "VM", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("VM", "MONAT", DQToolArchiveType.Beleg),
                    DQToolCustomField.CreateNewDQToolCustomField("Ordner", "ARP_ORDNER_BEZ", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("Register", "ARP_REGISTER_BEZ", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("Erlediger", "ERLEDIGUNG_BEZ", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("Status", "DOKU_STATUS", DQToolArchiveType.Archiv),
                    DQToolCustomField.CreateNewDQToolCustomField("Status", "BELEG_STATUS", DQToolArchiveType.Beleg),
                    DQToolCustomField.CreateNewDQToolCustomField("Erstelldatum", "ERSTELL_DATUM", DQToolArchiveType.Archiv, typeof(DateTime)),
                    DQToolCustomField.CreateNewDQToolCustomField("Änderungsdatum", "USER_MODIFYDATE", typeof(DateTime))
                };
        }
    }
}
