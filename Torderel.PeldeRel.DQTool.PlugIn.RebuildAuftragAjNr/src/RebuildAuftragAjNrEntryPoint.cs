/*
 * Exposes the plugin to the host checker through IDQToolPlugIn and hands the real work to one
 * ValidationStrategy. The host must call Initialize first, then Execute, and may read
 * GetPlugInStatus at any time. Execute and GetPlugInStatus forward to the same strategy, so both
 * see one shared status object. Every delegate property hands out one of this class's own methods,
 * and its setter ignores the assigned value. The preallocation, browsing, data-provider and
 * proposed-data callbacks return fixed results, so the plugin adds nothing beyond the issues found
 * by Execute.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Properties;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr
{
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr")]
    public class RebuildAuftragAjNrEntryPoint : IDQToolPlugIn
    {
        #region Private Properties

        /// <summary>
        /// Created lazily by Strategy and kept for the life of the plugin. The instance it holds is
        /// built with whatever WorkItem is set at that first access.
        /// </summary>
        private ValidationStrategy _strategy;

        /// <summary>
        /// Set only by Initialize. Strategy passes it to the ValidationStrategy constructor once,
        /// so a work item assigned later never reaches an existing strategy.
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets the validation strategy.
        /// </summary>
        /// <value>The validation strategy instance.</value>
        private ValidationStrategy Strategy => _strategy ?? (_strategy = new ValidationStrategy(WorkItem));

        #endregion

        #region IDQToolPlugIn implementation API

        /// <summary>
        /// Gets the description of the plugin.
        /// </summary>
        /// <value>
        /// The description of the plugin.
        /// </value>
        public string Description => Resources.DescriptionText;

        /// <summary>
        /// Gets the display name of the plugin.
        /// </summary>
        /// <value>
        /// The display name of the plugin.
        /// </value>
        public string DisplayName => Resources.DisplayNameText;

        /// <summary>
        /// Gets or sets a delegate that allows the plugin to provide DMS data.
        /// </summary>
        /// <value>
        /// A delegate that allows the plugin to provide DMS data.
        /// </value>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => ProvideDmsData; set { } }

        /// <summary>
        /// Always yields IsDataToLarge, which returns false for every input, so data is never
        /// treated as too large.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get => IsDataToLarge;
            // The setter discards the value, so the getter stays fixed to IsDataToLarge, as with
            // the other delegate properties.
            set { }
        }

        /// <summary>
        /// Gets or sets the requested browsing.
        /// </summary>
        /// <value>
        /// A delegate that is executed when the user wants to tbrowse the provided DMS data.
        /// </value>
        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => StartBrowsing; set { } }

        /// <summary>
        /// Gets the identifier of the plugin.
        /// </summary>
        /// <value>
        /// The identifier of the plugin.
        /// </value>
        public int PlugInId => int.Parse(Resources.PlugInId);

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        /// <value>
        /// The name of the plugin.
        /// </value>
        public string PlugInName => Resources.PlugInNameText;

        /// <summary>
        /// Gets or sets a delegate that allows the plugin to provide richer information for the document issue list.
        /// </summary>
        /// <value>
        /// A delegate that allows the plugin to provide richer.
        /// </value>
        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => ProvideProposedData; set { } }

        /// <summary>
        /// Gets the delegate to provide the prefilled preallocation data.
        /// </summary>
        /// <value>
        /// The preallocation data provider.
        /// </value>
        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            // Hands out GetPreallocationData, which returns null for every input, so no
            // preallocation value is ever offered.
            get => GetPreallocationData;
            set { }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is admin plug in.
        /// </summary>
        /// <value><c>true</c> if this instance is admin plug in; otherwise, <c>false</c>.</value>
        public bool IsAdminPlugIn => true;

        /// <summary>
        /// Gets a value indicating whether clearing values is allowed.
        /// </summary>
        /// <value><c>true</c> if this instance is clearing values allowed; otherwise, <c>false</c>.</value>
        public bool IsClearingValuesAllowed => false;
        /// <summary>
        /// Gets the custom grid fields.
        /// </summary>
        /// <value>The definition of all custom grid commands.</value>
        public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        /// <param name="workItem">The work item where the plugin is attached.</param>
        public void Initialize(WorkItem workItem)
        {
            // The work item must be stored before the next line touches Strategy. That first
            // access constructs the strategy with the current WorkItem, so swapping the two lines
            // would give the strategy a null work item.
            WorkItem = workItem;
            // Registers one archive setup per table found. Calling Initialize twice adds the
            // setups a second time, because the strategy keeps one status object.
            Strategy.Initialize();
        }

        /// <summary>
        /// Gets the preallocation data.
        /// </summary>
        /// <param name="properties">The property name to get the value for. This property value is in included in the
        /// <paramref name="changedProperty"/> set of values.</param>
        /// <param name="changedProperty">All changed property names with their new value as key/value pair, but in a "semi-serialized" form as seen below.
        /// The key is the column name in the database or the property name used in the preallocation mapping file that is sent with <see cref="DQToolPlugInStep.IsPreallocationValid" /> and <see cref="DQToolPlugInParameter.CompletelyFilled"/>.
        /// Within the value, one can find the property/column name and the value separated by |.
        /// The key-value-pairs itself are separated by ~
        /// <example>
        /// <value>9|IsOptionalValue:=:True</value>
        /// <value>9|IsOptionalValue:=:True:=:TestProp1:=:Test1</value>
        /// </example>
        /// </param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns></returns>
        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            // Returns null for every combination of arguments; IsPreallocationValid likewise
            // accepts every value.
            return null;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns>The plugin status.</returns>
        public DQToolPlugInStatus Execute()
        {
            // Returns the strategy's shared status object. Failures come back as DQPlugInException
            // after they have been recorded in that status.
            return Strategy.Execute();
        }

        /// <summary>
        /// Gets the plug in status.
        /// </summary>
        /// <returns>The plugin status.</returns>
        public DQToolPlugInStatus GetPlugInStatus()
        {
            // Returns the same object Execute returns, so it shows the archive setups from
            // Initialize and any errors from Execute. Call it only after Initialize: an earlier
            // call would create the strategy before WorkItem is set.
            return Strategy.GetStatus();
        }

        /// <summary>
        /// Determines whether [is preallocation data valid] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value is valid, <c>false</c> otherwise.</returns>
        public bool IsPreallocationValid(string propertyName, string value)
        {
            // Every property and value pair is accepted.
            return true;
        }

        /// <summary>
        /// Gets the dependencies of this plugin.
        /// </summary>
        /// <value>The dependencies of this plugin</value>
        public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

        /// <summary>
        /// Gets the pregiven priority of this plugin.
        /// </summary>
        /// <value>The priority of this plugin.</value>
        public DqToolPluginPriority Priority => DqToolPluginPriority.Medium;

        #endregion

        #region Private API

        /// <summary>
        /// Determines whether [is data to large] [the specified properties].
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="changedProperty">The changed property.</param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns><c>true</c> if the data is large, <c>false</c> otherwise.</returns>
        private bool IsDataToLarge(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            return false;
        }

        /// <summary>
        /// Provides the dms data.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="changedProperty">The changed property.</param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns></returns>
        private DataSet ProvideDmsData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            // Returns a new, empty DataSet on each call, never null, so callers get no tables
            // rather than a null result.
            return new DataSet();
        }

        /// <summary>
        /// Starts the browsing.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns></returns>
        private DataSet StartBrowsing(string properties, IDictionary<string, string> filledControls)
        {
            // Returns null rather than an empty DataSet, unlike ProvideDmsData.
            return null;
        }

        /// <summary>
        /// Provides the proposed data.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="dic">The DIC.</param>
        private void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> dic)
        {

        }
        #endregion

    }

}
