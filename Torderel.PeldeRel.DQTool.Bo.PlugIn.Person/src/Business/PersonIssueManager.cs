/*
 * Reads person mismatch rows from the database in three scenarios (person number, person ID,
 * person name). Each row becomes a DQToolDocumentResult with a validation item, which is
 * registered with the issue document holder service. Rows whose error number is not 4, 5 or 6 are
 * marked IncorrectAutoFix, and their person number or ID goes into the caller's automationData
 * dictionary, keyed by that same result object. SetProposedData must run after the scenarios have
 * filled both the holder service and that dictionary. It asks the provider for proposals for each
 * auto-fix group's first document and then copies the outcome to the rest of the group. Errors on
 * single rows are gathered in the shared plug-in status rather than stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties;
using Torderel.PeldeRel.DQTool.Interface.Business;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Business
{
    /// <summary>
    /// Buisness Manager für alle Szenarien - Fehlerbearbeitung hauptsächlich in PlugIn Data Ebene 
    /// </summary>
    public class PersonIssueManager
    {
        #region private members

        /// <summary>
        /// Datenbasiszugriff zum Lesen von Issues anhand von Customizing-Parametern
        /// </summary>
        private DataBaseAccess _dataBaseAccess;
        /// <summary>
        /// Created on first access and cached, so it needs the WorkItem from the constructor to be
        /// set already; all three scenarios read their rows through this one instance.
        /// </summary>
        private DataBaseAccess DataBaseAccess => _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(WorkItem));

        /// <summary>
        /// DQTool bereitgestellter Personen-Loader
        /// </summary>
        private IDQToolPersonSharedLayerAccess PersonSharedLayerAccess { get; }

        /// <summary>
        ///  Der Issue-Container, der zu Issues behandeler aufgelöst wird
        /// </summary>
		private IDQToolIssueDocumentHolderService _issueDocumentHolderService;

		/// <summary>
		/// Resolved from the WorkItem's services on first use and cached, so the scenarios that add
		/// documents and SetProposedData that reads the groups back use the same service object in
		/// this manager.
		/// </summary>
		private IDQToolIssueDocumentHolderService IssueDocumentHolderService =>
			_issueDocumentHolderService ?? (_issueDocumentHolderService =
				WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
        /// <summary>
        ///  Der DMSSystem Zugriff um Issue-Dokument an Tool weiter zu geben
        /// </summary>
        private IDQToolSystemManager _systemManager;
        /// <summary>
        /// Resolved from the WorkItem's services on first access and kept in the backing field.
        /// </summary>
        private IDQToolSystemManager SystemManager =>
            _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>());

        /// <summary>
        /// Der Zugriff auf alle relevanten Datenstrukturen des IIDQToolPlugIn Frameworks
        /// </summary>
        private WorkItem WorkItem { get; }

		private IDmsConfigurationHandler _dmsConfigurationHandler
			;

		/// <summary>
		/// Unlike the other services, this one is taken from DmsServiceProvider rather than the
		/// WorkItem, on first access, and cached.
		/// </summary>
		private IDmsConfigurationHandler DmsConfigurationHandler =>
			_dmsConfigurationHandler ??
			(_dmsConfigurationHandler = DmsServiceProvider.GetService<IDmsConfigurationHandler>());
	

        /// <summary>
        /// Provider für Tool-Automatik
        /// </summary>
        private PersonDataProvider PersonDataProvider { get; }

        /// <summary>
        /// Das internkte Plugin Status Objekt, bei Anpassungen wird die interne Variable der Tool-Ebene genutzt
        /// Jedoch soll mit diuesem auch ein querie möglich werden => Customizing!
        /// </summary>
        private DQToolPlugInStatus PlugInStatus { get; }

        #endregion

        #region c'tor

        /// <summary>
        /// Only stores the arguments; no service is resolved here, so the lazy properties fetch
        /// them later from this WorkItem. The status object is shared with the caller, which then
        /// sees the exceptions and the error flag recorded by this class.
        /// </summary>
        public PersonIssueManager(WorkItem workItem, PersonDataProvider personDataProvider, IDQToolPersonSharedLayerAccess personSharedLayerAccess, DQToolPlugInStatus status)
        {
            this.WorkItem = workItem;

            PersonDataProvider = personDataProvider;

            this.PersonSharedLayerAccess = personSharedLayerAccess;

            PlugInStatus = status;
        }
        #endregion

        #region public methods

        #region Szenarien

        /// <summary>
        /// liest Dokumente mit Abweichungen in Bezeichnung und Nummer (abc_Pers_Szenarion_JoinPersonNr)
        /// keine automatische Zuordnung
        /// Dokumente mit Fehlercode 4, 5, 6 erhalten keine automatische Zuordnung, da die Person mit PersonNr/PersonID nicht gefunden wurde
        /// </summary>
        /// <returns></returns>
        internal void ExecuteSzenarioJoinPersonNr(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonNr))
            {
                // Each returned row maps column names to text values; every key read below
                // (FehlerNummer, Kammer_PersonNr, Kammer_PersonBez, XXSYSID and so on) is a column
                // of that row.
                var issueDocuments = DataBaseAccess.ReadSzenarionJoinPersonNr(PlugInStatus);

                foreach (IDictionary<string, string> issueDocument in issueDocuments)
                    {
                    // Declared outside the try so the catch can report the document number once
                    // MapStandardFields has succeeded; it stays null if mapping itself throws, for
                    // example on a row without XXSYSID.
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        documentResult = MapStandardFields(issueDocument);

                        // A row without an error number gets no validation item and is still
                        // registered in the holder service as a plain document.
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string incorrectError = issueDocument["FehlerNummer"];

                            // The validation item must be attached before AddIncorrectFields,
                            // which writes into documentResult.Validation.IncorrectData. The issue
                            // key then groups documents per scenario and error number, e.g.
                            // FehlerNummer "2" gives the suffix " - FehlerNr: 2".
                            DQToolValidationItem validationItem = new DQToolValidationItem();
                            documentResult.Validation = validationItem;

                            //setzt die Methode zum bereitstellen von Vorschlagswerten
                            documentResult.Validation.ProposedDataProvider = PersonDataProvider.ProvideProposedData;
                            
                            AddIncorrectFields(documentResult, issueDocument);
                            // Dies wird benötigt, um Dokumente mit gleichem Fehler zu gruppieren
                            documentResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.SzenarioJoinPersonNr" +
                                                         " - FehlerNr: " + incorrectError);

                            // die Person wurde nicht gefunden!
                            if (incorrectError == "4" || incorrectError == "5" || incorrectError == "6")
                            {
                                // Keine automatische Zuordnung möglich 
                                validationItem.ValidationType = DQToolValidationType.IncorrectPerson;
                                // Codes 4, 5 and 6 end here as IncorrectPerson with no
                                // automationData entry, so SetProposedData skips them and they
                                // stay for manual correction via the Person field. A missing
                                // Kammer_PersonNr or Kammer_PersonBez column throws
                                // KeyNotFoundException; the catch records it and the document is
                                // never registered.
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" + issueDocument["Kammer_PersonNr"] + "' - PersonenKurzname '" + issueDocument["Kammer_PersonBez"] + "'.";
                            }

                            else
                                {
                                // es ist eine Auto-Fix möglich 
                                validationItem.ValidationType = DQToolValidationType.IncorrectAutoFix;
                                // Every other value, including non-numeric text, is treated as
                                // auto-fixable; the error text is the same as in the manual
                                // branch.
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" +
                                                           issueDocument["Kammer_PersonNr"] +
                                                           "' - PersonenKurzname '" +
                                                           issueDocument["Kammer_PersonBez"] + "'.";

                                // Übergebe vom Szenario gefundenen Informationen für den DataProvider
                                var issueDocumentInformation = new Dictionary<string, string>();
                                // The key PERSON_KENNUMMER tells the provider to resolve the
                                // person by number, using the number exactly as read from the
                                // document.
                                issueDocumentInformation.Add("PERSON_KENNUMMER", issueDocument["Kammer_PersonNr"]);
                                // Keyed by the very result object registered below, because
                                // SetProposedData looks up each group's first document in this
                                // dictionary by that object.
                                automationData.Add(documentResult, issueDocumentInformation);
                            }
                        }

                        // The plug-in id comes from resources; int.Parse throws FormatException if
                        // it is not numeric, and the catch records that like any other row error.
                        IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
                    }
                    catch (Exception e)
                    {
                        // A failing row is recorded in the plug-in status and the loop goes on
                        // with the next row; 7 is written as the scenario number into the log
                        // text.
                        HandleSzenarioException(e, OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonNr, 7, documentResult);
                    }
                }
            }
        }

        /// <summary>
        /// liest Dokumente mit Abweichungen in PersonenId (abc_Pers_Szenarion_JoinPersonID)
        /// Die Eingangs-SQL-Prozedur balt beim SuchId = 7 noch NachnameVorname in den Rückgabewert mit PersonId ein
        /// </summary>
        /// <returns></returns>
        internal void ExecuteSzenarioJoinPersonId(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonId))
            {
                // Same row handling as the person-number scenario; only the issue key prefix and
                // the value handed to the provider differ.
                IList<IDictionary<string, string>> issueDocuments = DataBaseAccess.ReadSzenarionJoinPersonId(PlugInStatus);

                foreach (var issueDocument in issueDocuments)
                {
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        documentResult = MapStandardFields(issueDocument);
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string incorrectError = issueDocument["FehlerNummer"];

                            DQToolValidationItem validationItem = new DQToolValidationItem();
                            documentResult.Validation = validationItem;

                            //setzt die Methode zum bereitstellen von Vorschlagswerten
                            documentResult.Validation.ProposedDataProvider = PersonDataProvider.ProvideProposedData;

                            // Adds whichever of the number, name and ID columns the row has;
                            // Kammer_PersonID becomes a PERSON_ID entry with no preallocation.
                            AddIncorrectFields(documentResult, issueDocument);
                            // Dies wird benötigt, um Dokumente mit gleichem Fehler zu gruppieren
                            documentResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.SzenarioJoinPersonId" + 
                                                         " - FehlerNr: " + incorrectError);

                            // Person wurde nicht gefunden :(
                            if (incorrectError == "4" || incorrectError == "5" || incorrectError == "6")
                            {
                                // manuelle Korrektur
                                validationItem.ValidationType = DQToolValidationType.IncorrectPerson;
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" + issueDocument["Kammer_PersonNr"] + "' - PersonenKurzname '" + issueDocument["Kammer_PersonBez"] + "'.";
                                
                            }
                            else
                            {
                                //Eindeutige Lösung...
                                validationItem.ValidationType = DQToolValidationType.IncorrectAutoFix;
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" + issueDocument["Kammer_PersonNr"] + "' - PersonenKurzname '" + issueDocument["Kammer_PersonBez"] + "'.";

                                // Übergebe vom Szenario gefundenen Informationen für den DataProvider
                                var issueDocumentInformation = new Dictionary<string, string>();
                                // The provider gets PERSON_ID from Kammer_PersonID here. A row
                                // without that column throws before automationData is touched, so
                                // this auto-fix document is then neither in the dictionary nor
                                // registered.
                                issueDocumentInformation.Add("PERSON_ID", issueDocument["Kammer_PersonID"]);
                                automationData.Add(documentResult, issueDocumentInformation);
                            }
                        }

                        IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
                    }
                    catch (Exception e)
                    {
                        HandleSzenarioException(e, OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonId, 7, documentResult);
                    }
                }
            }
        }

        /// <summary>
        /// liest Dokumente mit Abweichungen in Personenbezeichnung (abc_Pers_Szenarion_JoinPersonBez)
        /// familienname, vorname werden in korregiert. Raute wird entfernt.
        /// </summary>
        /// <returns></returns>
        internal void ExecuteSzenarioJoinPersonBez(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonId))
            {
                // Name mismatches share the flow of the ID scenario: auto-fixable rows are
                // resolved through Kammer_PersonID, not through the name itself.
                IList<IDictionary<string, string>> issueDocuments = DataBaseAccess.ReadSzenarionJoinPersonBez(PlugInStatus);

                foreach (var issueDocument in issueDocuments)
                {
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        documentResult = MapStandardFields(issueDocument);
                        if (issueDocument.ContainsKey("FehlerNummer"))
                        {
                            string incorrectError = issueDocument["FehlerNummer"];

                            DQToolValidationItem validationItem = new DQToolValidationItem();
                            documentResult.Validation = validationItem;

                            //setzt die Methode zum bereitstellen von Vorschlagswerten
                            documentResult.Validation.ProposedDataProvider = PersonDataProvider.ProvideProposedData;

                            AddIncorrectFields(documentResult, issueDocument);
                            // Dies wird benötigt, um Dokumente mit gleichem Fehler zu gruppieren
                            documentResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.SzenarioJoinPersonBez" +
                                                         " - FehlerNr: " + incorrectError);

                            // Person nicht gefunden
                            if (incorrectError == "4" || incorrectError == "5" || incorrectError == "6")
                            {
                                // manuelle Korrektur
                                validationItem.ValidationType = DQToolValidationType.IncorrectPerson;
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" +
                                                           issueDocument["Kammer_PersonNr"] +
                                                           "' - PersonenKurzname '" +
                                                           issueDocument["Kammer_PersonBez"] + "'.";

                            }
                            else
                            {
                                //Eindeutige Lösung...
                                validationItem.ValidationType = DQToolValidationType.IncorrectAutoFix;
                                validationItem.ErrorText = "Es bestehen Abweichungen zwischen PersonenKennummer '" +
                                                           issueDocument["Kammer_PersonNr"] +
                                                           "' - PersonenKurzname '" +
                                                           issueDocument["Kammer_PersonBez"] + "'.";

                                // Übergebe vom Szenario gefundenen Informationen für den DataProvider
                                var issueDocumentInformation = new Dictionary<string, string>();
                                // A name mismatch is therefore corrected by an ID lookup, e.g.
                                // Kammer_PersonID "17" hands the provider {PERSON_ID: "17"}.
                                issueDocumentInformation.Add("PERSON_ID", issueDocument["Kammer_PersonID"]);
                                automationData.Add(documentResult, issueDocumentInformation);
                            }

                        }

                        IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
                    }
                    catch (Exception e)
                    {
                        HandleSzenarioException(e, OpCodes.PersonIssueManagerModule.ExecuteSzenarioJoinPersonId, 7, documentResult);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// aktualisiert die Informationen für eine bereits angelegte Dokumenten-Gruppe im Tool
        /// auch wenn das DataByFailure-Objekt nicht gesetzt wird, wird vom Tool intern die DDTable::SetColumnData verwendet -> somit wird nur eine Aktualisierung auf SQL-Ebene eingetragen
        /// jedoch soll durch DataByFailure zusätzlich die dabase (SQL->archiv:UserData_xxxx) mit dem bearbeiter Datum aktualisert werden.
        /// </summary>
        /// <param name="automationData"></param>
        internal void SetProposedData(IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.SetProposedData))
            {
                // Groups are selected only by the validation type of their first document, which
                // acts as the group header; groups needing manual correction are left untouched.
                IList<DQToolFailureGroup> issueGroup = IssueDocumentHolderService.GetIssueGroups(int.Parse(Resources.PlugInId))
                    .Where(g => g.Documents[0].Validation.ValidationType == DQToolValidationType.IncorrectAutoFix).ToList();


                foreach (DQToolFailureGroup group in issueGroup)
                {
                    // Only this header is passed to the provider; the other documents get its
                    // result afterwards in SynchronizeGroupDocuments.
                    DQToolDocumentResult document = group.Documents[0];
                    try
                    {
                        // Throws KeyNotFoundException if no scenario put the header into
                        // automationData; neither catch below handles that, so it ends the whole
                        // method.
                        var docData = automationData[document];
                        // aktualisiert die Felder, die im Szenario für die Korrektur notwendig sind im Tool
                        document.Validation.ProposedDataProvider(document, docData);
                        // Dies führt über den Provider dazu, dass der PersonenBezeichnung mittels PersonenNummer bzw PersonenId bestimmt werden kann.
                        // danach können sämtliche LösungsOptionen für eine bereits angelegte Dokumentengruppe im Tool aktualisiert werden.

                        //Fehler anzeigen, wenn die Person nicht gefunden wurde
                    }
                    catch (PersonNotFoundException)
                    {
                        // falls keine Korrektur möglich ist, müssen die Dokumente aus dem Fehlerakenzeichen raus genommen werden
                        foreach (DQToolDocumentResult doc in group.Documents)
                        {
                            // PersonNotFoundException takes the whole group out of correction:
                            // every document loses its proposals and its error marking.
                            doc.Validation.ProposedData.Clear();
                            doc.Validation.ValidationType = DQToolValidationType.None;
                        }
                        // Emptying the group and continuing skips the synchronisation step, since
                        // no document is left to copy to.
                        group.Documents.Clear();
                        continue;
                    }
                    catch (DQPlugInException e)
                    {
                        // Any other plug-in error turns only the header into a manual case;
                        // SynchronizeGroupDocuments below then gives the rest of the group the
                        // same type and no proposals.
                        document.Validation.ProposedData.Clear();
                        document.Validation.ValidationType = DQToolValidationType.IncorrectPerson;
                        // Marks the run as failed for the caller in addition to keeping the
                        // exception itself.
                        PlugInStatus.HasErrors = true;
                        PlugInStatus.PlugInExceptions.Add(e);
                    }

                    // Reached after success and after DQPlugInException, so every remaining group
                    // ends with one type, one proposal set and one error text across its
                    // documents.
                    SynchronizeGroupDocuments(document, group);
                }
            }
        }

        /// <summary>
        /// gibt true zurück, falls Anpassungen im Tool gemacht werden dürfen 
        /// Person: PERSON_KENNUMMER - Query prüft ob dem Wert eine Person zugeordnet werden kann?! 
        /// </summary>
        /// <param name="propertyName">zu prüfendes Feld</param>
        /// <param name="value">Wert des Feldes</param>
        /// <returns></returns>
        internal bool IsPreallocationValid(string propertyName, string value)
        {
            using (var scope = DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.IsPreallocationValid))
            {
                // Starts as true, so any property name other than PERSON_KENNUMMER is always
                // accepted without a lookup.
                var isValid = true;
                switch (propertyName)
                {
                    case "PERSON_KENNUMMER":
                        // A number is accepted only if the shared person layer returns a person
                        // for it; an unknown number makes the method return false.
                        if (PersonSharedLayerAccess.GetPersonByPersonNumber(value) == null)
                        {
                            isValid = false;
                        }
                        break;
                }

                scope.SetScopeReturnValue(isValid);

                return isValid;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Eigenschaften, welche für die manuelle Korrektur im Fehlergruppenkopf notwendig sind.
        /// </summary>
        /// <param name="docResult"></param>
        /// <param name="issues"></param>
        private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.AddIncorrectFields))
            {
                // Each field is added only if its column exists in the row, so different scenarios
                // yield different field sets. Dictionary.Add would throw on a repeated key, but
                // each call works on a fresh validation item.
                if (issues.ContainsKey("Kammer_PersonNr"))
                {
                    // The person number is the one entry configured with ReadWithAutoComplete
                    // preallocation.
                    var attribute = DQToolPropertyItem.CreatePropertyItem(
                        "Person:", issues["Kammer_PersonNr"],
                        true, DQToolPreallocationMode.ReadWithAutoComplete, true, 1, true, true, true);
                    // The drop-down shows number and short name, and PERSON_ID is set as the value
                    // column for this entry.
                    attribute.VisibleColumnsInManualCleansingDropDown.Add("PERSON_KENNUMMER");
                    attribute.VisibleColumnsInManualCleansingDropDown.Add("PERSON_KURZNAME");
                    attribute.ValueColumn = "PERSON_ID";
                    // The keys are the same column names used in automationData and ProposedData,
                    // PERSON_KENNUMMER and PERSON_ID.
                    docResult.Validation.IncorrectData.Add("PERSON_KENNUMMER", attribute);
                }
                // Name and ID entries carry the read values with preallocation mode None.
                if (issues.ContainsKey("Kammer_PersonBez"))
                    docResult.Validation.IncorrectData.Add("PERSON_KURZNAME", DQToolPropertyItem.CreatePropertyItem(
                        "Personenbezeichnung:", issues["Kammer_PersonBez"],
                        false, DQToolPreallocationMode.None, false, 0, true, true, false));
                if (issues.ContainsKey("Kammer_PersonID"))
                    docResult.Validation.IncorrectData.Add("PERSON_ID", DQToolPropertyItem.CreatePropertyItem(
                        "Person-Id:", issues["Kammer_PersonID"],
                        false, DQToolPreallocationMode.None, false, 0, false, false, false));
            }
        }

        /// <summary>
        /// Fehlerbilder haben im Pluginkontext die gleiche Struktur 
        /// XHDoc, DokuNr, PlugInId, XXSysID werden im registrierten Client-Plugin verwendet...
        /// </summary>
        /// <param name="issueDocument"></param>
        /// <returns></returns>
        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {
            using (var scope = DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.MapStandardFields))
            {
                DQToolDocumentResult documentResult = new DQToolDocumentResult();

                // Optional columns are copied only when present; absent ones keep the defaults of
                // a new DQToolDocumentResult.
                if (issueDocument.ContainsKey("DDCNAME"))
                    documentResult.DDCName = issueDocument["DDCNAME"];

                if (issueDocument.ContainsKey("Kammer_XHDoc"))
                    documentResult.XHDoc = issueDocument["Kammer_XHDoc"];

                if (issueDocument.ContainsKey("Kammer_UID"))
                    documentResult.UniqueDocId = issueDocument["Kammer_UID"];

                if (issueDocument.ContainsKey("Kammer_DokuNr"))
                {
                    int docNumber;
                    // A non-numeric document number is no error: TryParse leaves 0, so "A12"
                    // becomes DocumentNumber 0.
                    int.TryParse(issueDocument["Kammer_DokuNr"], out docNumber);
                    documentResult.DocumentNumber = docNumber;
                }

                // der PlugInName spielt so keine Rolle ?!
                documentResult.PlugInId = int.Parse(Resources.PlugInId);

                // Schlüssel für DDTable-Zugriff 
                if (issueDocument.ContainsKey("XXSYSID"))
                {
                    // XXSYSID is the only required column: a missing one throws, and the message
                    // can name the document because DokuNr was parsed first. A non-numeric value
                    // still passes as 0.
                    int xxsysId;
                    int.TryParse(issueDocument["XXSYSID"], out xxsysId);
                    documentResult.XXSysId = xxsysId;
                }

                else
                    throw new DQPlugInException($"Document '{documentResult.DocumentNumber}' has no xxsysid");

                scope.SetScopeReturnValue(documentResult);
                return documentResult;
            }
        }

        /// <summary>
        /// wendet die Daten des aktualisierten Headers auf alle Nachfolgedokumente an
        /// werden aufgerufen wenn, das Tool "ProvideProposedData" aufruft
        /// </summary>
        /// <param name="document"></param>
        /// <param name="group"></param>
        private void SynchronizeGroupDocuments(DQToolDocumentResult document, DQToolFailureGroup group)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.SynchronizeGroupDocuments, $"{document} - {group}"))
            {
                foreach (DQToolDocumentResult groupDocument in group.Documents)
                {
                    // The header is skipped by Guid, since it already holds the values being
                    // copied.
                    if (groupDocument.Guid != document.Guid)
                    {
                        groupDocument.Validation.ValidationType = document.Validation.ValidationType;
                        // Cleared first so that proposals left from an earlier pass do not remain
                        // next to the new ones.
                        groupDocument.Validation.ProposedData.Clear();
                        
                        // IncorrectPerson groups get no proposals, so the other documents end up
                        // as empty as the cleared header.
                        if (document.Validation.ValidationType != DQToolValidationType.IncorrectPerson)
                        {
                            foreach (KeyValuePair<string, string> proposed in document.Validation.ProposedData)
                            {
                                groupDocument.Validation.ProposedData.Add(proposed.Key, proposed.Value);
                            }
                        }

                        // IncorrectData is not copied, so each document keeps its own incorrect
                        // values while sharing the header's error text.
                        groupDocument.Validation.ErrorText = document.Validation.ErrorText;
                    }
                }
            }
        }

        /// <summary>
        /// übernimmt die Ausnahme eines Szenarios in den PlugIn-Status und protokolliert sie.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="opCode"></param>
        /// <param name="szenario"></param>
        /// <param name="documentResult"></param>
        private void HandleSzenarioException(Exception e, OPCode opCode, int szenario, DQToolDocumentResult documentResult)
        {
            using (DmsRecorder.RecordScope(OpCodes.PersonIssueManagerModule.HandleSzenarioException, $"{szenario}"))
            {
                // Every exception is kept in the shared status, whether or not the document is
                // known.
                PlugInStatus.PlugInExceptions.Add(e);
                // documentResult is null when MapStandardFields threw, so the log then says
                // unknown instead of a number.
                if (documentResult != null)
                {
                    // E.g. scenario 7, document 123 and message "x" log "Error in Szenario7 on
                    // document:123 - x".
                    DmsRecorder.RecordError(opCode,
                        string.Format("Error in Szenario{0} on document:{1} - {2}", szenario,
                            documentResult.DocumentNumber, e.Message));
                }

                else
                {
                    DmsRecorder.RecordError(opCode,
                        string.Format("Error in Szenario{0} on document: unknown - {1}", szenario,
                            e.Message));
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Sonderfehlerbehandlung für Personen|!!!|
    /// Die manuelle Korrektur wird im Typen DQToolValidationType.IncorrectPerson aufgelöst
    /// </summary>
    public class PersonNotFoundException: Exception
    {
        /// <summary>
        /// Carries only a message; SetProposedData catches this type to remove a whole group from
        /// correction instead of treating it like other plug-in errors.
        /// </summary>
        public PersonNotFoundException(string message): base(message)
        {
        }
    }
}
