/*
 * Exposes the client-data checks to the host tool through the IDQToolPlugIn contract, forwarding
 * nearly every member to one ValidationStrategy. The host supplies a WorkItem through Initialize.
 * The strategy is created lazily from that WorkItem on first use and then kept for the plug-in's
 * lifetime. The delegate properties hand the host the strategy's callbacks for DMS data, browsing,
 * size checks, pre-filled values and proposed data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant
{
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant")]
    public sealed class MandantEntryPoint : IDQToolPlugIn
    {
        /// <summary>
        /// Cached strategy. Once created it keeps the WorkItem it was built with, because
        /// ValidationStrategy stores that WorkItem in a get-only property.
        /// </summary>
        private ValidationStrategy _strategy;

        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Any member that reaches Strategy before Initialize creates the strategy with a null
        /// WorkItem, and that instance is never replaced, so Initialize must be called first.
        /// </summary>
        private ValidationStrategy Strategy
        {
            get { return this._strategy ?? (this._strategy = new ValidationStrategy(this.WorkItem)); }
        }

        #region Implementation of IDQToolPlugIn

        public string PlugInName
        {
            get { return Properties.Resources.PlugInNameText; }
        }

        public string DisplayName
        {
            get { return Properties.Resources.DisplayNameText; }
        }

        public string Description
        {
            get { return Properties.Resources.DescriptionText; }
        }

        public int PlugInId
        {
            get { return 102; }
        }

        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            get { return this.Strategy.DmsDataProvider; }
            // Assignments are ignored and the getter always returns the strategy's own delegate;
            // the other delegate setters below behave the same way.
            set { }
        }

        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get { return this.Strategy.OnBrowsingRequested; }
            set { }
        }

        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get { return this.Strategy.IsDmsProviderDataToLarge; }
            set { }
        }

        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            get { return this.Strategy.GetPreallocationData; }
            set { }
        }

        public IList<DQToolCustomField> CustomGridFields
        {
            get { return this.Strategy.CustomGridFields; }
        }

        public IList<DQToolPlugInDependency> Dependencies
        {
            // Returns a new empty list on each read, so this plug-in declares no dependencies.
            get { return new List<DQToolPlugInDependency>(); }
        }

        public bool IsAdminPlugIn
        {
            get { return false; }
        }

        public bool IsClearingValuesAllowed
        {
            get { return false; }
        }

        public DqToolPluginPriority Priority
        {
            get { return DqToolPluginPriority.Default; }
        }

        public void Initialize(WorkItem workItem)
        {
            // Must be stored before Strategy is touched on the next line, because the strategy
            // captures the WorkItem when it is first built.
            this.WorkItem = workItem;
            this.Strategy.Initialize();
        }

        public DQToolPlugInStatus Execute()
        {
            return this.Strategy.Execute();
        }

        public DQToolPlugInStatus GetPlugInStatus()
        {
            return this.Strategy.GetStatus();
        }

        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider
        {
            get { return this.Strategy.ProposedDataProvider(); }
            set { }
        }


        public bool IsPreallocationValid(string propertyName, string value)
        {
            return this.Strategy.IsPreallocationValid(propertyName, value);
        }

        #endregion
    }
}
