/*
 * The plug-in's entry for the DQ tool host (the shortest that sets its check going): Initialize keeps the work item and
 * a status under the plug-in id, Execute runs the DeletedEreignisManager over the current batch, and the cleansing grid gets the
 * DeletedEreignisDataProvider's drop-down data, browse dialog and proposals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData
{
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData")]
    public class DeletedEreignisEntryPoint : IDQToolPlugIn
    {
        /// <summary>
        /// Null until Initialize runs. Provider and Execute both read it, so Initialize must come
        /// first.
        /// </summary>
        private WorkItem _workItem;
        private DQToolPlugInStatus _status;
        private DeletedEreignisDataProvider _provider;

        public string Description => Resources.DescriptionText;

        public string DisplayName => Resources.DisplayNameText;

        /// <summary>
        /// Parses the same resource text that Initialize hands to the status unparsed. A
        /// non-numeric value throws FormatException on every read.
        /// </summary>
        public int PlugInId => int.Parse(Resources.PlugInId);

        public string PlugInName => Resources.PlugInNameText;

        public bool IsAdminPlugIn => false;

        public bool IsClearingValuesAllowed => false;

        public DqToolPluginPriority Priority => DqToolPluginPriority.Normal;

        /// <summary>
        /// Each read returns a new empty list, so anything a caller adds to it is lost.
        /// </summary>
        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

        public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

        /// <summary>
        /// The lambda reaches Provider only when it is invoked. The empty setter ignores
        /// assignments, so the host cannot replace this delegate or the ones below.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => (p, c, f) => Provider.ProvideDmsData(p, c, f); set { } }

        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get => (p, c, f) => false; set { } }

        /// <summary>
        /// Unlike the lambdas, the method group evaluates Provider when this getter runs. Reading
        /// it before Initialize therefore creates and caches a provider that holds a null work
        /// item.
        /// </summary>
        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => Provider.OnBrowsingRequested; set { } }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => Provider.ProvideProposedData; set { } }

        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData { get => (p, c, f) => null; set { } }

        /// <summary>
        /// Created on first use and then reused, even if a later Initialize supplies another work
        /// item.
        /// </summary>
        private DeletedEreignisDataProvider Provider => _provider ?? (_provider = new DeletedEreignisDataProvider(_workItem));

        public void Initialize(WorkItem workItem)
        {
            _workItem = workItem;
            _status = new DQToolPlugInStatus(Resources.PlugInId);
        }

        /// <summary>
        /// Each call builds a new manager, but all of them share the one status object that
        /// GetPlugInStatus returns.
        /// </summary>
        public DQToolPlugInStatus Execute() => new DeletedEreignisManager(_workItem, _status).Execute();

        public DQToolPlugInStatus GetPlugInStatus() => _status;

        public bool IsPreallocationValid(string propertyName, string value) => true;
    }
}
