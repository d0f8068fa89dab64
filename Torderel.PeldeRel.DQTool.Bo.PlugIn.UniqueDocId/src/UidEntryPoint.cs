/*
 * Exposes the membership-identifier check to the data-quality tool through the IDQToolPlugIn
 * contract and hands the real work to a ValidationStrategy. The host passes a WorkItem to
 * Initialize, which stores it and builds the strategy. Execute and GetPlugInStatus then go to that
 * same strategy instance, so the status gathered during a run is what a later status query
 * returns. The other members answer the contract with fixed values: no preallocation, no browsing
 * data, an empty DMS data set, and no extra grid fields or dependencies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.Framework.WorkItemModel;

// ReSharper disable once CheckNamespace

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId
{
    /// <summary>
    ///     DQ Tool plug-in class
    /// </summary>
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId")]
    public sealed class UidEntryPoint : IDQToolPlugIn
    {
        #region private

        /// <summary>
        /// Built on the first read of Strategy and kept for the life of this object, so every
        /// Execute and status call shares one strategy and its status.
        /// </summary>
        private ValidationStrategy _strategy;

        /// <summary>
        /// Set only by Initialize; the strategy reads it once, in its constructor, not on each
        /// call.
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        ///     Returns the strategy.
        /// </summary>
        private ValidationStrategy Strategy => _strategy ??= new ValidationStrategy(WorkItem);

        #endregion

        #region public

        /// <inheritdoc />
        public string Description => Resource.DescriptionText;

        /// <inheritdoc />
        public string DisplayName => Resource.DisplayNameText;

        /// <inheritdoc />
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            // Assignments are ignored; the getter always hands out ProvideDmsData, which yields an
            // empty DataSet.
            get => ProvideDmsData;
            set { }
        }

        /// <inheritdoc />
        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            // Always reports that the data fits, so the host never treats this plug-in's DMS data
            // as too large.
            get => IsDataToLarge;
            set { }
        }

        /// <inheritdoc />
        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            // Browsing is answered by StartBrowsing, which returns null rather than a DataSet.
            get => StartBrowsing;
            set { }
        }

        /// <inheritdoc />
        public int PlugInId => 103;

        /// <inheritdoc />
        public string PlugInName => Resource.PlugInNameText;

        /// <inheritdoc />
        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider
        {
            // Proposed data is not filled in here; findings reach the tool through the issue
            // documents that ValidationStrategy registers.
            get => ProvideProposedData;
            set { }
        }

        /// <inheritdoc />
        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            get => GetPreallocationData;
            set { }
        }

        /// <inheritdoc />
        public bool IsAdminPlugIn => true;

        /// <inheritdoc />
        public bool IsClearingValuesAllowed => false;

        /// <inheritdoc />
        public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

        /// <inheritdoc />
        public void Initialize(WorkItem workItem)
        {
            // WorkItem must be set before Strategy is first read, because the strategy captures it
            // in its constructor. If Execute or GetPlugInStatus ran before Initialize, the cached
            // strategy would keep a null work item.
            WorkItem = workItem;
            Strategy.Initialize();
        }

        /// <inheritdoc />
        /// ReSharper disable once UnusedParameter.Global
        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            // No field is preallocated, so every request yields null.
            return null;
        }

        /// <inheritdoc />
        public DQToolPlugInStatus Execute()
        {
            // Exceptions raised during the checks reach the host as DQPlugInException, after the
            // status has been marked with errors.
            return Strategy.Execute();
        }

        /// <inheritdoc />
        public DQToolPlugInStatus GetPlugInStatus()
        {
            // Returns the status object that Execute filled, or a newly created one if Execute has
            // not run yet.
            return Strategy.GetStatus();
        }

        /// <summary>
        ///     Returns whether the data is too large for the provider.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="changedProperty"></param>
        /// <param name="filledControls"></param>
        /// <returns></returns>
        /// ReSharper disable once UnusedParameter.Global
        private bool IsDataToLarge(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return false;
        }

        /// ReSharper disable UnusedParameter.Global
        /// <inheritdoc />
        public bool IsPreallocationValid(string propertyName, string value)
        {
            // Every proposed preallocation value is accepted.
            return true;
        }

        /// ReSharper restore UnusedParameter.Global

        /// <inheritdoc />
        public DqToolPluginPriority Priority => DqToolPluginPriority.Verification;

        /// <inheritdoc />
        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

        /// <summary>
        ///     Returns the dms data for the provider.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="changedProperty"></param>
        /// <param name="filledControls"></param>
        /// <returns></returns>
        private DataSet ProvideDmsData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return new DataSet();
        }

        /// <summary>
        ///     Provides the data for the browsing of the plug in.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="filledControls"></param>
        /// <returns></returns>
        /// ReSharper disable once UnusedParameter.Local
        private DataSet StartBrowsing(string properties, IDictionary<string, string> filledControls)
        {
            return null;
        }

        /// <summary>
        ///     Provides the proposed data.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dic"></param>
        private void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> dic)
        {
        }

        #endregion public
    }
}
