/*
 * Runs the identifier checks against the chamber membership table and registers each finding once
 * with the tool's issue document holder. Execute first confirms that the table exists. It then
 * gathers findings from three data-access queries, in a fixed order, into one list, turns them
 * into documents through UIDPrinciples, and adds those whose key is not yet held. The status,
 * principles, data access and holder service are each created lazily on first use and then reused
 * for every later call. Every step runs inside a recorder scope tagged with its
 * ValidationStrategyModule operation code.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId
{
    /// <summary>
    ///     Runs the checks of the membership identifiers and collects the issue documents.
    /// </summary>
    public class ValidationStrategy
    {
        #region private

        /// <summary>
        /// Name of the table whose presence decides whether any check runs; when it is missing,
        /// Execute skips straight to building issue groups.
        /// </summary>
        private const string MembershipTable = "I_KAMMER";

        /// <summary>
        /// Source name passed to every recorder scope opened here.
        /// </summary>
        private const string RecorderSource = "Torderel.PeldeRel.DQTool.PlugIn";

        /// <summary>
        /// Created once by PlugInStatus and never replaced, so exceptions and the HasErrors flag
        /// from one Execute stay visible to later runs and to GetStatus.
        /// </summary>
        private DQToolPlugInStatus _plugInStatus;

        private UIDPrinciples _principles;

        private UIDDataAccess _dataAccess;

        private IDQToolIssueDocumentHolderService _documentHolder;

        /// <summary>
        /// Fixed in the constructor; the data access and the holder service are resolved from it
        /// lazily.
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        ///     Returns the status of the plug-in.
        /// </summary>
        private DQToolPlugInStatus PlugInStatus => _plugInStatus ??= new DQToolPlugInStatus(Resource.PlugInId, 500000);

        /// <summary>
        ///     Returns the principles that create the validation items.
        /// </summary>
        private UIDPrinciples UidPrinciples => _principles ??= new UIDPrinciples();

        /// <summary>
        ///     Returns the data access.
        /// </summary>
        private UIDDataAccess UidDataAccess => _dataAccess ??= new UIDDataAccess(WorkItem);

        /// <summary>
        ///     Returns the service holding the issue documents.
        /// </summary>
        private IDQToolIssueDocumentHolderService DocumentHolder => _documentHolder ??= WorkItem.Services.Get<IDQToolIssueDocumentHolderService>();

        #endregion

        #region public

        /// <summary>
        ///     Creates the strategy for the given work item.
        /// </summary>
        /// <param name="workItem"></param>
        public ValidationStrategy(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        ///     Initializes the strategy.
        /// </summary>
        public void Initialize()
        {
            InitPlugInStatus();
        }

        /// <summary>
        ///     Runs all checks and returns the status of the plug-in.
        /// </summary>
        /// <returns></returns>
        public DQToolPlugInStatus Execute()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.Execute, "", RecorderSource, this))
            {
                InitPlugInStatus();
                try
                {
                    // GetExistingTables returns either a list holding only the membership table or
                    // an empty list, so this test is the same as asking whether that table exists.
                    if (GetExistingTables().Contains(MembershipTable))
                    {
                        // The malformed-identifier findings start the list and the other two
                        // checks append to it, so this is the order handed to
                        // CreateValidationItems.
                        List<KeyValuePair<DQToolDocumentResult, string>> issueDocuments = CheckCorrectUiD();
                        // Each check catches a DQPlugInException from its query and returns an
                        // empty list, so one failing query does not stop the others; any other
                        // exception type ends the run.
                        issueDocuments.AddRange(CheckEmptyUiD());
                        issueDocuments.AddRange(CheckMultipleUiD());
                        SetProposedData(issueDocuments);
                    }

                    // Issue groups are built even when the membership table is absent. int.Parse
                    // of the resource id throws FormatException if the resource text is not
                    // numeric, and the general catch below wraps that exception.
                    DocumentHolder.CreateIssueGroups(int.Parse(Resource.PlugInId));
                }
                catch (DQPlugInException exception)
                {
                    // Plug-in exceptions are stored in the status and rethrown unchanged, without
                    // a second wrap.
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                    throw;
                }
                catch (Exception exception)
                {
                    // Other exceptions are stored in the status and the recorder. They are then
                    // rethrown as a DQPlugInException whose message fills the EXC00002 template
                    // with the original message and keeps the original as the inner exception.
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(ValidationStrategyModule.Execute, exception);
                    throw new DQPlugInException(string.Format(Resource.EXC00002, exception.Message), exception);
                }

                // Reached only on success; a thrown exception leaves the scope without a return
                // value.
                scope.SetScopeReturnValue(PlugInStatus);
                return PlugInStatus;
            }
        }

        /// <summary>
        ///     Returns the status of the plug-in.
        /// </summary>
        /// <returns></returns>
        public DQToolPlugInStatus GetStatus()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.GetStatus, "", RecorderSource, this))
            {
                // Read-only: reports whatever the shared status holds, without running any check.
                scope.SetScopeReturnValue(PlugInStatus);
                return PlugInStatus;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Records entry into status initialization; the status object itself is neither created
        /// nor reset here.
        /// </summary>
        private void InitPlugInStatus()
        {
            using (DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.InitPlugInStatus, "", RecorderSource, this))
            {
            }
        }

        private IList<string> GetExistingTables()
        {
            IList<string> tables = new List<string>();
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.GetExistingTables, "", RecorderSource, this))
            {
                // The system manager is fetched from the work item's services on each call rather
                // than cached.
                if (WorkItem.Services.Get<IDQToolSystemManager>().ExistsTable(MembershipTable))
                {
                    tables.Add(MembershipTable);
                }

                scope.SetScopeReturnValue(tables);
                return tables;
            }
        }

        private List<KeyValuePair<DQToolDocumentResult, string>> CheckMultipleUiD()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.CheckMultipleUiD, "", RecorderSource, this))
            {
                List<KeyValuePair<DQToolDocumentResult, string>> result = new List<KeyValuePair<DQToolDocumentResult, string>>();
                try
                {
                    // If the query throws DQPlugInException, the initial empty list is returned
                    // instead, the message is recorded and the exception is stored in the status.
                    result = UidDataAccess.ExecuteMultipleUidQuery();
                }
                catch (DQPlugInException exception)
                {
                    DmsRecorder.RecordError(ValidationStrategyModule.CheckMultipleUiD, exception.Message);
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        private List<KeyValuePair<DQToolDocumentResult, string>> CheckEmptyUiD()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.CheckEmptyUiD, "", RecorderSource, this))
            {
                List<KeyValuePair<DQToolDocumentResult, string>> result = new List<KeyValuePair<DQToolDocumentResult, string>>();
                try
                {
                    // Same fallback as the multiple check: an empty list on DQPlugInException.
                    result = UidDataAccess.ExecuteEmptyOrNullUidQuery();
                }
                catch (DQPlugInException exception)
                {
                    DmsRecorder.RecordError(ValidationStrategyModule.CheckEmptyUiD, exception.Message);
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        private List<KeyValuePair<DQToolDocumentResult, string>> CheckCorrectUiD()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.CheckCorrectUiD, "", RecorderSource, this))
            {
                List<KeyValuePair<DQToolDocumentResult, string>> result = new List<KeyValuePair<DQToolDocumentResult, string>>();
                try
                {
                    // Same fallback: an empty list on DQPlugInException.
                    result = UidDataAccess.ExecuteUidNotCorrectQuery();
                }
                catch (DQPlugInException exception)
                {
                    DmsRecorder.RecordError(ValidationStrategyModule.CheckCorrectUiD, exception.Message);
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        private void SetProposedData(List<KeyValuePair<DQToolDocumentResult, string>> issueDocuments)
        {
            using (DmsRecorder.RecordScope(Reasons.Input, ValidationStrategyModule.SetProposedData, "", RecorderSource, this, issueDocuments))
            {
                try
                {
                    // Parsed once here rather than per document; a non-numeric resource throws
                    // FormatException, which escapes this method's catch and reaches Execute.
                    int plugInId = int.Parse(Resource.PlugInId);
                    foreach (DQToolDocumentResult document in UidPrinciples.CreateValidationItems(issueDocuments))
                    {
                        // Documents are compared by a key built from XXSysId and DDCName. A key
                        // already held, whether from this run or an earlier Execute, is skipped,
                        // so if several documents share a key, only the first one is added.
                        if (!DocumentHolder.ExistsDocument(plugInId, DocumentHolder.CreateDocumentKey(document.XXSysId.ToString(), document.DDCName)))
                        {
                            DocumentHolder.AddIssueDocument(plugInId, document);
                        }
                    }
                }
                catch (DQPlugInException exception)
                {
                    // A DQPlugInException while adding stops the loop, keeps the documents already
                    // added and is only recorded, not rethrown, so Execute still builds issue
                    // groups.
                    DmsRecorder.RecordError(ValidationStrategyModule.SetProposedData, exception.Message);
                }
            }
        }

        #endregion
    }
}
