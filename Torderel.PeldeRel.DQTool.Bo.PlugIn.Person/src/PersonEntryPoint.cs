/*
 * Exposes the person checks to the host data-quality tool by forwarding every call and delegate
 * property to one lazily built ValidationStrategy. The host must call Initialize before touching
 * Execute, GetPlugInStatus or any delegate property. The strategy is created once, from whatever
 * WorkItem holds at its first access, and keeps that WorkItem.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person
{
    [DQToolPlugInAttribute("Torderel.PeldeRel.DQTool.Bo.PlugIn.Person")]
    public sealed class PersonEntryPoint : IDQToolPlugIn
    {
        private ValidationStrategy _strategy;

        #region private implementation
        private WorkItem WorkItem
        {
            get;
            set;
        }

        /// <summary>
        /// Created on first read and then reused, so all host calls share one strategy with its
        /// cached status and data providers.
        /// </summary>
        private ValidationStrategy Strategy => _strategy ?? (_strategy = new ValidationStrategy(WorkItem));
        #endregion

        #region public interface
        public string PlugInName => Resources.PlugInNameText;
        public string DisplayName => Resources.DisplayNameText;
        public string Description => Resources.DescriptionText;
        /// <summary>
        /// Parsed from the resource string on every read; a value that is not an integer makes
        /// int.Parse throw.
        /// </summary>
        public int PlugInId => int.Parse(Resources.PlugInId);
        /// <summary>
        /// Setters on these delegate properties discard the assigned value; the getter always
        /// returns the strategy's delegate.
        /// </summary>
        public System.Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => Strategy.DmsDataProvider; set { } }
        public System.Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => Strategy.OnBrowsingRequested; set { } }
        public System.Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get => Strategy.IsDmsProviderDataToLarge; set { } }
        public System.Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        { get => Strategy.GetPreallocationData; set { } }
        public IList<DQToolCustomField> CustomGridFields => Strategy.CustomGridFields;
        /// <summary>
        /// Returns a new empty list on each read, so the plug-in declares no dependencies.
        /// </summary>
        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();
        public bool IsAdminPlugIn => false;
        public bool IsClearingValuesAllowed => true;
        public DqToolPluginPriority Priority => DqToolPluginPriority.DEFAULT_PRIORITY;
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
        public System.Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => Strategy.ProposedDataProvider(); set { } }
        public bool IsPreallocationValid(string propertyName, string value)
        {
            return Strategy.IsPreallocationValid(propertyName, value);
        }
        #endregion
    }
}
