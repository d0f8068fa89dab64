/*
 * Exposes the plug-in to the host data-quality tool and forwards all real work to one
 * ValidationStrategy. The metadata is fixed: names come from resources, the id is 101, the
 * priority is low, it is not an admin plug-in, clearing values is not allowed, and there are no
 * dependencies. Initialize must run before anything reads the delegate or grid properties, because
 * the strategy is built only once and keeps whichever WorkItem was set when it was first touched.
 */
#nullable enable

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Torderel.PeldeRel.DQTool.PlugIn.Interface;
    using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
    using Torderel.Framework.WorkItemModel;

    [DQToolPlugIn("Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP")]
#pragma warning disable CA1501 // Avoid excessive inheritance
    public sealed class ARPEntryPoint : IDQToolPlugIn
#pragma warning restore CA1501 // Avoid excessive inheritance
    {
        /// <summary>
        /// Cached strategy, set on the first read of Strategy and never replaced after that.
        /// </summary>
        private ValidationStrategy? _strategy;

        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Lazily builds the strategy with the current WorkItem. If this runs before Initialize,
        /// the strategy keeps a null work item for good.
        /// </summary>
        private ValidationStrategy Strategy => this._strategy ?? (this._strategy = new ValidationStrategy(this.WorkItem));

        public string PlugInName
        {
            get
            {
                return Resources.PlugInNameText;
            }
        }

        public string DisplayName
        {
            get
            {
                return Resources.DisplayNameText;
            }
        }

        public string Description
        {
            get
            {
                return Resources.DescriptionText;
            }
        }

        public int PlugInId
        {
            get
            {
                return 101;
            }
        }

        /// <summary>
        /// The setter discards the assigned value, so the host always gets the strategy's provider
        /// delegate back.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            get
            {
                return this.Strategy.DmsDataProvider;
            }
            set
            {
            }
        }

        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get
            {
                return this.Strategy.IsDmsProviderDataToLarge;
            }
            set
            {
            }
        }

        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get
            {
                return this.Strategy.OnBrowsingRequested;
            }
            set
            {
            }
        }

        public Action<DQToolDocumentResult, IDictionary<string, string>>? ProposedDataProvider
        {
            get
            {
                return this.Strategy.ProposedDataProvider;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns a delegate bound to this instance's GetPreallocationData, which passes the call
        /// on to the strategy.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            get
            {
                return this.GetPreallocationData;
            }
            set
            {
            }
        }

        public IList<DQToolCustomField> CustomGridFields
        {
            get
            {
                return this.Strategy.CustomGridFields;
            }
        }

        public bool IsAdminPlugIn
        {
            get
            {
                return false;
            }
        }

        public bool IsClearingValuesAllowed
        {
            get
            {
                return false;
            }
        }

        public DqToolPluginPriority Priority
        {
            get
            {
                return DqToolPluginPriority.Low;
            }
        }

        /// <summary>
        /// The WorkItem must be stored before Strategy is touched, so the strategy is created with
        /// it and can resolve services in InitPlugInStatus.
        /// </summary>
        public void Initialize(WorkItem workItem)
        {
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

        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return this.Strategy.GetPreallocationData(properties, changedProperty, filledControls);
        }

        /// <summary>
        /// Accepts every value for every property name.
        /// </summary>
        public bool IsPreallocationValid(string propertyName, string value)
        {
            return true;
        }

        /// <summary>
        /// Each read returns a new empty list.
        /// </summary>
        public IList<DQToolPlugInDependency> Dependencies
        {
            get
            {
                return new List<DQToolPlugInDependency>();
            }
        }
    }
}
