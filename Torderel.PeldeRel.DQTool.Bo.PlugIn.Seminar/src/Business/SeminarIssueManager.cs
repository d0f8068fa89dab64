/*
 * Turns rows of mismatched course data from the database into issue documents for the tool. Each
 * of the three scenario methods reads its rows and builds a DQToolDocumentResult with standard
 * fields and incorrect-field items. It marks the result Manual or NoProposal by error number and
 * passes it to the issue document holder service. For Manual results it also stores the inputs the
 * proposal provider needs in the caller's automationData, keyed by the result instance.
 * SetProposedData must run after the scenarios: it reads those inputs through each Manual group's
 * first document, asks the provider for proposals and copies the outcome to the rest of the group.
 * Failures are collected in the shared plug-in status and do not stop the run.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Business
{
    using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Data;
    using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes;
    using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Properties;
    using Torderel.PeldeRel.DQTool.Interface.Business;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Saperion.Data;
    using Torderel.Framework.Diagnostics.RealTimeTracing;
    using Torderel.Framework.WorkItemModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Contains business logic of seminar plugin.
    /// </summary>
    public class SeminarIssueManager
    {
        #region variables

        /// <summary>
        /// Created on first access through the DataBaseAccess property, which passes in the work
        /// item; the service fields below are likewise filled on first use and then reused for the
        /// life of this manager.
        /// </summary>
        private DataBaseAccess _dataBaseAccess;
        
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        
        private IDmsConfigurationHandler _dmsConfigurationHandler;

        private IDQToolSystemManager _systemManager;
        #endregion variables

        #region Properties

        /// <summary>
        /// Gets the database access object.
        /// </summary>
        /// <value>The database access object.</value>
        private DataBaseAccess DataBaseAccess => _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(this.WorkItem));

        /// <summary>
        /// Gets the seminar shared layer access.
        /// </summary>
        /// <value>The seminar shared layer access.</value>
        private IDQToolSeminarSharedLayerAccess SeminarSharedLayerAccess { get; }

        /// <summary>
        /// Gets the issue document holder service.
        /// </summary>
        /// <value>The issue document holder service.</value>
        private IDQToolIssueDocumentHolderService IssueDocumentHolderService =>
            _issueDocumentHolderService ?? (_issueDocumentHolderService =
                this.WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());

        /// <summary>
        /// Gets the system manager.
        /// </summary>
        /// <value>The system manager.</value>
        private IDQToolSystemManager SystemManager =>
            _systemManager ?? (_systemManager = this.WorkItem.Services.Get<IDQToolSystemManager>());

        /// <summary>
        /// Gets the dms configuration handler.
        /// </summary>
        /// <value>The dms configuration handler.</value>
        private IDmsConfigurationHandler DmsConfigurationHandler => _dmsConfigurationHandler ?? (_dmsConfigurationHandler = DmsServiceProvider.GetService<IDmsConfigurationHandler>());

        /// <summary>
        /// Gets the work item.
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Gets the seminar data provider.
        /// </summary>
        private SeminarDataProvider SeminarDataProvider { get; }

        /// <summary>
        /// Gets the status of this plugin.
        /// </summary>
        private DQToolPlugInStatus PlugInStatus { get; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Public Constructor of class SeminarIssueManager.
        /// </summary>
        /// <param name="workItem">The WorkItem from the WorkItemModel.</param>
        /// <param name="seminarDataProvider">The seminarDataProvider.</param>
        /// <param name="seminarSharedLayerAccess">The seminarSharedLayerAccess.</param>
        /// <param name="status">The status.</param>
        public SeminarIssueManager(
            WorkItem workItem,
            SeminarDataProvider seminarDataProvider,
            IDQToolSeminarSharedLayerAccess seminarSharedLayerAccess,
            DQToolPlugInStatus status)
        {
            this.WorkItem = workItem;
            this.SeminarDataProvider = seminarDataProvider;
            this.SeminarSharedLayerAccess = seminarSharedLayerAccess;
            // The status object is kept by reference and written to by the scenario, proposal and
            // exception-handling methods, so the caller that passed it in sees the collected
            // exceptions and the error flag after the run.
            this.PlugInStatus = status;           
        }

        #endregion Constructor

        #region Methods

        #region Szenario_1

        /// <summary>
        /// Handles the rows from ReadSzenarionJoinLehrgangId, and every row becomes one issue
        /// document. For error numbers other than 4, 5 and 6, the row's course id is added to the
        /// caller's automationData under LEHRGANG_ID for SetProposedData to read later. A row that
        /// throws anywhere is logged and skipped without stopping the loop.
        /// </summary>
        internal void ExecuteSzenarioJoinLehrgangId(
            ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangId))
            {
                //Wir holen erst die Aktuellen Daten aus der Datenbank
                IList<IDictionary<string, string>> issueDict = this.DataBaseAccess.ReadSzenarionJoinLehrgangId(
                    this.PlugInStatus);

                //Wir gehen jetzt über jeden einzelnen Eintrag
                foreach (IDictionary<string, string> issueDocument in issueDict)
                {
                    // Declared outside the try so the catch can name the document in the log; it
                    // stays null if MapStandardFields throws, for example when Kammer_XXSYSID is
                    // missing, and the log then reads 'unknown'.
                    DQToolDocumentResult idr = null;

                    try
                    {
                        //Wir fügen erstmal die eigentliche Vorbedingung ein
                        idr = MapStandardFields(issueDocument);

                        //Wir fügen jetzt die Daten für den Fehler ein
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string fehlerNummer = issueDocument["FehlerNummer"];

                            DQToolValidationItem validation = new DQToolValidationItem();

                            idr.Validation = validation;
                            // This delegate is what SetProposedData later invokes on the first
                            // document of each Manual group.
                            idr.Validation.ProposedDataProvider = this.SeminarDataProvider.ProvideProposedData;
                            // Must come after Validation is assigned, because AddIncorrectFields
                            // writes into Validation.IncorrectData.
                            this.AddIncorrectFields(idr, issueDocument);
                            
                            // The issue key combines the scenario name with the error number, so
                            // rows of the same scenario and error number share one key text, e.g.
                            // '... - FehlerNr: 2'.
                            idr.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.SzenarioJoinLehrgangId - FehlerNr: " + fehlerNummer);

                            // Any value other than 4, 5 or 6, including an empty string, takes the
                            // Manual branch; those three get a NoProposal hint and no
                            // automationData entry, so SetProposedData filters them out.
                            if (fehlerNummer != "4" && fehlerNummer != "5" && fehlerNummer != "6")
                            {
                                validation.ValidationType = DQToolValidationType.Manual;
                                // The indexer throws KeyNotFoundException if Kammer_LehrgangId or
                                // Kammer_LehrgangBez is missing from the row; the catch then logs
                                // it and the document is never added.
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" + issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" + issueDocument["Kammer_LehrgangBez"] + "'.";

                                Dictionary<string, string> issueAutoData = new Dictionary<string, string>();
                                issueAutoData.Add("LEHRGANG_ID", issueDocument["Kammer_LehrgangId"]);
                                // Keyed by the result instance itself, so SetProposedData can look
                                // the inputs up again from a group's first document.
                                automationData.Add(idr, issueAutoData);
                            }
                            else
                            {
                                //Löschung oder Archivdatenverarbeitung
                                //Wir übergeben nur einen Hinweis
                                validation.ValidationType = DQToolValidationType.NoProposal;
                                // Same message as the Manual branch; only the validation type and
                                // the absent automation entry differ.
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" +
                                                       issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" +
                                                       issueDocument["Kammer_LehrgangBez"] + "'.";
                            }
                        }

                        // Und ab die Post
                        this.IssueDocumentHolderService.AddIssueDocument(
                            int.Parse(Resources.PlugInId),
                            idr);
                    }
                    catch (Exception e)
                    {
                        // The exception is recorded and the loop goes on with the next row;
                        // because AddIssueDocument is the last step in the try, a row that threw
                        // is never passed to the holder service.
                        this.HandleSzenarioException(
                            e,
                            SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangId,
                            7,
                            idr);
                    }
                }
            }
        }

        #endregion Szenario_1

        #region Szenario_2

        /// <summary>
        /// Same flow as ExecuteSzenarioJoinLehrgangId for the rows from
        /// ReadSzenarionJoinLehrgangSchluessel, but the automation entry carries the course key
        /// from Kammer_LehrgangSchluessel under LEHRGANG_SCHLUESSEL instead of the id.
        /// </summary>
        internal void ExecuteSzenarioJoinLehrgangSchluessel(
            ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangSchluessel))
            {
                //Wir holen erst die Aktuellen Daten aus der Datenbank
                var issueDict = this.DataBaseAccess.ReadSzenarionJoinLehrgangSchluessel(this.PlugInStatus);
         
                //Wir gehen jetzt über jeden einzelnen Eintrag
                foreach (IDictionary<string, string> issueDocument in issueDict)
                {
                    DQToolDocumentResult idr = null;

                    try
                    {
                        //Wir fügen erstmal die eigentliche Vorbedingung ein
                        idr = this.MapStandardFields(issueDocument);

                        //Wir fügen jetzt die Daten für den Fehler ein
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string fehlerNummer = issueDocument["FehlerNummer"];

                            DQToolValidationItem validation = new DQToolValidationItem();

                            idr.Validation = validation;
                            idr.Validation.ProposedDataProvider = this.SeminarDataProvider.ProvideProposedData;
                            this.AddIncorrectFields(idr, issueDocument);
                            
                            // The scenario name in the key separates these issues from those of
                            // the other two scenarios that share the same error number.
                            idr.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.SzenarioJoinLehrgangSchluessel - FehlerNr: " + fehlerNummer);

                            if (fehlerNummer != "4" && fehlerNummer != "5" && fehlerNummer != "6")
                            {
                                validation.ValidationType = DQToolValidationType.Manual;
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" + issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" + issueDocument["Kammer_LehrgangBez"] + "'.";

                                Dictionary<string, string> issueAutoData = new Dictionary<string, string>();
                                // Unlike AddIncorrectFields, which just skips absent columns, this
                                // lookup needs Kammer_LehrgangSchluessel; if the row lacks it, the
                                // catch logs the row and the document is not added.
                                issueAutoData.Add(
                                    "LEHRGANG_SCHLUESSEL",
                                    issueDocument["Kammer_LehrgangSchluessel"]);
                                automationData.Add(
                                    idr,
                                    issueAutoData);
                            }
                            else
                            {
                                //Löschung oder Archivdatenverarbeitung
                                //Wir übergeben nur einen Hinweis
                                validation.ValidationType = DQToolValidationType.NoProposal;
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" + issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" + issueDocument["Kammer_LehrgangBez"] + "'.";
                            }
                        }

                        //Und ab die Post
                        this.IssueDocumentHolderService.AddIssueDocument(
                            int.Parse(Resources.PlugInId),
                            idr);
                    }
                    catch (Exception e)
                    {
                        // As in the first scenario: the failure is recorded in the status and the
                        // loop continues with the next row.
                        this.HandleSzenarioException(
                            e,
                            SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangSchluessel,
                            7,
                            idr);
                    }
                }
            }
        }

        #endregion Szenario_2

        #region Szenario_3

        /// <summary>
        /// Same flow for the rows from ReadSzenarionJoinLehrgangBez; like the key scenario, it
        /// hands Kammer_LehrgangSchluessel to the proposal step under LEHRGANG_SCHLUESSEL.
        /// </summary>
        internal void ExecuteSzenarioJoinLehrgangBez(
            ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangSchluessel))
            {
                //Wir holen erst die Aktuellen Daten aus der Datenbank
                var issueDict = this.DataBaseAccess.ReadSzenarionJoinLehrgangBez(this.PlugInStatus);

                //Wir gehen jetzt über jeden einzelnen Eintrag
                foreach (IDictionary<string, string> issueDocument in issueDict)
                {
                    DQToolDocumentResult idr = null;

                    try
                    {
                        //Wir fügen erstmal die eigentliche Vorbedingung ein
                        idr = this.MapStandardFields(issueDocument);

                        //Wir fügen jetzt die Daten für den Fehler ein
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string fehlerNummer = issueDocument["FehlerNummer"];

                            DQToolValidationItem validation = new DQToolValidationItem();

                            idr.Validation = validation;
                            idr.Validation.ProposedDataProvider = this.SeminarDataProvider.ProvideProposedData;
                            this.AddIncorrectFields(idr, issueDocument);
                            
                            // Scenario name plus error number again forms the issue key,
                            // separating these from identically numbered issues of the id and key
                            // scenarios.
                            idr.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.SzenarioJoinLehrgangBez - FehlerNr: " + fehlerNummer);

                            if (fehlerNummer != "4" && fehlerNummer != "5" && fehlerNummer != "6")
                            {
                                validation.ValidationType = DQToolValidationType.Manual;
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" + issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" + issueDocument["Kammer_LehrgangBez"] + "'.";

                                Dictionary<string, string> issueAutoData = new Dictionary<string, string>();
                                issueAutoData.Add(
                                    "LEHRGANG_SCHLUESSEL",
                                    issueDocument["Kammer_LehrgangSchluessel"]);
                                automationData.Add(
                                    idr,
                                    issueAutoData);
                            }
                            else
                            {
                                //Löschung oder Archivdatenverarbeitung
                                //Wir übergeben nur einen Hinweis
                                validation.ValidationType = DQToolValidationType.NoProposal;
                                validation.ErrorText = "Es bestehen Abweichungen zwischen LehrgangsId '" + issueDocument["Kammer_LehrgangId"] + "' - LehrgangsKurzname '" + issueDocument["Kammer_LehrgangBez"] + "'.";
                            }
                        }

                        //Und ab die Post
                        this.IssueDocumentHolderService.AddIssueDocument(
                            int.Parse(Resources.PlugInId),
                            idr);
                    }
                    catch (Exception e)
                    {
                        this.HandleSzenarioException(
                            e,
                            SeminarIssueManagerModule.ExecuteSzenarioJoinLehrgangSchluessel,
                            7,
                            idr);
                    }
                }
            }
        }

        #endregion Szenario_3

        #region Proposed Data

        /// <summary>
        /// Must run after the scenario methods have filled both the holder service and
        /// automationData. Only groups whose first document is Manual are processed. For each,
        /// proposals are computed once on that first document and then copied to the other members
        /// by SynchronizeGroupDocuments.
        /// </summary>
        internal void SetProposedData(
            IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.SetProposedData))
            {
                //Wir holen alle Issue Groups (Was ein Vorteil der neuen Oberfläche ist
                IList<DQToolFailureGroup> issueGroups =
                    this.IssueDocumentHolderService.GetIssueGroups(
                        int.Parse(Resources.PlugInId))
                        .Where(g => g.Documents[0].Validation.ValidationType == DQToolValidationType.Manual)
                        .ToList();

                //Wir gehen über jede einzelne Issue Group und suchen erstmal die Leitkommune raus, weil dort bereits alle Informationen vorliegen
                foreach (DQToolFailureGroup group in issueGroups)
                {
                    //Wir holen unsere Leitkommune
                    DQToolDocumentResult leadCommune = group.Documents[0];

                    // The lookup uses the lead document instance, for which a scenario method
                    // stored an entry whenever it chose Manual; the delegate is
                    // SeminarDataProvider.ProvideProposedData as assigned there, and it fills the
                    // lead's ProposedData.
                    try
                    {
                        //Wir Holen uns die Eingabeparameter für das aktuelle Dokument
                        IDictionary<string, string> inputValues = automationData[leadCommune];

                        //Wir mappen nun anhand unserer vorgegebenen Eigenschaften (aktuell über CEXTENDEDSTRUCT) das
                        //Ergebnis in die Standardfelder des PlugIns
                        leadCommune.Validation.ProposedDataProvider.Invoke(leadCommune, inputValues);
                    }
                    catch (SeminarNotFoundException)
                    {
                        // A SeminarNotFoundException drops the whole group: every member loses its
                        // proposals and gets the default validation type, the group's document
                        // list is emptied, and the continue skips synchronisation.
                        foreach (DQToolDocumentResult doc in group.Documents)
                        {
                            doc.Validation.ProposedData.Clear();
                            doc.Validation.ValidationType = default(DQToolValidationType);
                        }

                        group.Documents.Clear();
                        continue;

                    }
                    catch (DQPlugInException e)
                    {
                        // A plug-in error downgrades only the lead to NoProposal and flags the
                        // shared status; the synchronisation below then spreads NoProposal, empty
                        // proposals and the lead's error text to the rest of the group.
                        leadCommune.Validation.ProposedData.Clear();
                        leadCommune.Validation.ValidationType = DQToolValidationType.NoProposal;
                        this.PlugInStatus.HasErrors = true;
                        this.PlugInStatus.PlugInExceptions.Add(e);
                    }

                    //Wir synchronisieren jetzt ok die Gruppe und ihre Eigenheiten
                    this.SynchronizeGroupDocuments(leadCommune, group);
                }
            }
        }

        #endregion Proposed Data

        #region Validierung von Vorerfassung

        /// <summary>
        /// Checks if the preallocation is valid
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal bool IsPreallocationValid(
            string propertyName,
            string value)
        {
            // Only LEHRGANG_ID is checked: a value the shared layer resolves to null gives false,
            // while every other property name is accepted without a lookup, so ('LEHRGANG_JAHR',
            // anything) returns true.
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.IsPreallocationValid))
            {
                bool isValid = true;

                if (propertyName == "LEHRGANG_ID")
                {
                    if (this.SeminarSharedLayerAccess.GetSeminarByLehrgangId(value) == null)
                    {
                        isValid = false;
                    }
                }

                scope.SetScopeReturnValue(isValid);
                return isValid;
            }
        }

        #endregion Validierung von Vorerfassung

        #region Helferfunktionen

        /// <summary>
        /// Adds the incorrect fields.
        /// </summary>
        /// <param name="docResult">The doc result.</param>
        /// <param name="issues">The issues.</param>
        private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
        {
            // Each course column present in the row becomes one IncorrectData entry under the
            // tool's field name, and absent columns are simply left out, so a row with only
            // Kammer_LehrgangId yields one entry. It is called once per newly created validation
            // item, so the Add calls meet no existing keys.
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.AddIncorrectFields))
            {
                //Jetzt müssen noch die falschen Daten (IncorrectData) eingefügt werden. 
                //Dabei kann auch ein Vorschlag für eine Vorerfassung mitgegeben werden(Dabei ist aber der Type abhängig
                //Wir fügen hier jetzt mal Vorschläge ein.
                if (issues.ContainsKey("Kammer_LehrgangSchluessel"))
                {
                    docResult.Validation.IncorrectData.Add(
                        "LEHRGANG_SCHLUESSEL",
                        DQToolPropertyItem.CreatePropertyItem(
                            "Lehrgang-Schluessel:",
                            issues["Kammer_LehrgangSchluessel"],
                            false,
                            DQToolPreallocationMode.OnClick,
                            false,
                            0,
                            false, false, false));
                }

                if (issues.ContainsKey("Kammer_LehrgangId"))
                {
                    // The id field is the only one built with ManualCleansingValue mode and a
                    // dropdown, and its other flag arguments differ from the remaining fields as
                    // well.
                    DQToolPropertyItem item = DQToolPropertyItem.CreatePropertyItem(
                                "Lehrgang:",
                                issues["Kammer_LehrgangId"],
                                true,
                                DQToolPreallocationMode.ManualCleansingValue,
                                true,
                                1,
                                true, true, true);

                    // The dropdown shows id, short name and year of each candidate, while
                    // ValueColumn is set to the key column, which is not among the shown ones.
                    item.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_ID");
                    item.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_KURZNAME");
                    item.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_JAHR");
                    item.ValueColumn = "LEHRGANG_SCHLUESSEL";
                
                    docResult.Validation.IncorrectData.Add(
                        "LEHRGANG_ID", item);
                }

                if (issues.ContainsKey("Kammer_LehrgangBez"))
                {
                    docResult.Validation.IncorrectData.Add(
                        "LEHRGANG_KURZNAME",
                        DQToolPropertyItem.CreatePropertyItem(
                            "Lehrgangsbezeichnung:",
                            issues["Kammer_LehrgangBez"],
                            false,
                            DQToolPreallocationMode.OnClick,
                            false,
                            0,
                            true, true, false));
                }

                if (issues.ContainsKey("Kammer_LehrgangJahr"))
                {
                    docResult.Validation.IncorrectData.Add(
                        "LEHRGANG_JAHR",
                        DQToolPropertyItem.CreatePropertyItem(
                            "Lehrgang-Jahr:",
                            issues["Kammer_LehrgangJahr"],
                            false,
                            DQToolPreallocationMode.OnClick,
                            false,
                            0,
                            false, false, false));
                }
            }
        }

        /// <summary>
        /// Maps the standard fields.
        /// </summary>
        /// <param name="issueDocument">The issue document.</param>
        /// <returns>The corresponding document result.</returns>
        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {
            // Builds a fresh result from the row's standard columns; every column except
            // Kammer_XXSYSID is optional and left unset when absent.
            using (IRecorderScope scope = DmsRecorder.RecordScope(
                 Reasons.Enter,
                 SeminarIssueManagerModule.MapStandardFields))
            {
                DQToolDocumentResult idr = new DQToolDocumentResult();

                //Wir fügen erstmal die eigentliche Vorbedingung ein

                //DQTool
                if (issueDocument.ContainsKey("DDCNAME"))
                {
                    idr.DDCName = issueDocument["DDCNAME"];
                }

                //CxBasedocument
                if (issueDocument.ContainsKey("Kammer_XHDoc"))
                {
                    idr.XHDoc = issueDocument["Kammer_XHDoc"];
                }

                if (issueDocument.ContainsKey("Kammer_UID"))
                {
                    idr.UniqueDocId = issueDocument["Kammer_UID"];
                }

                //Dokumentennummer
                if (issueDocument.ContainsKey("Kammer_DokuNr"))
                {
                    int docNr;
                    // TryParse leaves 0 when the text is not an integer, so e.g. '12a' gives
                    // DocumentNumber 0 and no exception.
                    int.TryParse(issueDocument["Kammer_DokuNr"], out docNr);
                    idr.DocumentNumber = docNr;
                }

                // int.Parse throws FormatException if the resource text is not an integer; the
                // same parse supplies the plug-in id when the scenarios add issues and when
                // SetProposedData reads the groups.
                idr.PlugInId = int.Parse(Resources.PlugInId);

                //XXSYSId
                //Extremwichtig - ohne dass Ding geht nichts!
                if (issueDocument.ContainsKey("Kammer_XXSYSID"))
                {
                    int sysId;
                    // A present but non-numeric value gives XXSysId 0 without error; only a
                    // missing column throws below.
                    int.TryParse(
                        issueDocument["Kammer_XXSYSID"],
                        out sysId);
                    idr.XXSysId = sysId;
                }
                else
                {
                    // DocumentNumber is set before this point, so the message shows it, or 0 if
                    // Kammer_DokuNr was absent; the scenario's catch still holds a null result and
                    // logs the document as unknown.
                    throw new DQPlugInException($"Document '{idr.DocumentNumber}' has no xxsysid");
                }

                scope.SetScopeReturnValue(idr);
                return idr;
            }
        }

        /// <summary>
        /// Synchronizes the group documents.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="group">The group.</param>
        private void SynchronizeGroupDocuments(
            DQToolDocumentResult document,
            DQToolFailureGroup group)
        {
            // Copies the lead document's outcome to every other member, matched by Guid so the
            // lead itself stays untouched.
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.SynchronizeGroupDocuments,
                $"{document} - {group}"))
            {
                foreach (var groupDocument in group.Documents)
                {
                    if (groupDocument.Guid != document.Guid)
                    {
                        //Wir synchronisieren zuerst den Validierungstyp
                        groupDocument.Validation.ValidationType = document.Validation.ValidationType;
                        // Clearing first makes the copy a replacement and not a merge, and keeps
                        // the Add calls below from meeting keys left from before.
                        groupDocument.Validation.ProposedData.Clear();

                        //Wenn noch Vorschläge existieren synchronisieren wir mit der Issue Group
                        if (document.Validation.ValidationType != DQToolValidationType.NoProposal)
                        {
                            // Reached only when the lead is not NoProposal; each key and value of
                            // the lead's proposals is added unchanged, so all members end with the
                            // same proposal set.
                            foreach (var entry in document.Validation.ProposedData)
                            {
                                groupDocument.Validation.ProposedData.Add(
                                    entry.Key,
                                    entry.Value);
                            }
                        }

                        groupDocument.Validation.ErrorText = document.Validation.ErrorText;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the szenario exception.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="opCode">The op code.</param>
        /// <param name="szenario">The szenario.</param>
        /// <param name="documentResult">The document result.</param>
        private void HandleSzenarioException(
            Exception e,
            OPCode opCode,
            int szenario,
            DQToolDocumentResult documentResult)
        {
            // Adds the exception to the shared status list and records an error under the given op
            // code, naming the document number when the result was mapped and 'unknown' when it is
            // still null.
            using (DmsRecorder.RecordScope(
                Reasons.Enter,
                SeminarIssueManagerModule.HandleSzenarioException,
                $"{szenario}"))
            {
                this.PlugInStatus.PlugInExceptions.Add(e);

                if (documentResult != null)
                {
                    DmsRecorder.RecordError(
                        opCode,
                        $"Error in Szenario{szenario} on document:{documentResult.DocumentNumber} - {e.Message}");
                }
                else
                {
                    DmsRecorder.RecordError(
                        opCode,
                        $"Error in Szenario{szenario} on document: unknown - {e.Message}");
                }
            }
        }

        #endregion Helferfunktionen

        #endregion Methods
    }
}
