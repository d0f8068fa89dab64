/*
 * Runs the deleted-person check. Execute registers the Document index config, reads SQL rows for
 * documents that point to missing persons, and turns each row into an error result. Each result
 * carries editable person fields and a proposed-data callback, and goes to the issue document
 * holder service; the plug-in's issue groups are built after that. Collaborators are created or
 * fetched from the WorkItem on first use and then cached, so the WorkItem given to the constructor
 * must be set before any call. A failure on one row is recorded in the shared Status and logged,
 * and the loop moves on to the next row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Properties;
using Torderel.PeldeRel.DQTool.Interface;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Business
{
    public class DeletedPersonManager
    {
        /// <summary>
        /// DeletedPersonDataProvider
        /// </summary>
        private DeletedPersonDataProvider _dataProvider;

        /// <summary>
        /// Id of the plugin
        /// </summary>
        private int PlugInId => int.Parse(Resources.PlugInId);

        /// <summary>
        /// Instance of the IssueDocumentHolderService
        /// </summary>
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;

        /// <summary>
        /// Backing field for DataBaseAccess, which runs the SQL scenario query; it stays null until
        /// that property is first read.
        /// </summary>
        private DataBaseAccess _dataBaseAccess;

        /// <summary>
        /// DataBaseAccess for LINQ-Request
        /// </summary>
        private DeletedPersonDataBaseAccess _dataBaseAccessLinq;

        /// <summary>
        /// Backing field for Cleanser; the instance is built from the WorkItem on first access.
        /// </summary>
        private DeletedPersonCleanser _cleanser;

        /// <summary>
        /// Backing field for DqDocumentResultFactory; the factory is looked up once in
        /// WorkItem.Services and then reused.
        /// </summary>
        private IDQToolDocumentResultFactory _dqToolDocumentResultFactory;

        private DeletedPersonDataProvider DataProvider
        {
            get
            {
                // Built on first read. Its ProvideProposedData method is attached to every result,
                // where it serves as the source of replacement candidates for manual correction.
                return _dataProvider ?? (_dataProvider = new DeletedPersonDataProvider(WorkItem));
            }
        }

        /// <summary>
        /// Instance of the WorkItem
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Instance of the PlugInStatus
        /// </summary>
        private DQToolPlugInStatus Status { get; set; }

        /// <summary>
        /// Instance of the IssueDocumentHolderService
        /// </summary>
        private IDQToolIssueDocumentHolderService IssueDocumentHolder
        {
            get
            {
                // Resolved once from the WorkItem services and cached, so every AddIssueDocument
                // call and the final CreateIssueGroups go to the same holder instance.
                return _issueDocumentHolderService ??
                       (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
            }
        }

        /// <summary>
        /// Instance of the DataBaseAccess
        /// </summary>
        private DataBaseAccess DataBaseAccess
        {
            get
            {
                return _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(WorkItem));
            }
        }

        /// <summary>
        /// Instance of the DataBaseAccessLinq
        /// </summary>
        private DeletedPersonDataBaseAccess DataBaseAccessLinq
        {
            get
            {
                return _dataBaseAccessLinq ??
                       (_dataBaseAccessLinq = new DeletedPersonDataBaseAccess(WorkItem));
            }
        }

        /// <summary>
        /// Instance of the Cleanser
        /// </summary>
        private DeletedPersonCleanser Cleanser
        {
            get
            {
                return _cleanser ?? (_cleanser = new DeletedPersonCleanser(WorkItem));
            }
        }

        private IDQToolDocumentResultFactory DqDocumentResultFactory
        {
            get
            {
                return _dqToolDocumentResultFactory ??
                       (_dqToolDocumentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>());
            }
        }

        /// <summary>
        /// Initializes a new instance of the DeletedPersonManager class
        /// </summary>
        public DeletedPersonManager(WorkItem workItem, DQToolPlugInStatus status)
        {
            // Must not be null, because every lazy property dereferences WorkItem when it is first
            // used.
            WorkItem = workItem;
            // This same object is returned by Execute, passed to the read methods, and collects
            // each per-document exception.
            Status = status;
        }

        /// <summary>
        /// Holds index configs, with at most one per Type because AddSupportedConfigs skips
        /// duplicates. GetDefaultDocumentResultsForIssueDocuments uses it to find the config for a
        /// document's runtime type.
        /// </summary>
        private readonly IList<IndexConfig> _supportedConfigs = new List<IndexConfig>();

        /// <summary>
        /// Executes the deleted Person check
        /// </summary>
        public DQToolPlugInStatus Execute()
        {
            using (var scope = DmsRecorder.RecordScope(
                Reasons.EntryExit, DeletedPersonManagerModule.Execute))
            {
                // Per-document failures are already absorbed inside FindIssueEntriesBySql. Only a
                // DQPlugInException thrown outside that loop is wrapped here; exceptions of other
                // types pass through unwrapped.
                try
                {
                    // The order matters: register the config, then collect all documents, then
                    // group. Creating the groups before the loop finishes would leave out
                    // documents added later.
                    AddSupportedConfigs(new DocumentConfig(DataBaseAccessLinq.ReadMetaType(typeof(Document)), typeof(Document)));
                    FindIssueEntriesBySql();
                    IssueDocumentHolder.CreateIssueGroups(PlugInId);
                }
                catch (DQPlugInException exception)
                {
                    // Analysefehler auf Plugin-Ebene abfangen.
                    throw new DQPlugInException("Error while executing dataanalysis check inner exception", exception);
                }

                // The status is recorded as the trace scope's return value and then returned,
                // including any exceptions collected during the run.
                scope.SetScopeReturnValue(Status);
                return Status;
            }
        }

        /// <summary>
        /// Find the issue entries by using a sql statement
        /// </summary>
        internal void FindIssueEntriesBySql()
        {
            using (DmsRecorder.RecordScope(
                Reasons.EntryExit, DeletedPersonManagerModule.FindIssueEntriesBySql))
            {
                // Each row is a dictionary from column name to string value. Downstream code tests
                // for most columns before reading them.
                IList<IDictionary<string, string>> issues =
                    DataBaseAccess.ReadSzenarioDeletedPerson(Status);

                // Every result from this scenario gets the same issue key, so they all fall into
                // one issue group.
                var issueKey = Resources.DeletedPersonDocuments;

                foreach (var issueDocument in issues)
                {
                    // Declared outside the try so the catch can report the document number. If
                    // MapStandardFields throws, the variable stays null and the log says the
                    // document is unknown.
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        documentResult = MapStandardFields(issueDocument);
                        var validationItem = new DQToolValidationItem();
                        documentResult.Validation = validationItem;

                        documentResult.Validation.ProposedDataProvider =
                            DataProvider.ProvideProposedData;

                        // Validation must already be assigned, because AddIncorrectFields writes
                        // into docResult.Validation.IncorrectData.
                        AddIncorrectFields(documentResult, issueDocument);

                        documentResult.IssueKeys.Add(issueKey);
                        validationItem.ValidationType = DQToolValidationType.Error;

                        // Kammer_Kurzname is read without a ContainsKey check. A row without it
                        // throws here, the catch handles it, and that document is never added to
                        // the holder.
                        validationItem.ErrorText = "Person '" + issueDocument["Kammer_Kurzname"] + "' existiert nicht";

                        // Ergebnis in Document-Group einfügen.
                        IssueDocumentHolder.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
                    }
                    catch (Exception e)
                    {
                        // The 7 shows up in the log text as "Szenario7".
                        HandleSzenarioException(e, DeletedPersonManagerModule.FindIssueEntriesBySql, 7, documentResult);
                    }
                }
            }
        }

        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {

            using (var scope = DmsRecorder.RecordScope(Reasons.EntryExit,
                DeletedPersonManagerModule.MapStandardFields))
            {
                var result = new DQToolDocumentResult();

                // The DDCNAME, XHDoc, UID and DokuNr columns are optional; when one is missing,
                // its property keeps its default value.
                if (issueDocument.ContainsKey("DDCNAME"))
                {
                    result.DDCName = issueDocument["DDCNAME"];
                }
                if (issueDocument.ContainsKey("Kammer_XHDoc"))
                {
                    result.XHDoc = issueDocument["Kammer_XHDoc"];
                }
                if (issueDocument.ContainsKey("Kammer_UID"))
                {
                    result.UniqueDocId = issueDocument["Kammer_UID"];
                }
                if (issueDocument.ContainsKey("Kammer_DokuNr"))
                {
                    // TryParse does not throw: a non-numeric value such as "A12" leaves docNr at
                    // 0, so the result reports document number 0.
                    int.TryParse(issueDocument["Kammer_DokuNr"], out var docNr);
                    result.DocumentNumber = docNr;
                }
                result.PlugInId = int.Parse(Resources.PlugInId);

                // XXSYSID is the only required column, and a missing one throws. A non-numeric
                // value does not throw; it becomes 0 in the same way as the document number.
                if (issueDocument.ContainsKey("XXSYSID"))
                {
                    int.TryParse(issueDocument["XXSYSID"], out var sysId);
                    result.XXSysId = sysId;
                }
                else
                {
                    throw new DQPlugInException($"Document '{result.DocumentNumber}' has no xxsysid");
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        private void AddSupportedConfigs(IndexConfig indexConfig)
        {
            // Deduplicates by Type, so registering Document twice keeps the first config.
            if (_supportedConfigs.Where(x => x.Type == indexConfig.Type).Count() == 0)
            {
                _supportedConfigs.Add(indexConfig);
            }
        }

        private IList<DQToolDocumentResult> GetDefaultDocumentResultsForIssueDocuments(IList<IndexTable> issues)
        {
            IList<DQToolDocumentResult> results = new List<DQToolDocumentResult>();
            IndexConfig indexConfig;

            foreach (var document in issues)
            {
                // Because configs are unique per Type, this count is 0 or 1. Documents whose type
                // has no registered config are skipped and produce no result.
                if (_supportedConfigs.Count(x => x.Type == document.GetType()) == 1)
                {
                    indexConfig = _supportedConfigs.FirstOrDefault(x => x.Type == document.GetType());
                    results.Add(DqDocumentResultFactory.GetDefaultDocumentResult(indexConfig, document, PlugInId));
                }
            }

            return results;
        }

        /// <summary>
        /// This is the LINQ variant: it reads person relations, builds default results through the
        /// factory, and marks them as errors. It does not add them to the holder;
        /// AddIssueDocumentsInIssueDocumentHolderService does that.
        /// </summary>
        private IList<DQToolDocumentResult> DoScenarioDocumentPersonRelation()
        {
            var issues = DataBaseAccessLinq.ReadPersonRelation(Status);
            var results = GetDefaultDocumentResultsForIssueDocuments(issues);
            ModifyDocumentScenario(results);
            return results;
        }

        // speichere scenario in der issue definition
        private void ModifyDocumentScenario(IList<DQToolDocumentResult> results)
        {
            var issueKey = Resources.DeletedPersonDocuments;
            foreach (var result in results)
            {
                result.Validation.ValidationType = DQToolValidationType.Error;
                // IncorrectData is indexed by PERSON_ID without a check, so every result built by
                // the factory must already contain that entry.
                result.Validation.ErrorText = "Person " + result.Validation.IncorrectData["PERSON_ID"].Value + " existiert nicht";
                result.IssueKeys.Add(issueKey);
            }
        }

        private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
        {
            using (DmsRecorder.RecordScope(
                Reasons.EntryExit, DeletedPersonManagerModule.MapStandardFields))
            {
                if (issues.ContainsKey("Kammer_PersonNummer"))
                {
                    // The person number is the field that can be corrected, using autocomplete.
                    // The dropdown shows the KENNUMMER and KURZNAME columns, and ValueColumn takes
                    // the chosen value from PERSON_ID.
                    var propertyItem = DQToolPropertyItem.CreatePropertyItem("Person:", issues["Kammer_PersonNummer"], true, DQToolPreallocationMode.Autocomplete,
                        true, 1, true, true, true);
                    propertyItem.VisibleColumnsInManualCleansingDropDown.Add("PERSON_KENNUMMER");
                    propertyItem.VisibleColumnsInManualCleansingDropDown.Add("PERSON_KURZNAME");
                    propertyItem.ValueColumn = "PERSON_ID";
                    // The Add calls throw on a duplicate key. Each result is new and every key is
                    // added at most once, so that cannot happen here.
                    docResult.Validation.IncorrectData.Add("PERSON_KENNUMMER", propertyItem);
                }
                if (issues.ContainsKey("Kammer_Kurzname"))
                {
                    // The short name is added for display with different flags from the person
                    // number, and no dropdown columns are set for it.
                    docResult.Validation.IncorrectData.Add("PERSON_KURZNAME", DQToolPropertyItem.CreatePropertyItem("Kurzname:", issues["Kammer_Kurzname"], false, DQToolPreallocationMode.None,
                    false, 0, true, true, false));
                }
                if (issues.ContainsKey("Kammer_PersonId"))
                {
                    // The person id is added so the LINQ path's error text and the candidate
                    // ValueColumn can refer to the same PERSON_ID key.
                    docResult.Validation.IncorrectData.Add("PERSON_ID", DQToolPropertyItem.CreatePropertyItem("Person-Id:", issues["Kammer_PersonId"], false, DQToolPreallocationMode.None,
                    false, 0, false, false, false));
                }
            }
        }

        // Alle Issue-Documents in den IssueDocumentHolderService übergeben.
        private void AddIssueDocumentsInIssueDocumentHolderService(IList<DQToolDocumentResult> results)
        {
            foreach (var result in results)
            {
                // All results go under this plug-in's id, which is the same one Execute later
                // passes to CreateIssueGroups.
                IssueDocumentHolder.AddIssueDocument(PlugInId, result);
            }
        }

        private void HandleSzenarioException(Exception e, OPCode opCode, int szenario, DQToolDocumentResult documentResult)
        {
            using (DmsRecorder.RecordScope(
                Reasons.EntryExit, DeletedPersonManagerModule.HandleSzenarioException, $"{szenario}"))
            {
                // The exception is kept on Status, so it reaches the caller through Execute's
                // return value and is not rethrown.
                Status.PlugInExceptions.Add(e);
                // documentResult is null when MapStandardFields failed, and then the log names the
                // document as unknown.
                if (documentResult != null)
                {
                    DmsRecorder.RecordError(opCode,
                        $"Error in Szenario{szenario} on document:{documentResult.DocumentNumber} - {e.Message}");
                }
                else
                {
                    DmsRecorder.RecordError(opCode,
                        $"Error in Szenario{szenario} on document: unknown - {e.Message}");
                }
            }
        }

    }
}
