/*
 * Exposes the plug-in to the host data-quality tool and hands almost all real work to one
 * ValidationStrategy. The strategy is created on first use from the stored work item and then
 * kept, so the host must call Initialize before any member that reaches Strategy. Otherwise the
 * strategy is built with a null work item and keeps it. The delegate properties return methods
 * bound to this instance or to the strategy's data provider, and their setters discard whatever
 * the host assigns. Browsing, the too-large check and preallocation validation give fixed answers.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger
{
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger")]
    public sealed class ErledigerEntryPoint : IDQToolPlugIn
    {
        #region Properties
        private ValidationStrategy _strategy = null;
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Created on the first read and cached, so every later call shares the same strategy and
        /// its plug-in status.
        /// </summary>
        private ValidationStrategy Strategy
        {
            get { return _strategy ?? (_strategy = new ValidationStrategy(WorkItem)); }
        }
        #endregion

        public string DisplayName
        {
            get { return Properties.Resources.DisplayNameText; }
        }

        public string Description
        {
            get { return Properties.Resources.DescriptionText; }
        }

        public string PlugInName
        {
            get { return Properties.Resources.PlugInName; }
        }
        public int PlugInId
        {
            // The resource string is parsed on every read. A value that is not an integer throws
            // FormatException here.
            get { return int.Parse(Properties.Resources.PlugInId); }
        }
        /// <summary>
        /// Stores the work item before touching Strategy, so the strategy is created with it. The
        /// strategy then registers the archive table.
        /// </summary>
        public void Initialize(WorkItem workItem)
        {
            WorkItem = workItem;
            Strategy.Initialize();
        }

        public DQToolPlugInStatus Execute()
        {
            return Strategy.Execute();
        }

        public DQToolPlugInStatus GetPlugInStatus()
        {
            return Strategy.GetStatus();
        }

        /// <summary>
        /// The empty setter means the host cannot replace the provider. Reading always yields
        /// ProvideDmsData, which forwards to the strategy.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            get { return ProvideDmsData; }
            set { }
        }

        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get { return IsDataToLarge; }
            set { }
        }

        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get { return StartBrowsing; }
            set { }
        }

        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            get { return GetPreallocationData; }
            set { }
        }

        /// <summary>
        /// Every preallocated value is accepted, whatever the property or value.
        /// </summary>
        public bool IsPreallocationValid(string propertyName, string value)
        {
            return true;
        }

        public bool IsAdminPlugIn
        {
            get { return true; }
        }

        public bool IsClearingValuesAllowed
        {
            get { return false; }
        }

        public DqToolPluginPriority Priority
        {
            get { return DqToolPluginPriority.Normal; }
        }
        public IList<DQToolCustomField> CustomGridFields
        {
            get { return Strategy.CustomGridFields; }
        }
        /// <summary>
        /// Echoes back the value already entered for the control named by properties;
        /// changedProperty is not used. For example, properties "X" with filledControls {"X":
        /// "abc"} gives "abc", and a missing key gives null. filledControls must not be null, or
        /// ContainsKey throws.
        /// </summary>
        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            string returnValue = null;
            if (filledControls.ContainsKey(properties))
            {
                returnValue = filledControls[properties];
            }
            return returnValue;
        }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider
        {
            // Each read asks the strategy for a delegate bound to its data provider, which creates
            // the provider on first use.
            get { return Strategy.ProposedDataProvider(); }
            set { }
        }

        public IList<DQToolPlugInDependency> Dependencies
        {
            // A new empty list on each read, so the plug-in declares no dependencies.
            get { return new List<DQToolPlugInDependency>(); }
        }

        private DataSet ProvideDmsData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return Strategy.DmsDataProvider(properties, changedProperty, filledControls);
        }

        /// <summary>
        /// Returns no data, so browsing offers nothing for this plug-in.
        /// </summary>
        private DataSet StartBrowsing(string properties, IDictionary<string, string> filledControls)
        {
            return null;
        }

        /// <summary>
        /// Always false, so the host never treats provider data as too large.
        /// </summary>
        private bool IsDataToLarge(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return false;
        }
    }
}
