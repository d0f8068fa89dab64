/*
 * Runs the person checks and serves the grid, lookup and pre-fill callbacks the host needs. Its
 * collaborators are built lazily from the WorkItem's services and then cached. PersonIssueManager
 * receives the same data provider, shared-layer access and status object used here, so findings
 * and errors land in one DQToolPlugInStatus. Execute lets the issue manager fill one shared
 * dictionary of problem documents and their values from three scenarios, has the holder service
 * group the issues, and then passes the dictionary back to set proposed values. Initialize must
 * run first so the status carries the archive setup.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using OpCodes = Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person
{
    public class ValidationStrategy
    {
        private DQToolPlugInStatus _plugInstatus;
        private PersonIssueManager _personIssueManager;
        private PersonDataProvider _personDataProvider;
        private IDQToolPersonSharedLayerAccess _personSharedLayerAccess;

        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        private IList<DQToolCustomField> _customFields;
        private IDQToolSystemManager _systemManager;

        #region private interface

        private IDQToolPersonSharedLayerAccess PersonSharedLayerAccessService => _personSharedLayerAccess ?? (_personSharedLayerAccess = WorkItem.Services.Get<IDQToolPersonSharedLayerAccess>());
        /// <summary>
        /// Created once and returned by both Execute and GetStatus, so the exceptions and archive
        /// setup added to it stay on the same object; nothing in this class resets them.
        /// </summary>
        private DQToolPlugInStatus PlugInStatus => _plugInstatus ?? (_plugInstatus = new DQToolPlugInStatus(Resources.PlugInId, 7000));
        /// <summary>
        /// Needs DataProvider, PersonSharedLayerAccessService and PlugInStatus, so the first access
        /// here also creates any of those not yet built.
        /// </summary>
        private PersonIssueManager PersonIssueManager => _personIssueManager ?? (_personIssueManager = new PersonIssueManager(WorkItem, DataProvider, PersonSharedLayerAccessService, PlugInStatus));
        private PersonDataProvider DataProvider => _personDataProvider ?? (_personDataProvider = new PersonDataProvider(PersonSharedLayerAccessService, WorkItem));
        private IDQToolIssueDocumentHolderService IssueDocumentHolderService => _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
        /// <summary>
        /// Set only in the constructor. Every lazy service lookup reads from it, so a null WorkItem
        /// fails at the first such access rather than at construction.
        /// </summary>
        private WorkItem WorkItem { get; }
        /// <summary>
        /// Built on first read and cached, so later reads return the same list instance.
        /// </summary>
        public IList<DQToolCustomField> CustomGridFields => _customFields ?? (_customFields = CreateCustomGridFields());
        private IDQToolSystemManager SystemManager => _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>());
        #endregion


        #region public implementation
        public ValidationStrategy(WorkItem workitem)
        {
            WorkItem = workitem;
        }

        public void Initialize()
        {
            InitPlugInStatus();
        }

        public DQToolPlugInStatus Execute()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                try
                {
                    // Keyed by document result and passed by ref, so each scenario adds its
                    // documents and field values to the same dictionary, in the order ID, number,
                    // then name.
                    IDictionary<DQToolDocumentResult, IDictionary<string, string>> allProblemData = new Dictionary<DQToolDocumentResult, IDictionary<string, string>>();

                    PersonIssueManager.ExecuteSzenarioJoinPersonId(ref allProblemData);
                    PersonIssueManager.ExecuteSzenarioJoinPersonNr(ref allProblemData);
                    PersonIssueManager.ExecuteSzenarioJoinPersonBez(ref allProblemData);


                    // Issue groups are created only after all three scenarios have run; proposed
                    // values are set afterwards from the full dictionary.
                    IssueDocumentHolderService.CreateIssueGroups(int.Parse(Resources.PlugInId));

                    PersonIssueManager.SetProposedData(allProblemData);
                }
                catch (DQPlugInException plugInException)
                {
                    // A plug-in exception is recorded in the status, logged and rethrown unchanged
                    // with its stack trace.
                    PlugInStatus.PlugInExceptions.Add(plugInException);
                    PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, plugInException.Message);
                    throw;
                }
                catch (Exception exception)
                {
                    // Any other exception is recorded and logged the same way, then replaced by a
                    // DQPlugInException that carries only the message. The caller therefore sees a
                    // single exception type but not the original type or stack.
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, exception.Message);
                    throw new DQPlugInException(exception.Message);
                }
                // Reached only when every step succeeded; each run returns the same cached status
                // object.
                return PlugInStatus;
            }
        }

        public DQToolPlugInStatus GetStatus()
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.GetStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Hands the cached status to the trace scope as its return value before returning
                // it.
                scope.SetScopeReturnValue(PlugInStatus);
                return PlugInStatus;
            }
        }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider()
        {
            // Returns a delegate bound to the cached PersonDataProvider, so the host invokes
            // ProvideProposedData on that instance.
            return DataProvider.ProvideProposedData;
        }

        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return DataProvider.GetPreallocationData(properties, changedProperty, filledControls);
        }

        public bool IsPreallocationValid(string propertyName, string value)
        {
            // Validity is checked by the issue manager, while the data provider supplies the
            // pre-fill values themselves.
            return PersonIssueManager.IsPreallocationValid(propertyName, value);
        }
        #endregion

        #region private implementation
        private IList<DQToolCustomField> CreateCustomGridFields()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.CreateCustomGridFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var customFields = new List<DQToolCustomField>();

                // Every column targets the I_ARCHIV archive type, and each entry pairs a label
                // with a column name. A fieldType is given only for the document number (int) and
                // the two date columns (DateTime).
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Dokument-Nr.", "DOKU_NR", argArchiveType: DQToolArchiveType.I_ARCHIV, fieldType: typeof(int)));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BETREFF", argArchiveType: DQToolArchiveType.I_ARCHIV));

                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Kennnummer", "PERSON_KENNUMMER", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Kurzname", "PERSON_KURZNAME", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("ID", "PERSON_ID", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Bereich", "ARP_BEREICH_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Ordner", "ARP_ORDNER_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Register", "ARP_REGISTER_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Erlediger", "ERLEDIGUNG_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Status", "DOKU_STATUS", argArchiveType: DQToolArchiveType.I_ARCHIV));

                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Ersteller", "ERSTELLER_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Erstelldatum", "ERSTELL_DATUM", argArchiveType: DQToolArchiveType.I_ARCHIV, fieldType: typeof(DateTime)));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Aktenzeichen", "AKTENZEICHEN", argArchiveType: DQToolArchiveType.I_ARCHIV));

                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("LG-ID", "LEHRGANG_ID", argArchiveType: DQToolArchiveType.I_ARCHIV));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("LG-Kurzname", "LEHRGANG_KURZNAME", argArchiveType: DQToolArchiveType.I_ARCHIV));

                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Ereignis", "EREIGNIS_KÜRZEL", argArchiveType: DQToolArchiveType.I_ARCHIV));

                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Änderungsdatum", "USER_MODIFYDATE", argArchiveType: DQToolArchiveType.I_ARCHIV, fieldType: typeof(DateTime)));
                customFields.Add(DQToolCustomField.CreateNewDQToolCustomField("Mandant", "MANDANT_BEZ", argArchiveType: DQToolArchiveType.I_ARCHIV));                

                return customFields;
            }
        }

        private void InitPlugInStatus()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ValidationStrategyModule.InitPlugInStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // The I_KAMMER archive setup is added only when that table exists. Each Initialize
                // call appends another entry to the cached status, so calling it twice adds the
                // entry twice.
                if (SystemManager.ExistsTable("I_KAMMER")) PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup("I_KAMMER"));
            }
        }
        #endregion

        #region internal implementation
        /// <summary>
        /// Each read creates a new delegate, but all of them target the same cached
        /// PersonDataProvider.
        /// </summary>
        internal Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider => DataProvider.ProvideDmsData;
        internal Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested => DataProvider.OnBrowsingRequested;
        internal Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge => DataProvider.IsDmsProviderDataToLarge;
        #endregion
    }
}
