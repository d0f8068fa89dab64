/*
 * The plug-in's entry for the DQ tool host (the shortest that sets its checks going): Initialize keeps the work item, a
 * status under the plug-in id and the host's file-number access, Execute runs the FileNumberIssueManager's scenarios over the current
 * batch and groups the issues, and the cleansing grid gets the FileNumberDataProvider's drop-down data, browse dialog and proposals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber
{
    /// <summary>
    /// Connects the file-number check to the DQ tool host, sharing the host's
    /// IDQToolFileNumberSharedLayerAccess service between the data provider and the issue manager.
    /// The provider is built once on first use and kept. A new manager is built each time one is
    /// needed, over that same provider, the shared access and the status from Initialize. Execute
    /// runs the scenarios and then groups this plug-in's issues, and preallocation checks also go
    /// through a fresh manager. Initialize must run before Execute, before any grid callback is
    /// invoked and before ProposedDataProvider is read.
    /// </summary>
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber")]
    public class FileNumberEntryPoint : IDQToolPlugIn
    {
        private WorkItem _workItem;
        private DQToolPlugInStatus _status;
        private FileNumberDataProvider _provider;

        public string Description => Resources.DescriptionText;

        public string DisplayName => Resources.DisplayNameText;

        public int PlugInId => int.Parse(Resources.PlugInId);

        public string PlugInName => Resources.PlugInNameText;

        public bool IsAdminPlugIn => false;

        public bool IsClearingValuesAllowed => false;

        public DqToolPluginPriority Priority => DqToolPluginPriority.Normal;

        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

        public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => (p, c, f) => Provider.ProvideDmsData(p, c, f); set { } }

        /// <summary>
        /// Unlike the other two plug-ins, the size check is left to the provider, resolved when the
        /// host calls it.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get => (p, c, f) => Provider.IsDmsProviderDataToLarge(p, c, f); set { } }

        /// <summary>
        /// Wrapped in a lambda, so Provider is first touched when the host opens the browse dialog,
        /// not when it reads the property.
        /// </summary>
        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => (p, f) => Provider.OnBrowsingRequested(p, f); set { } }

        /// <summary>
        /// A method-group conversion reads Provider as soon as the property is read, building the
        /// provider at that point if it does not exist yet.
        /// </summary>
        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => Provider.ProvideProposedData; set { } }

        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData { get => (p, c, f) => null; set { } }

        /// <summary>
        /// Fetched from the service container on every access, not cached.
        /// </summary>
        private IDQToolFileNumberSharedLayerAccess SharedLayerAccess => _workItem.Services.Get<IDQToolFileNumberSharedLayerAccess>();

        /// <summary>
        /// Keeps the shared-access instance present at first use. A later change in the service
        /// container does not reach the cached provider.
        /// </summary>
        private FileNumberDataProvider Provider => _provider ?? (_provider = new FileNumberDataProvider(SharedLayerAccess, _workItem));

        /// <summary>
        /// A new manager on every read, so nothing held by one manager carries into the next call
        /// except through the shared provider and status.
        /// </summary>
        private FileNumberIssueManager Manager => new FileNumberIssueManager(_workItem, Provider, SharedLayerAccess, _status);

        public void Initialize(WorkItem workItem)
        {
            _workItem = workItem;
            _status = new DQToolPlugInStatus(Resources.PlugInId);
        }

        public DQToolPlugInStatus Execute()
        {
            // Groups are created only after all scenarios have run. An exception from a scenario
            // reaches the host unwrapped and skips the grouping.
            Manager.ExecuteAllScenarios();
            _workItem.Services.Get<IDQToolIssueDocumentHolderService>().CreateIssueGroups(PlugInId);
            return _status;
        }

        public DQToolPlugInStatus GetPlugInStatus() => _status;

        /// <summary>
        /// Each call builds a fresh manager, so validating many values builds many managers over
        /// the same provider.
        /// </summary>
        public bool IsPreallocationValid(string propertyName, string value) => Manager.IsPreallocationValid(propertyName, value);
    }
}
