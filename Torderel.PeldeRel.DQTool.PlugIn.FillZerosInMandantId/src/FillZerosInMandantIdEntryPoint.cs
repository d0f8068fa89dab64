/*
 * The plug-in's entry for the DQ tool host: Execute reads the documents and receipts of the current batch whose client
 * id is shorter than nine characters and hands them to the IssueHandler, which proposes the id padded with zeros and
 * groups the issues. The cleansing grid gets nothing more than those proposals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Business;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Data;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId
{
    /// <summary>
    /// Initialize has to come first, since Execute and GetPlugInStatus work on the work item and
    /// the status object it creates.
    /// </summary>
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId")]
    public class FillZerosInMandantIdEntryPoint : IDQToolPlugIn
    {
        private WorkItem _workItem;
        private DQToolPlugInStatus _status;

        public string Description => Resources.DescriptionText;

        public string DisplayName => Resources.DisplayNameText;

        /// <summary>
        /// int.Parse throws a FormatException if the PlugInId resource text is not an integer.
        /// </summary>
        public int PlugInId => int.Parse(Resources.PlugInId);

        public string PlugInName => Resources.PlugInNameText;

        public bool IsAdminPlugIn => true;

        public bool IsClearingValuesAllowed => false;

        public DqToolPluginPriority Priority => DqToolPluginPriority.Medium;

        /// <summary>
        /// A fresh empty list is returned on every get, so additions made by callers are not kept.
        /// </summary>
        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

        public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

        /// <summary>
        /// Setting any of these hooks has no effect; their getters always return stubs that yield
        /// an empty DataSet, false, null, nothing, or null.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => (p, c, f) => new DataSet(); set { } }

        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get => (p, c, f) => false; set { } }

        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => (p, f) => null; set { } }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => (d, f) => { }; set { } }

        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData { get => (p, c, f) => null; set { } }

        public void Initialize(WorkItem workItem)
        {
            _workItem = workItem;
            // Calling Initialize again creates a new status, losing the exceptions and flags of
            // the previous one.
            _status = new DQToolPlugInStatus(Resources.PlugInId);
        }

        public DQToolPlugInStatus Execute()
        {
            // The recorder scope spans the whole run, including the catch, and the using closes it
            // even when the exception is rethrown.
            using (DmsRecorder.RecordScope(DataAccessModule.Execute))
            {
                try
                {
                    var dataAccess = new DataAccess(_workItem);
                    var issueHandler = new IssueHandler(_workItem);
                    // Documents are handled before receipts, and both are read with the same
                    // status window. Each gets its own DocumentConfig built from its own type, so
                    // the grid field comes from that type's marked ClientId.
                    issueHandler.HandleDocuments(dataAccess.ReadDocuments(_status), new DocumentConfig(dataAccess.ReadMetaType(typeof(Document)), typeof(Document)));
                    issueHandler.HandleReceipts(dataAccess.ReadReceipts(_status), new DocumentConfig(dataAccess.ReadMetaType(typeof(Receipt)), typeof(Receipt)));
                    // Grouping runs only once both kinds of rows have been handed over; any
                    // exception before it skips it.
                    issueHandler.HandleGroups();
                    return _status;
                }
                catch (Exception exception)
                {
                    // The status records the exception and the error flag before the rethrow.
                    // Query failures already arrive as DQPlugInException carrying the database
                    // message and pass through unchanged; any other exception is wrapped with
                    // EXC00001 and kept as the inner exception.
                    _status.PlugInExceptions.Add(exception);
                    _status.HasErrors = true;
                    throw exception as DQPlugInException ?? new DQPlugInException(Resources.EXC00001, exception);
                }
            }
        }

        public DQToolPlugInStatus GetPlugInStatus() => _status;

        /// <summary>
        /// Any preallocated value is accepted, whatever the property name.
        /// </summary>
        public bool IsPreallocationValid(string propertyName, string value) => true;
    }
}
