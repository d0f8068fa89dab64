/*
 * Runs the client consistency checks and owns the objects they share. One DQToolPlugInStatus, one
 * MandantDataProvider and one MandantIssueManager are built lazily and cached. The issue manager
 * receives that same data provider and status, so errors and archive setup recorded anywhere show
 * up in the status returned by Execute and GetStatus. Initialize registers the archive setup;
 * Execute then runs three join scenarios against one shared issue map, creates the issue groups
 * and hands the collected issues on as proposed data. The remaining members forward host callbacks
 * to the data provider or the issue manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Business;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant
{
    public class ValidationStrategy
    {
        #region Fields

        /// <summary>
        /// Created once by PlugInStatus and then returned to the host from both Execute and
        /// GetStatus, so both return the same instance.
        /// </summary>
        private DQToolPlugInStatus _plugInstatus;
        private MandantIssueManager _mandantIssueManager;

        private MandantDataProvider _mandantDataProvider;
        private IDQToolMandantSharedLayerAccess _mandantSharedLayerAccess;
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        private IList<DQToolCustomField> _customFields;
        private IDQToolSystemManager _systemManager;

        #endregion

        #region Properties

        /// <summary>
        /// Fetched from the WorkItem's service collection on first use and cached. The data
        /// provider and the issue manager both receive this same instance.
        /// </summary>
        private IDQToolMandantSharedLayerAccess MandantSharedLayerAccessService
        {
            get { return _mandantSharedLayerAccess ?? (_mandantSharedLayerAccess = this.WorkItem.Services.Get<IDQToolMandantSharedLayerAccess>()); }
        }


        #endregion

        #region Private Properties

        private DQToolPlugInStatus PlugInStatus
        {
            get
            {
                // The id comes from the PlugInId resource string, not from the entry point's
                // PlugInId property.
                return this._plugInstatus ??
                       (this._plugInstatus = new DQToolPlugInStatus(Properties.Resources.PlugInId,
                           50000));
            }
        }

        /// <summary>
        /// Building the issue manager also builds the data provider and the status if they do not
        /// exist yet, so the first call ties all three together.
        /// </summary>
        private MandantIssueManager MandantIssueManager
        {
            get
            {
                return this._mandantIssueManager ??
                       (this._mandantIssueManager = new MandantIssueManager(
                           this.WorkItem, this.DataProvider
                           , this.MandantSharedLayerAccessService,
                           this.PlugInStatus));
            }
        }

        private MandantDataProvider DataProvider
        {
            get { return this._mandantDataProvider ?? (this._mandantDataProvider = new MandantDataProvider(MandantSharedLayerAccessService,this.WorkItem)); }
        }

        private IDQToolIssueDocumentHolderService IssueDocumentHolderService
        {
            get
            {
                return this._issueDocumentHolderService ??
                       (this._issueDocumentHolderService =
                           this.WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
            }
        }

        #endregion

        public ValidationStrategy(WorkItem workitem)
        {
            this.WorkItem = workitem;
        }

        public void Initialize()
        {
            this.InitPlugInStatus();
        }

        public DQToolPlugInStatus Execute()
        {
            using (DmsRecorder.RecordScope(Reasons.Entering, OpCodes.ValidationStrategyModule.Execute))
            {
                try
                {
                    // This one map is passed by reference to each scenario in turn, so the id,
                    // number and name joins all work on a single collection before it reaches
                    // SetProposedData.
                    IDictionary<DQToolDocumentResult, IDictionary<string, string>> newIssues =
                        new Dictionary<DQToolDocumentResult, IDictionary<string, string>>();
                    this.MandantIssueManager.ExecuteSzenarioJoinMandantId(ref newIssues);
                    this.MandantIssueManager.ExecuteSzenarioJoinMandantNr(ref newIssues);
                    this.MandantIssueManager.ExecuteSzenarioJoinMandantBez(ref newIssues);
                    // Runs after all three scenarios and before SetProposedData. The group id is
                    // the PlugInId resource parsed as an integer, so a non-numeric value throws
                    // and is handled by the generic catch below.
                    this.IssueDocumentHolderService.CreateIssueGroups(int.Parse(Properties.Resources.PlugInId));
                    this.MandantIssueManager.SetProposedData(newIssues);
                }
                catch (DQPlugInException ex)
                {
                    // The failure is recorded on the shared status before rethrowing, so a later
                    // GetStatus still reports HasErrors and includes the exception.
                    this.PlugInStatus.PlugInExceptions.Add(ex);
                    this.PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, ex.Message);
                    throw;
                }
                catch (Exception pluginEx)
                {
                    // Any other exception is logged the same way and then rethrown as a
                    // DQPlugInException built from its message, so callers only ever see
                    // DQPlugInException from this method.
                    this.PlugInStatus.PlugInExceptions.Add(pluginEx);
                    this.PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, pluginEx.Message);
                    throw new DQPlugInException(pluginEx.Message);
                }

                return this.PlugInStatus;
            }
        }

        public DQToolPlugInStatus GetStatus()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Entering, OpCodes.ValidationStrategyModule.GetStatus))
            {
                // Returns the cached status object without running any check.
                scope.SetScopeReturnValue(this.PlugInStatus);
                return this.PlugInStatus;
            }
        }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider()
        {
            // Each call returns a new delegate bound to the same cached data provider.
            return this.DataProvider.ProvideProposedData;
        }


        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return this.DataProvider.GetPreallocationData(properties, changedProperty, filledControls);
        }

        public bool IsPreallocationValid(string propertyName, string value)
        {
            return this.MandantIssueManager.IsPreallocationValid(propertyName, value
                );
        }
        #region Create Methods
        private IList<DQToolCustomField> CreateCustomGridFields()
        {
            using (DmsRecorder.RecordScope(Reasons.Entering, OpCodes.ValidationStrategyModule.CreateCustomGridFields))
            {
	            // Each field takes the display name first and then the column name. DOKU_NR is
	            // typed as int and the two date columns as DateTime; the others use the overloads
	            // without a type.
	            return new List<DQToolCustomField>()
	                   	{
                           DQToolCustomField.CreateNewDQToolCustomField( "Dokumentnummer", "DOKU_NR",DQToolArchiveType.AddOn, typeof(int)),
			                DQToolCustomField.CreateNewDQToolCustomField("MandantId", "MANDANT_ID", false),
			                DQToolCustomField.CreateNewDQToolCustomField("Mandantennummer", "MANDANT_NR"),
			                DQToolCustomField.CreateNewDQToolCustomField("Mandantenbezeichnung", "MANDANT_BEZ"),
			                DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BETREFF", DQToolArchiveType.AddOn),
			                DQToolCustomField.CreateNewDQToolCustomField("Bereich", "ARP_BEREICH_BEZ", DQToolArchiveType.AddOn),
			                DQToolCustomField.CreateNewDQToolCustomField("Ordner", "ARP_ORDNER_BEZ", DQToolArchiveType.AddOn),
			                DQToolCustomField.CreateNewDQToolCustomField("Register", "ARP_REGISTER_BEZ", DQToolArchiveType.AddOn),
                            DQToolCustomField.CreateNewDQToolCustomField( "Erlediger", "ERLEDIGUNG_BEZ",DQToolArchiveType.AddOn),
			                DQToolCustomField.CreateNewDQToolCustomField("Status", "DOKU_STATUS", DQToolArchiveType.AddOn),
			                DQToolCustomField.CreateNewDQToolCustomField( "Erstelldatum", "ERSTELL_DATUM",DQToolArchiveType.AddOn, typeof(DateTime)),
			                DQToolCustomField.CreateNewDQToolCustomField( "Änderungsdatum", "USER_MODIFYDATE", typeof(DateTime)),
			                
                        };
            }
        }
        #endregion

        #region UpdateInternalData

        private void InitPlugInStatus()
        {
            using (DmsRecorder.RecordScope(Reasons.Entering, OpCodes.ValidationStrategyModule.InitPlugInStatus))
            {
                // Adds the I_KAMMER archive setup only when that table exists. Each Initialize
                // call adds another entry, because the status object is cached.
                if (this.SystemManager.ExistsTable("I_KAMMER"))
                {
                    this.PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup("I_KAMMER"));
                }
            }
        }

        internal Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            get
            {
                return this.DataProvider.ProvideDmsData;
            }
        }

        internal Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get
            {
                return this.DataProvider.OnBrowsingRequested;
            }
        }

        internal Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get
            {
                return this.DataProvider.IsDmsProviderDataToLarge;
            }
        }

        public IList<DQToolCustomField> CustomGridFields
        {
            // Built once and cached, so the host gets the same list instance on every read.
            get { return this._customFields ?? (this._customFields = this.CreateCustomGridFields()); }
        }

        /// <summary>
        /// Set only in the constructor; every lazily fetched service above depends on it.
        /// </summary>
        private WorkItem WorkItem { get; }

        private IDQToolSystemManager SystemManager
        {
            get { return this._systemManager ?? (this._systemManager = this.WorkItem.Services.Get<IDQToolSystemManager>()); }
        }
        #endregion
    }
}
