/*
 * Runs the deleted-client check from start to finish. Execute registers one IndexConfig each for
 * Document and Receipt and reads the rows each scenario returns from the database access. It turns
 * every row into a default result through the factory, marks it as a warning with an error text
 * and an issue key, and hands it to the issue-document holder. Then it lets the cleanser attach
 * the correction settings and asks the holder to group the issues under this plug-in's id. The
 * configs must be registered before any results are built, since rows without a matching config
 * are skipped.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Data;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Business
{
    public class DeletedMandantManager
    {
        #region private properties

        // plugin id (different for each plugin -> 
        // needed to differentiate between plugins in result view (only one result view for all plugins) )
        private const int PlugInId = 11;

        /// <summary>
        /// Set once by the constructor. All lazily resolved services and helpers below read it.
        /// </summary>
        private WorkItem WorkItem { get; set; }
        /// <summary>
        /// The status object passed in is handed to both readers and returned from Execute.
        /// </summary>
        private DQToolPlugInStatus Status { get; set; }

        /// <summary>
        /// The issue-document-holder takes the issues that have been found throughout 
        /// this plugin and stores them.
        /// </summary>
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        /// <summary>
        /// Fetched from the work item's services on first use, then cached for later calls.
        /// </summary>
        private IDQToolIssueDocumentHolderService IssueDocumentHolder
        {
            get
            {
                if (null == _issueDocumentHolderService)
                {
                    _issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>();
                }

                return _issueDocumentHolderService;
            }
        }

        /// <summary>
        /// The database-interaction class
        /// </summary>
        private DeletedMandantDataBaseAccess _dataBaseAccess;
        /// <summary>
        /// Created on first use and reused, so both scenarios and the metadata reads share one
        /// instance.
        /// </summary>
        private DeletedMandantDataBaseAccess DataBaseAccess
        {
            get
            {
                if (null == _dataBaseAccess)
                {
                    _dataBaseAccess = new DeletedMandantDataBaseAccess(WorkItem);
                }

                return _dataBaseAccess;
            }
        }

        /// <summary>
        /// The cleanser which adds the validation information and the provider of proposed data
        /// </summary>
        private DeletedMandantCleanser _cleanser;
        /// <summary>
        /// Created lazily, and the cleanser builds its own data provider when it is constructed.
        /// </summary>
        private DeletedMandantCleanser Cleanser
        {
            get
            {
                if (null == _cleanser)
                {
                    _cleanser = new DeletedMandantCleanser(WorkItem);
                }

                return _cleanser;
            }
        }

        private IDQToolDocumentResultFactory _dqToolDocumentResultFactory;
        /// <summary>
        /// Resolved from the work item's services on first use and cached.
        /// </summary>
        private IDQToolDocumentResultFactory DqDocumentResultFactory
        {
            get
            {
                if (null == _dqToolDocumentResultFactory)
                {
                    _dqToolDocumentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>();
                }
                return _dqToolDocumentResultFactory;
            }
        }

        // Cached list of supported document types
        // -> for any type there will be an IndexConfig available
        private IList<IndexConfig> _supportedConfigs = new List<IndexConfig>();

        #endregion

        /// <summary>
        /// Mandatory constructor
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="status"></param>
        public DeletedMandantManager(WorkItem workItem, DQToolPlugInStatus status)
        {
            WorkItem = workItem;
            Status = status;
        }

        /// <summary>
        /// Execute entry-point.
        /// All Issues are saved in DQToolIssueDocumentHolder and get their validation information from the Cleanser.
        /// </summary>
        /// <returns>DataMining-Status anyway!</returns>
        public DQToolPlugInStatus Execute()
        {
            // The recorder scope records the returned status.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.DataMining, DeletedMandantManagerModule.Execute))
            {
                // Only DQPlugInException is caught and wrapped, and any other exception leaves
                // Execute unchanged.
                try
                {
                    //add configs
                    AddSupportedConfigs(new DocumentConfig(DataBaseAccess.ReadMetaType(typeof(Document)), typeof(Document)));
                    // Duplicates are ignored by type, so calling Execute again keeps the configs
                    // registered by the first call.
                    AddSupportedConfigs(new ReceiptConfig(DataBaseAccess.ReadMetaType(typeof(Receipt)), typeof(Receipt)));

                    IList<DQToolDocumentResult> issueResults = new List<DQToolDocumentResult>();

                    // Info- and Warning-DDC-Results
                    issueResults = issueResults.Concat(DoScenarioDocumentMandantRelation()).ToList();
                    // Document results come first and receipt results follow, each group in the
                    // order its reader returned the rows.
                    issueResults = issueResults.Concat(DoScenarioReceiptMandantRelation()).ToList();

                    // Results are handed to the holder before the cleanser adds validation
                    // settings, and CreateIssueGroups runs only after both steps.
                    AddIssueDocumentsInIssueDocumentHolderService(issueResults);

                    //Fill in Detailinformation, like use mandant
                    Cleanser.AddValidationInformationToDocumentResults(issueResults);

                    //CreateIssueGroups for Result finder
                    IssueDocumentHolder.CreateIssueGroups(PlugInId);
                }
                catch (DQPlugInException e)
                {
                    // The original exception is kept as the inner exception of the new one.
                    throw new DQPlugInException(@"Error while executing dataanalysis check inner exception", e);
                }
                scope.SetScopeReturnValue(Status);
                return Status;
            }
        }

        private void AddSupportedConfigs(IndexConfig indexConfig)
        {
            // Keeps at most one config per type, and the lookup in
            // GetDefaultDocumentResultsForIssueDocuments relies on this.
            if (_supportedConfigs.Where(x => x.Type == indexConfig.Type).Count() == 0)
            {
                _supportedConfigs.Add(indexConfig);
            }
        }

        /// <summary>
        /// Get the default documentResult of the given issues
        /// </summary>
        /// <param name="issues"></param>
        /// <returns></returns>
        private IList<DQToolDocumentResult> GetDefaultDocumentResultsForIssueDocuments(
            IList<IndexTable> issues)
        {
            IList<DQToolDocumentResult> documentResults = new List<DQToolDocumentResult>();
            foreach (IndexTable document in issues)
            {
                // The comparison uses the exact runtime type, so a row whose type derives from
                // Document or Receipt matches no config and produces no result. Because duplicates
                // are never added, the count is either 0 or 1.
                if (_supportedConfigs.Where(x => x.Type == document.GetType()).Count() == 1)
                {
                    IndexConfig indexedConfig = _supportedConfigs.Where(x => x.Type == document.GetType()).FirstOrDefault();
                    // The factory builds the result from the config's column metadata and the row,
                    // tagged with this plug-in's id.
                    documentResults.Add(DqDocumentResultFactory.GetDefaultDocumentResult(indexedConfig, document, PlugInId));
                }
            }

            return documentResults;
        }


        /// <summary>
        /// Returns the relation-scenario Document - Mandant
        /// </summary>
        /// <returns>IList of DocumentResults regarding invalid I_ARCHIV.Mandant</returns>
        private IList<DQToolDocumentResult> DoScenarioDocumentMandantRelation()
        {
            // Reads the I_ARCHIV rows for this scenario, passing Status to the reader, and then
            // builds and marks their results.
            IList<IndexTable> issues = DataBaseAccess.ReadMandantRelation(Status);
            IList<DQToolDocumentResult> issueResults = GetDefaultDocumentResultsForIssueDocuments(issues);
            ModifyDocumentScenario(issueResults);
            return issueResults;
        }

        /// <summary>
        ///  This method should modify the documentResults by counter-information
        /// </summary>
        /// <param name="results"></param>
        private void ModifyDocumentScenario(IList<DQToolDocumentResult> results)
        {

            // The same issue key is added to every document result, which separates them from the
            // receipt results added under a different key.
            string issueKey = Resources.DeletedMandantDocuments;
            foreach (DQToolDocumentResult result in results)
            {
                result.Validation.ValidationType = DQToolValidationType.Warning;
                // The text is built from the current value of the MANDANT_NR entry, so a value of
                // 123 gives "Mandant 123 existiert nicht".
                result.Validation.ErrorText = @"Mandant " + result.Validation.IncorrectData[@"MANDANT_NR"].Value + @" existiert nicht";
                result.IssueKeys.Add(issueKey);
            }
        }

        /// <summary>
        /// Returns the relation-scenario Receipt - Mandant
        /// </summary>
        /// <returns>IList of DocumentResults regarding invalid I_BELEG.Mandant</returns>
        private IList<DQToolDocumentResult> DoScenarioReceiptMandantRelation()
        {
            // Same steps as the document scenario, but the rows come from the receipt reader.
            IList<IndexTable> issues = DataBaseAccess.ReadMandantRelationReceipt(Status);
            IList<DQToolDocumentResult> issueResults = GetDefaultDocumentResultsForIssueDocuments(issues);
            ModifyReceiptScenario(issueResults);
            return issueResults;
        }

        /// <summary>
        ///  This method should modify the documentResults by counter-information
        /// </summary>
        /// <param name="results"></param>
        private void ModifyReceiptScenario(IList<DQToolDocumentResult> results)
        {

            // The receipt issue key is taken from the plug-in's resources.
            string issueKey = Resources.DeletedMandantReceipts;
            foreach (DQToolDocumentResult result in results)
            {
                result.Validation.ValidationType = DQToolValidationType.Warning;
                // Uses the same text pattern as documents, taken from the receipt's MANDANT_NR
                // value.
                result.Validation.ErrorText = @"Mandant " + result.Validation.IncorrectData[@"MANDANT_NR"].Value + @" existiert nicht";
                result.IssueKeys.Add(issueKey);
            }
        }

        /// <summary>
        /// Adda all document-results to issuedocumentholderservice
        /// </summary>
        /// <param name="results"></param>
        private void AddIssueDocumentsInIssueDocumentHolderService(IList<DQToolDocumentResult> results)
        {
            foreach (DQToolDocumentResult documentResult in results)
            {
                // Every result is registered under the same plug-in id that CreateIssueGroups uses
                // later.
                IssueDocumentHolder.AddIssueDocument(PlugInId, documentResult);
            }
        }
    }
}
