/*
 * Finds documents whose training course no longer exists and hands each one to the issue document
 * holder as an issue that is reported but not cleansed. Execute first registers the configuration
 * for the Document type, then FindIssueEntriesBySql reads one string dictionary per affected
 * document, builds a DQToolDocumentResult from it with MapStandardFields and AddIncorrectFields,
 * and adds it to the holder, and finally Execute asks the holder to create the issue groups. The
 * collaborators are created lazily from the shared WorkItem and reused for the lifetime of the
 * manager. An error on a single row is recorded in the shared Status and does not stop the
 * remaining rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Properties;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Business
{
    /// <summary>
    /// Manages everything concerning dq issues
    /// </summary>
    public class DeletedSeminarManager
    {
        /// <summary>
        /// Backing fields for the lazy properties below; each stays null until its property is
        /// first read and is then reused.
        /// </summary>
        private DeletedSeminarDataProvider _dataProvider;
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        private DataBaseAccess _dataBaseAccess;
        private DeletedSeminarDataBaseAccess _dataBaseAccessLinq;
        private DeletedSeminarCleanser _cleanser;
        private IDQToolDocumentResultFactory _dqToolDocumentResultFactory;
        /// <summary>
        /// Configurations registered through AddSupportedConfigs, holding at most one entry per
        /// Type.
        /// </summary>
        private IList<IndexConfig> _supportedConfigs = new List<IndexConfig>();

        private int PlugInId
        {
            // Parsed from the resource string on every read, and a non-numeric value makes
            // Int32.Parse throw FormatException. FindIssueEntriesBySql and MapStandardFields parse
            // the same resource directly, so all three places always agree.
            get { return Int32.Parse(Resources.PlugInId); }
        }

        /// <summary>
        /// Created on first read with the manager's WorkItem; FindIssueEntriesBySql hands its
        /// ProvideProposedData method to every issue, so all issues of one manager share this one
        /// instance.
        /// </summary>
        private DeletedSeminarDataProvider DataProvider
        { get { return _dataProvider ?? (_dataProvider = new DeletedSeminarDataProvider(WorkItem)); } }

        /// <summary>
        /// Set only by the constructor; every lazily created collaborator and every service lookup
        /// uses it.
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// The status object supplied by the caller: rows are read with it, per-row exceptions are
        /// added to it, and Execute returns this same instance.
        /// </summary>
        private DQToolPlugInStatus Status { get; set; }
        private IDQToolIssueDocumentHolderService IssueDocumentHolder
        {
            // Resolved from the WorkItem's services on first use and cached, so every issue of
            // this run goes into one holder.
            get { return _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>()); }
        }
        /// <summary>
        /// Like the properties around it, each of these builds its collaborator from the same
        /// WorkItem on first read and caches it in the backing field.
        /// </summary>
        private DataBaseAccess DataBaseAccess
        { get { return _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(WorkItem)); } }
        private DeletedSeminarDataBaseAccess DataBaseAccessLinq
        { get { return _dataBaseAccessLinq ?? (_dataBaseAccessLinq = new DeletedSeminarDataBaseAccess(WorkItem)); } }
        private DeletedSeminarCleanser Cleanser
        { get { return _cleanser ?? (_cleanser = new DeletedSeminarCleanser(WorkItem)); } }
        private IDQToolDocumentResultFactory DqDocumentResultFactory
        { get { return _dqToolDocumentResultFactory ?? (_dqToolDocumentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>()); } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="status"></param>
        public DeletedSeminarManager(WorkItem workItem, DQToolPlugInStatus status)
        {
            // Only stores the arguments; no database access or service lookup happens until
            // Execute.
            WorkItem = workItem;
            Status = status;
        }
        /// <summary>
        /// Executes the szenarios
        /// </summary>
        /// <returns></returns>
        public DQToolPlugInStatus Execute()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Infrastructure, DeletedSeminarManagerModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                try
                {
                    // Registers the metadata of the Document table, read through the LINQ access
                    // class. AddSupportedConfigs ignores it if a config for Document is already
                    // present, so calling Execute again on the same manager does not add a
                    // duplicate.
                    AddSupportedConfigs(new DocumentConfig(DataBaseAccessLinq.ReadMetaType(typeof(Document)), typeof(Document)));
                    FindIssueEntriesBySql();
                    // Runs after FindIssueEntriesBySql, so every issue document of this run is
                    // already in the holder when the groups are created.
                    IssueDocumentHolder.CreateIssueGroups(PlugInId);
                }
                catch (DQPlugInException e)
                {
                    // Only DQPlugInException is wrapped here, for failures of this type while
                    // reading the config, reading the rows or creating the groups; other exception
                    // types pass through unwrapped. Errors on individual rows never reach this
                    // point because FindIssueEntriesBySql catches them.
                    throw new DQPlugInException("Error while executing dataanalysis check inner exception", e);
                }

                // Sets the scope's return value to Status, which by now holds any exceptions
                // collected per row.
                scope.SetScopeReturnValue(Status);
                return Status;
            }
        }

        /// <summary>
        /// method to get all entries that are to choose by sql statement
        /// </summary>
        internal void FindIssueEntriesBySql()
        {
            using (DmsRecorder.RecordScope(Reasons.Infrastructure, DeletedSeminarManagerModule.FindIssueEntriesBySql, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // One dictionary per affected document, keyed by column name, such as
                // Kammer_XXSYSID or Kammer_LehrgangBez.
                IList<IDictionary<string, string>> issues = DataBaseAccess.ReadSzenarioDeletedSeminar(Status);
                // Every document of this scenario goes under the same issue key.
                string issueKey = Resources.DeletedSeminarDocuments;
                foreach (IDictionary<string, string> issueDocument in issues)
                {
                    // Declared outside the try so the catch can pass whatever was built. It stays
                    // null when MapStandardFields throws, and the error is then recorded for an
                    // unknown document.
                    DQToolDocumentResult docResult = null;
                    try
                    {
                        docResult = MapStandardFields(issueDocument);
                        // Validation must be attached before AddIncorrectFields, which writes into
                        // docResult.Validation.IncorrectData.
                        var validation = new DQToolValidationItem();
                        docResult.Validation = validation;
                        // Stores a delegate to the shared data provider's method; it is not
                        // invoked here.
                        docResult.Validation.ProposedDataProvider = DataProvider.ProvideProposedData;
                        AddIncorrectFields(docResult, issueDocument);
                        docResult.IssueKeys.Add(issueKey);
                        // Marks the issue as reported only, without automatic cleansing.
                        validation.ValidationType = DQToolValidationType.ValidationWithoutCleansing;
                        // Reads Kammer_LehrgangBez through the indexer, while AddIncorrectFields
                        // checks the key first; if the column is missing, KeyNotFoundException
                        // goes to the catch and this document is not added. For the value 'Excel
                        // Basis' the text reads Lehrgang 'Excel Basis' existiert nicht.
                        validation.ErrorText = "Lehrgang '" + issueDocument["Kammer_LehrgangBez"] + "' existiert nicht";
                        // Added last, so a row that fails at any earlier step never reaches the
                        // holder.
                        IssueDocumentHolder.AddIssueDocument(Int32.Parse(Resources.PlugInId), docResult);
                    }
                    catch (Exception e)
                    {
                        // Records the error and goes on with the next row; the scenario number is
                        // passed through to the log text.
                        HandleSzenarioException(e, DeletedSeminarManagerModule.FindIssueEntriesBySql, 7, docResult);
                    }
                }
            }
        }

        /// <summary>
        /// Map the crucial values to the DqDocumentResult
        /// </summary>
        /// <param name="issueDocument"></param>
        /// <returns></returns>
        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {
            // The scope records the built result as its return value; if the method throws, no
            // return value is set.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Infrastructure, DeletedSeminarManagerModule.MapStandardFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var docResult = new DQToolDocumentResult();
                // Optional columns are copied only when present; absent ones leave the result's
                // properties at their initial values.
                if (issueDocument.ContainsKey("DDCNAME"))
                {
                    docResult.DDCName = issueDocument["DDCNAME"];
                }
                if (issueDocument.ContainsKey("Kammer_XHDoc"))
                {
                    docResult.XHDoc = issueDocument["Kammer_XHDoc"];
                }
                if (issueDocument.ContainsKey("Kammer_UID"))
                {
                    docResult.UniqueDocId = issueDocument["Kammer_UID"];
                }
                if (issueDocument.ContainsKey("Kammer_DokuNr"))
                {
                    int documentNumber;
                    // TryParse sets documentNumber to 0 on failure, so a value such as '12a' gives
                    // DocumentNumber 0 rather than an error.
                    Int32.TryParse(issueDocument["Kammer_DokuNr"], out documentNumber);
                    docResult.DocumentNumber = documentNumber;
                }

                docResult.PlugInId = Int32.Parse(Resources.PlugInId);

                // Kammer_XXSYSID is the only required column. If it is missing the method throws,
                // but a value that is present yet unparsable, such as 'abc', still passes and
                // gives XXSysId 0.
                if (issueDocument.ContainsKey("Kammer_XXSYSID"))
                {
                    int xxSysId;
                    Int32.TryParse(issueDocument["Kammer_XXSYSID"], out xxSysId);
                    docResult.XXSysId = xxSysId;
                }
                else
                {
                    // DocumentNumber was mapped above, so the message shows it whenever
                    // Kammer_DokuNr was present; the caller's catch then records the error with
                    // docResult still null.
                    throw new DQPlugInException(String.Format("Document '{0}' has no xxsysid", docResult.DocumentNumber));
                }
                scope.SetScopeReturnValue(docResult);
                return docResult;
            }
        }

        /// <summary>
        /// Method to collect supported configs, 
        /// either from index or basefiles.
        /// Configs must be added of type IndexConfig.
        /// </summary>
        /// <param name="indexConfig"></param>
        private void AddSupportedConfigs(IndexConfig indexConfig)
        {
            // Compares only the Type: a second config for a Type already registered is dropped
            // even if its metadata differs, and the first one stays.
            if (_supportedConfigs.Where(x =>
                    x.Type == indexConfig.Type)
                    .Count() == 0)
            {
                _supportedConfigs.Add(indexConfig);
            }
        }

        /// <summary>
        /// Method to fill up the DQToolDocumentResults with 
        /// missing informations.
        /// </summary>
        /// <param name="issues"></param>
        /// <returns></returns>
        private IList<DQToolDocumentResult> GetDefaultDocumentResultsForIssueDocuments(IList<IndexTable> issues)
        {
            IList<DQToolDocumentResult> docResults = new List<DQToolDocumentResult>();
            foreach (IndexTable document in issues)
            {
                //check wich indexconfig fits on the document
                if (_supportedConfigs.Where(x =>
                    x.Type == document.GetType())
                    .Count() == 1)
                {
                    IndexConfig indexConfig = _supportedConfigs.Where(x =>
                        x.Type == document.GetType())
                        .FirstOrDefault();
                    //get the defaultdocumentresult for that indextable
                    docResults.Add(DqDocumentResultFactory.GetDefaultDocumentResult(indexConfig, document, PlugInId));
                }
            }

            return docResults;
        }

        /// <summary>
        /// Adresses and seminar relation on document files
        /// </summary>
        /// <returns></returns>
        private IList<DQToolDocumentResult> DoScenarioDocumentSeminarRelation()
        {
            IList<IndexTable> issueDocuments = DataBaseAccessLinq.ReadSeminarRelation(Status);
            IList<DQToolDocumentResult> docResults = GetDefaultDocumentResultsForIssueDocuments(issueDocuments);
            ModifyDocumentScenario(docResults);
            return docResults;
        }

        /// <summary>
        /// method to write the right szenario string in the validation
        /// </summary>
        /// <param name="results"></param>
        private void ModifyDocumentScenario(IList<DQToolDocumentResult> results)
        {
            string errorKey = Resources.DeletedSeminarDocuments;
            foreach (DQToolDocumentResult docResult in results)
            {
                docResult.Validation.ValidationType = DQToolValidationType.ValidationWithoutCleansing;
                docResult.Validation.ErrorText = "Lehrgang " + docResult.Validation.IncorrectData["LEHRGANG_SCHLUESSEL"].Value + " existiert nicht";
                docResult.IssueKeys.Add(errorKey); //put document in corresponding issue group
            }
        }
        /// <summary>
        /// Adds incorrect fields.
        /// Such undisplayed fields are only needed for dataproviding.
        /// </summary>
        /// <param name="docResult"></param>
        /// <param name="issues"></param>
        private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
        {
            using (DmsRecorder.RecordScope(Reasons.Infrastructure, DeletedSeminarManagerModule.MapStandardFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                #region LehrgangsDaten
                // Each course column becomes an entry in IncorrectData only when present in the
                // row; the dictionary keys are LEHRGANG_ column names, not the Kammer_ source
                // names.
                if (issues.ContainsKey("Kammer_LehrgangId"))
                {
                    // This is the only item created with preallocation mode FromType and a
                    // non-zero number argument; the other three use None and 0. Its drop-down
                    // lists ID, short name and year, and its ValueColumn is LEHRGANG_SCHLUESSEL, a
                    // different column from the LEHRGANG_ID key it is stored under.
                    DQToolPropertyItem propItem = DQToolPropertyItem.CreatePropertyItem("Lehrgang:", issues["Kammer_LehrgangId"], true, DQToolPreallocationMode.FromType, true, 1, true, true, true);
                    propItem.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_ID");
                    propItem.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_KURZNAME");
                    propItem.VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_JAHR");
                    propItem.ValueColumn = "LEHRGANG_SCHLUESSEL";
                    docResult.Validation.IncorrectData.Add("LEHRGANG_ID", propItem);
                }

                if (issues.ContainsKey("Kammer_LehrgangBez"))
                {
                    // Holds the same value that FindIssueEntriesBySql puts into the error text.
                    docResult.Validation.IncorrectData.Add("LEHRGANG_KURZNAME", DQToolPropertyItem.CreatePropertyItem("Lehrgangsbezeichnung:", issues["Kammer_LehrgangBez"], false, DQToolPreallocationMode.None, false, 0, true, true, false));
                }

                if (issues.ContainsKey("Kammer_LehrgangSchluessel"))
                {
                    // Key and year differ from the short name only in the last three flags, which
                    // are all false here.
                    docResult.Validation.IncorrectData.Add("LEHRGANG_SCHLUESSEL", DQToolPropertyItem.CreatePropertyItem("Lehrgang-Schluessel:", issues["Kammer_LehrgangSchluessel"], false, DQToolPreallocationMode.None, false, 0, false, false, false));
                }

                if (issues.ContainsKey("Kammer_LehrgangJahr"))
                {
                    docResult.Validation.IncorrectData.Add("LEHRGANG_JAHR", DQToolPropertyItem.CreatePropertyItem("Lehrgang-Jahr:", issues["Kammer_LehrgangJahr"], false, DQToolPreallocationMode.None, false, 0, false, false, false));
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds the given document results to the issue document holder service
        /// </summary>
        /// <param name="results"></param>
        private void AddIssueDocumentsInIssueDocumentHolderService(IList<DQToolDocumentResult> results)
        {
            foreach (DQToolDocumentResult docResult in results)
            {
                IssueDocumentHolder.AddIssueDocument(PlugInId, docResult);
            }
        }

        /// <summary>
        /// generic method to handle exceptions in szenarios
        /// </summary>
        /// <param name="e"></param>
        /// <param name="opCode"></param>
        /// <param name="szenario"></param>
        /// <param name="documentResult"></param>
        private void HandleSzenarioException(Exception e, OPCode opCode, int szenario, DQToolDocumentResult documentResult)
        {
            // The scope's extra text is the scenario number as a string, for example "7".
            using (DmsRecorder.RecordScope(Reasons.Infrastructure, DeletedSeminarManagerModule.HandleSzenarioException, "" + szenario, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // The exception is swallowed here, so adding it to Status is the only way the
                // caller of Execute sees a per-row failure.
                Status.PlugInExceptions.Add(e);
                // For scenario 7, document number 42 and message 'x', the text reads Error in
                // Szenario7 on document:42 - x; without a document result, the number is replaced
                // by 'unknown'.
                if (documentResult != null)
                {
                    DmsRecorder.RecordError(opCode, string.Format("Error in Szenario{0} on document:{1} - {2}", szenario, documentResult.DocumentNumber, e.Message));
                }
                else
                {
                    DmsRecorder.RecordError(opCode, string.Format("Error in Szenario{0} on document: unknown - {1}", szenario, e.Message));
                }
            }
        }
    }
}
