/*
 * Exposes the plug-in to the host through the IDQToolPlugIn contract and forwards nearly every
 * call to one lazily created ValidationStrategy, which holds all of the plug-in's state. The host
 * must call Initialize before Execute, GetPlugInStatus or any delegate property is used, because
 * the strategy only receives its work item there. Delegate-typed properties hand the strategy's
 * methods to the host to invoke later, and their setters discard whatever is assigned. The other
 * members return fixed answers: no dependencies, not an admin plug-in, no clearing of values,
 * normal priority, and preallocation is never valid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData
{
    /// <summary>
    /// Entry point of the plugin for the data of deleted mandants.
    /// </summary>
    [DQToolPlugIn("Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData")]
    public sealed class DeletedMandantDataEntryPoint : IDQToolPlugIn
    {
        /// <summary>
        /// The validation strategy
        /// </summary>
        private ValidationStrategy _strategy;

        /// <summary>
        /// Gets the validation strategy.
        /// </summary>
        private ValidationStrategy Strategy
        {
            // Created on first access and then reused, so Initialize, Execute and every delegate
            // work on the same strategy and share its work item and status.
            get { return _strategy ?? (_strategy = new ValidationStrategy()); }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName
        {
            get { return Resources.DispayNameText; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get { return Resources.DescriptionText; }
        }

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        public string PlugInName
        {
            get { return Resources.PlugInNameText; }
        }

        /// <summary>
        /// Gets the plugin id.
        /// </summary>
        public int PlugInId
        {
            // Fixed value handed to the host; the status object built in ValidationStrategy takes
            // its id from the resource string Resources.PlugInId, not from this property.
            get { return 11; }
        }

        /// <summary>
        /// Initializes the plugin with the specified work item.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public void Initialize(WorkItem workItem)
        {
            // Must run before any other strategy call: it stores the work item that the strategy's
            // services, data provider and manager are built from, and it registers the archive
            // tables that are found.
            Strategy.Initialize(workItem);
        }

        /// <summary>
        /// Executes the plugin.
        /// </summary>
        /// <returns>The status of the plugin</returns>
        public DQToolPlugInStatus Execute()
        {
            return Strategy.Execute();
        }

        /// <summary>
        /// Gets the plugin status.
        /// </summary>
        /// <returns>The status of the plugin</returns>
        public DQToolPlugInStatus GetPlugInStatus()
        {
            return Strategy.GetPlugInStatus();
        }

        /// <summary>
        /// Gets the DMS data provider.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
        {
            get { return Strategy.DmsDataProvider; }
            // Assignments are ignored; the getter always returns the strategy's delegate.
            set { }
        }

        /// <summary>
        /// Gets the check whether the provided DMS data is too large.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge
        {
            get { return Strategy.IsDmsProviderDataToLarge; }
            set { }
        }

        /// <summary>
        /// Gets the handler for browsing requests.
        /// </summary>
        public Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested
        {
            get { return Strategy.OnBrowsingRequested; }
            set { }
        }

        /// <summary>
        /// Gets the provider of preallocation data.
        /// </summary>
        public Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData
        {
            // Unlike the other delegates, this one points at GetPreallocationData on this class
            // rather than at the strategy.
            get { return GetPreallocationData; }
            set { }
        }

        /// <summary>
        /// Gets the provider of proposed data.
        /// </summary>
        public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider
        {
            get { return Strategy.ProposedDataProvider; }
            set { }
        }

        /// <summary>
        /// Determines whether the preallocation is valid.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <returns>always false</returns>
        public bool IsPreallocationValid(string propertyName, string value)
        {
            // Returns false for every property and value.
            return false;
        }

        /// <summary>
        /// Gets the dependencies.
        /// </summary>
        public IList<DQToolPlugInDependency> Dependencies
        {
            // Returns a new empty list on each read, so changes a caller makes to it are not kept.
            get { return new List<DQToolPlugInDependency>(); }
        }

        /// <summary>
        /// Gets a value indicating whether this is an admin plugin.
        /// </summary>
        public bool IsAdminPlugIn
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether clearing values is allowed.
        /// </summary>
        public bool IsClearingValuesAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the priority.
        /// </summary>
        public DqToolPluginPriority Priority
        {
            get { return DqToolPluginPriority.Normal; }
        }

        /// <summary>
        /// Gets the custom grid fields.
        /// </summary>
        public IList<DQToolCustomField> CustomGridFields
        {
            get { return Strategy.CustomGridFields; }
        }

        /// <summary>
        /// Gets the preallocation data.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="changedProperty">The changed property.</param>
        /// <param name="filledControls">The filled controls.</param>
        /// <returns>the value of the filled control or null</returns>
        public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
        {
            string value = null;
            // Looks up the property name among the controls already filled in. For example, with
            // properties "MANDANT_ID" and filledControls holding MANDANT_ID = "42", the result is
            // "42". A key that is not present gives null.
            if (filledControls.ContainsKey(properties))
            {
                value = filledControls[properties];
            }

            return value;
        }
    }
}
