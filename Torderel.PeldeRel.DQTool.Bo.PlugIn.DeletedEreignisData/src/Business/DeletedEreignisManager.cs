/*
 * Runs the deleted-event check: it reads via SQL the archive documents whose event no longer
 * exists and turns each row into a cleansable issue. Each issue carries the old event fields as
 * incorrect data and a proposal callback that offers valid events. Every issue goes to the shared
 * issue document holder, which then groups all of them by plug-in id. All helpers are built lazily
 * from the WorkItem on first use. Errors on a single document are collected in the shared Status,
 * and the loop goes on with the next row. A second, LINQ-based path builds default results from
 * the registered index configs and marks them in the same way.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Linq;

using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Business
{
    /// <summary>
    /// Holds the state of one check run: the WorkItem, the caller's status and the registered index
    /// configs.
    /// </summary>
    public class DeletedEreignisManager
    {
        #region Privater Code

        #region Privates Attribut

        /// <summary>
        /// Id des CheckPlugIns
        /// </summary>
        private int PlugInId => int.Parse(Properties.Resources.PlugInId);

        /// <summary>
        /// Wir nutzen hier die DataProvider des Checks, da die angebotene Funktionalität auch 
        /// für unseren Check mit nutzbar ist
        /// </summary>
        private DeletedEreignisDataProvider _dataProvider;
        /// <summary>
        /// Built on first access and then reused for every issue, so all results share one provider
        /// instance for their proposals.
        /// </summary>
        private DeletedEreignisDataProvider DataProvider
        {
            get { return _dataProvider ?? (_dataProvider = new DeletedEreignisDataProvider(WorkItem)); }
        }

        /// <summary>
        /// Workitem über App-Komponente bekannt
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Comes from the caller and is shared with it: data reads get it, per-document exceptions
        /// are added to it, and Execute returns it.
        /// </summary>
        private DQToolPlugInStatus Status { get; set; }

        /// <summary>
        /// Resolved from the WorkItem services on first use; issues are stored there under the
        /// plug-in id.
        /// </summary>
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        /// <summary>
        /// Enhält auftretende Fehler, welche nachher im AN an den User angezeigt werden
        /// </summary>
        private IDQToolIssueDocumentHolderService IssueDocumentHolder => _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());

        /// <summary>
        /// Zugriff per SQL
        /// </summary>
        private Data.DataBaseAccess _dataBaseAccess;
        /// <summary>
        /// The SQL access returns each affected document as a dictionary of column name to string
        /// value.
        /// </summary>
        private Data.DataBaseAccess DataBaseAccess => _dataBaseAccess ?? (_dataBaseAccess = new Data.DataBaseAccess(WorkItem));


        /// <summary>
        /// Zugriff für Linq2Sql
        /// </summary>
        private Data.DeletedEreignisDataBaseAccess _dataBaseAccessLinq;

        /// <summary>
        /// The LINQ access reads the mapping metadata and the event relation rows as typed index
        /// tables.
        /// </summary>
        private Data.DeletedEreignisDataBaseAccess DataBaseAccessLinq => _dataBaseAccessLinq ?? (_dataBaseAccessLinq = new Data.DeletedEreignisDataBaseAccess(WorkItem));

        private DeletedEreignisCleanser _cleanser;
        private DeletedEreignisCleanser Cleanser => _cleanser ?? (_cleanser = new DeletedEreignisCleanser(WorkItem));

        /// <summary>
        /// Holds at most one config per Type, because AddSupportedConfigs skips duplicates; the
        /// lookup in GetDefaultDocumentResultsForIssueDocuments relies on that.
        /// </summary>
        private IList<IndexConfig> _supportedConfigs = new List<IndexConfig>();

        private IDQToolDocumentResultFactory _dqToolDocumentResultFactory;
        private IDQToolDocumentResultFactory DqDocumentResultFactory => _dqToolDocumentResultFactory ?? (_dqToolDocumentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>());

        #endregion

        #endregion
        /// <summary>
        /// Konstruktor, benötigt das WorkItem und den PlugInStatus
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="status"></param>
        public DeletedEreignisManager(WorkItem workItem, DQToolPlugInStatus status)
        {
            // Must be set before any lazy property is read, since every helper and service is
            // built from it.
            WorkItem = workItem;
            Status = status;
        }

        /// <summary>
        /// Führt den Check durch
        /// </summary>
        /// <returns></returns>
        public DQToolPlugInStatus Execute()
        {
            using (var scope = DmsRecorder.RecordScope(OpCodeConstatns.Reason, DeletedEreignisManagerModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                try
                {
                    // Registers the Document config before searching; repeated calls on the same
                    // instance don't add a second entry for the same type.
                    AddSupportedConfigs(new DataModel.DocumentConfig(DataBaseAccessLinq.ReadMetaType(typeof(DataModel.Document)), typeof(DataModel.Document)));
                  
                    this.FindIssueEntriesBySql();

                    // Runs only after all issues have been added, so the groups cover the complete
                    // result set.
                    IssueDocumentHolder.CreateIssueGroups(PlugInId);
                }
                catch (DQPlugInException plugInException)
                {
                    // Only DQPlugInException is wrapped; other exception types propagate
                    // unchanged, and per-document errors are already caught inside
                    // FindIssueEntriesBySql.
                    throw new DQPlugInException("Error while executing dataanalysis check inner exception", plugInException);
                }
                scope.SetScopeReturnValue(Status);
                return Status;
            }
        }
        /// <summary>
        /// Ruft die betroffenen Dokumente aus der Datenbank ab und legt dafür Issues an.
        /// </summary>
        internal void FindIssueEntriesBySql()
        {
            using (var scope = DmsRecorder.RecordScope(OpCodeConstatns.Reason, DeletedEreignisManagerModule.FindIssueEntriesBySql, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Each row maps column names such as Kammer_XXSYSID to their string values.
                var szenarioDocuments = DataBaseAccess.ReadSzenarioDeletedEreignis(Status);
                var issueKey = Properties.Resources.DeletedEreignisDocuments;
                foreach (var issueDocument in szenarioDocuments)
                {
                    // Stays null if MapStandardFields throws, so the error handler then logs the
                    // document as unknown.
                    DQToolDocumentResult result = null;
                    try
                    {
                        result = MapStandardFields(issueDocument);

                        var value = new DQToolValidationItem();
                        result.Validation = value;

                        // Hands over the shared provider's method, which can be called later to
                        // offer valid replacement events.
                        result.Validation.ProposedDataProvider = DataProvider.ProvideProposedData;

                        // Must follow the Validation assignment, because the incorrect fields are
                        // written into result.Validation.IncorrectData.
                        AddIncorrectFields(result, issueDocument);

                        result.IssueKeys.Add(issueKey);
                        value.ValidationType = DQToolValidationType.Cleansable;
                        // The indexer throws if the row has no Kammer_EreignisKuerzel; that lands
                        // in the catch below. For the value X1 the text reads: Ereignis 'X1'
                        // existiert nicht.
                        value.ErrorText = "Ereignis '" + issueDocument["Kammer_EreignisKuerzel"] + "' existiert nicht";
                        // Reached only when every earlier step succeeded, so a failing row is
                        // never added as a half-filled issue.
                        IssueDocumentHolder.AddIssueDocument(int.Parse(Properties.Resources.PlugInId), result);
                    }
                    catch (System.Exception exception)
                    {
                        // Scenario 7 only labels the log entry; the exception is recorded and the
                        // loop continues with the next row.
                        this.HandleSzenarioException(exception, DeletedEreignisManagerModule.FindIssueEntriesBySql, 7, result);
                    }

                }
            }
        }

        /// <summary>
        /// Ordnet die Standardfelder im Document Objekt den Werten zu
        /// </summary>
        /// <param name="issueDocument"></param>
        /// <returns></returns>
        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {
            using (var scope = DmsRecorder.RecordScope(OpCodeConstatns.Reason, DeletedEreignisManagerModule.MapStandardFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var result = new DQToolDocumentResult();

                // Optional columns that are absent leave the result's defaults untouched.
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
                    // TryParse yields 0 for a non-numeric value such as 12a instead of throwing.
                    int.TryParse(issueDocument["Kammer_DokuNr"], out int dokuNr);
                    result.DocumentNumber = dokuNr;
                }

                result.PlugInId = int.Parse(Properties.Resources.PlugInId);

                // XXSYSID is the only required column; if it is missing, the exception below is
                // caught by FindIssueEntriesBySql and the row is skipped.
                if (issueDocument.ContainsKey("Kammer_XXSYSID"))
                {
                    int.TryParse(issueDocument["Kammer_XXSYSID"], out int xxSysId);
                    result.XXSysId = xxSysId;
                }
                else
                {
                    // The message uses the document number mapped above, or 0 if that column was
                    // absent or not numeric.
                    throw new DQPlugInException($"Document '{result.DocumentNumber}' has no xxsysid");
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        private void AddSupportedConfigs(IndexConfig indexConfig)
        {
            // The first config registered for a Type wins; later ones with the same Type are
            // ignored.
            if (_supportedConfigs.Where(x => x.Type == indexConfig.Type).Count() == 0)
            {
                _supportedConfigs.Add(indexConfig);
            }
        }

        private IList<DQToolDocumentResult> GetDefaultDocumentResultsForIssueDocuments(IList<IndexTable> issues)
        {
            IList<DQToolDocumentResult> defaultResults = new List<DQToolDocumentResult>();
            foreach (var document in issues)
            {
                // Only documents whose runtime type has exactly one registered config get a
                // default result; others are left out without notice.
                if (_supportedConfigs.Where(x => x.Type == document.GetType()).Count() == 1)
                {
                    var indexConfig = _supportedConfigs.Where(x => x.Type == document.GetType()).FirstOrDefault();
                    defaultResults.Add(DqDocumentResultFactory.GetDefaultDocumentResult(indexConfig, document, PlugInId));
                }
            }
            return defaultResults;
        }

        private IList<DQToolDocumentResult> DoScenarioDocumentEreignisRelation()
        {
            // Reads the relation rows through LINQ, builds factory defaults for them, then marks
            // each one as a deleted-event issue.
            var issues = DataBaseAccessLinq.ReadEreignisRelation(Status);
            var defaultResults = GetDefaultDocumentResultsForIssueDocuments(issues);
            ModifyDocumentScenario(defaultResults);

            return defaultResults;
        }

        private void ModifyDocumentScenario(IList<DQToolDocumentResult> results)
        {
            var issueKey = Properties.Resources.DeletedEreignisDocuments;
            foreach (var result in results)
            {
                result.Validation.ValidationType = DQToolValidationType.Cleansable;
                // Expects the factory to have filled IncorrectData under EREIGNIS_KÜRZEL; a
                // missing key throws out of this method, since nothing here catches it.
                result.Validation.ErrorText = "Ereignis " + result.Validation.IncorrectData["EREIGNIS_KÜRZEL"].Value + " existiert nicht";
                result.IssueKeys.Add(issueKey);
            }
        }

        /// <summary>
        /// Ergänzt falsche Felder in Document Objekt
        /// </summary>
        /// <param name="docResult"></param>
        /// <param name="issues"></param>
        private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
        {
            using (DmsRecorder.RecordScope(OpCodeConstatns.Reason, DeletedEreignisManagerModule.MapStandardFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                if (issues.ContainsKey("Kammer_EreignisKuerzel"))
                {
                    // The event abbreviation is the only field created with ByName preallocation;
                    // the other three are created with NoPreAllocation.
                    var item = DQToolPropertyItem.CreatePropertyItem("Ereignis:", issues["Kammer_EreignisKuerzel"], true, DQToolPreallocationMode.ByName, true, 1, true, true, true);
                    // These four columns are shown in the manual cleansing drop-down, and
                    // ValueColumn picks the abbreviation as the value written back.
                    item.VisibleColumnsInManualCleansingDropDown.Add("EREIGNIS_KÜRZEL");
                    item.VisibleColumnsInManualCleansingDropDown.Add("EREIGNIS_TYP");
                    item.VisibleColumnsInManualCleansingDropDown.Add("EREIGNIS_GREMIUM");
                    item.VisibleColumnsInManualCleansingDropDown.Add("EREIGNIS_JAHR");
                    item.ValueColumn = "EREIGNIS_KÜRZEL";
                    // Dictionary.Add throws on a duplicate key; each key is added once because
                    // this runs once per fresh result.
                    docResult.Validation.IncorrectData.Add("EREIGNIS_KÜRZEL", item);
                }

                if (issues.ContainsKey("Kammer_EreignisTyp"))
                {
                    docResult.Validation.IncorrectData.Add("EREIGNIS_TYP",
                    DQToolPropertyItem.CreatePropertyItem("Ereignis-Typ:", issues["Kammer_EreignisTyp"],
                        false, DQToolPreallocationMode.NoPreAllocation, false, 0, true, true, false));
                }
                if (issues.ContainsKey("Kammer_EreignisGremium"))
                {
                    docResult.Validation.IncorrectData.Add("EREIGNIS_GREMIUM",
                    DQToolPropertyItem.CreatePropertyItem("Ereignis-Gremium:", issues["Kammer_EreignisGremium"],
                        false, DQToolPreallocationMode.NoPreAllocation, false, 0, true, true, false));
                }
                if (issues.ContainsKey("Kammer_EreignisJahr"))
                {
                    docResult.Validation.IncorrectData.Add("EREIGNIS_JAHR",
                    DQToolPropertyItem.CreatePropertyItem("Ereignis-Jahr:", issues["Kammer_EreignisJahr"],
                        false, DQToolPreallocationMode.NoPreAllocation, false, 0, true, true, false));
                }
            }
        }

        /// <summary>
        /// Fügt Issues dem IssueDocumentHolderService wieder hinzu
        /// </summary>
        /// <param name="results"></param>
        private void AddIssueDocumentsInIssueDocumentHolderService(IList<DQToolDocumentResult> results)
        {
            // Each result is stored under this plug-in's id, the same id that CreateIssueGroups
            // groups by.
            foreach (var result in results)
            {
                IssueDocumentHolder.AddIssueDocument(PlugInId, result);
            }
        }

        private void HandleSzenarioException(System.Exception e, OPCode opCode, int szenario, DQToolDocumentResult documentResult)
        {
            using (DmsRecorder.RecordScope(OpCodeConstatns.Reason, DeletedEreignisManagerModule.HandleSzenarioException, $"{szenario}", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Keeping the exception in Status lets the caller see it through the status
                // returned by Execute.
                Status.PlugInExceptions.Add(e);
                // The result is null when the failure happened before MapStandardFields returned,
                // so no document number is known.
                if (documentResult != null)
                {
                    DmsRecorder.RecordError(opCode, $"Error in Szenario{szenario} on document:{ documentResult.DocumentNumber} - {e.Message}");
                }
                else
                {
                    DmsRecorder.RecordError(opCode, $"Error in Szenario{szenario} on document: unknown - {e.Message}");
                }
            }
        }
    }
}
