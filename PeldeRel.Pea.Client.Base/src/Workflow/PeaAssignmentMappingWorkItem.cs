/*
 * Work item behind the settings page that maps document types to assignment categories. Each run
 * clears the cached State entries, fixes the edit permission and creates the view. The public
 * methods then read from the managers and write into State under keys such as
 * "AssignmentMappings", "AssignmentTypes", "ServiceTypes" and "DocumentTypeGroups", which is where
 * the view gets its data. Nothing is saved here: edits only change State, and IsDirty signals that
 * they still have to be stored. While it lives, the instance is registered as the resolvable
 * IPeaAssignmentMappingWorkItem.
 */
using System.Collections.Generic;
using System.Data;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using PeldeRel.Pea.Client.Base.InternalInterface.Presentation;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Workflow
{
    /// <summary>
    /// Workitem für das Verwalten der Knigge-Zuordnungen im PEA DocTray-Analyzer.
    /// </summary>
    /// <task>1246934</task>
    [WorkItem(typeof (IPeaAssignmentMappingManager), Singleton = true)]
    public sealed class PeaAssignmentMappingWorkItem
        : UIWorkItem, IPeaAssignmentMappingWorkItem
    {
        /// <summary>
        /// Each service reference is resolved on first use through the matching property below and
        /// then cached for the lifetime of the work item.
        /// </summary>
        private IPeaAssignmentMappingManager peaAssignmentMappingManager;
        private IHelpManager helpManager;
        private IDocTypeGroupManager docTypeGroupManager;
        private ISmartPartManager smartPartManager;

        private IPeaAssignmentMappingManager PeaAssignmentMappingManager
        {
            get { return peaAssignmentMappingManager ?? (peaAssignmentMappingManager = this.Services.Get<IPeaAssignmentMappingManager>(true)); }
        }

        private IDocTypeGroupManager DocTypeGroupManager
        {
            get { return docTypeGroupManager ?? (docTypeGroupManager = this.Services.Get<IDocTypeGroupManager>(true)); }
        }

        private IHelpManager HelpManager
        {
            get { return helpManager ?? (helpManager = this.Services.Get<IHelpManager>(true)); }
        }

        private ISmartPartManager SmartPartManager
        {
            get { return smartPartManager ?? (smartPartManager = this.Services.Get<ISmartPartManager>(true)); }
        }

        private IPeaAuthorizationService PeaAuthorizationService
        {
            get
            {
                // Unlike the other services, this one is not cached and is looked up again on
                // every access.
                return this.Services.Get<IPeaAuthorizationService>(true);
            }
        }

        #region UI Code

        /// <summary>Lifecycle Methode.
        /// Diese Methode wird vom Dispatcher aufgerufen nachdem das WorkItem erzeugt,
        /// vom Parent besessen (ownership) und dem Service Container des Parent hinzugefügt wurde.</summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Makes this instance resolvable as IPeaAssignmentMappingWorkItem from the service
            // container; OnTerminated removes exactly this registration.
            this.Services.RegisterDependency(typeof(IPeaAssignmentMappingWorkItem), this);
        }

        /// <summary>
        /// Lifecycle Methode.
        /// </summary>
        protected override void OnTerminated()
        {
            // The key uses the same interface type and a null id, so it matches the registration
            // made in OnInitialized.
            this.Services.UnregisterDependency(new Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeof(IPeaAssignmentMappingWorkItem), null));
            base.OnTerminated();
        }

        /// <summary>
        /// Wird beim Anzeigen des WorkItems aufgerufen.
        /// Setzt den Hilfekontext.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
            // The help state can be missing, in which case no help context is set.
            HelpState hs = this.HelpManager.GetHelpState("SettingsFormState");

            if (hs != null)
            {
                // Points the shared settings help state at this page's topic.
                hs.State["PeaHelpState"] = "PeaAssignmentMapping";
            }
        }

        /// <summary>
        /// Methode, die durch die Execute-Methode vor der Ausführung aufgerufen wird.
        /// In dieser Methode wird das SmartPart angelegt.
        /// </summary>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Evaluated once per run, so a change in the user's rights takes effect only the next
            // time the page is run.
            this.State["AreAssignmentMappingsEditable"] = this.PeaAuthorizationService.IsUserAllowedToChangeSettings();
            // Clearing the types forces LoadMappings to fetch them again, because it loads them
            // only while this entry is null.
            this.State["AssignmentTypes"] = null;
            this.State["ServiceTypes"] = null;
            // Cleared so an earlier run's mappings are never reused. DocumentTypeGroups is not
            // cleared here and keeps its previous value until LoadMappings replaces it.
            this.State["AssignmentMappings"] = null;

            // The view is created only after State has been prepared, and this work item is passed
            // as its owner.
            this.SmartPart = this.SmartPartManager.AddNewSmartPart("SettingsPeaAssignmentMappingView", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaAssignmentMappingView", this);
        }
        
        #endregion

        #region Implementation of IPeaAssignmentMappingWorkItem

        /// <summary>
        /// Property, das anzeigt, ob die Einstellungen im Dialog veraendert wurden.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Property für das SmartPart.
        /// </summary>
        public ISmartPart SmartPart
        {
            get;
            private set;
        }

        /// <summary>
        /// Knigge-Zuordnungen aus dem State.
        /// </summary>
        /// <returns>AssignmentMapping aus dem State.</returns>
        public AssignmentMappingDictionary AssignmentMappings
        {
            // Returns null before the first load, or when the entry holds a different type.
            get { return this.State["AssignmentMappings"] as AssignmentMappingDictionary; }
        }

        /// <summary>
        /// Methode, um die Service und DMS Assignment Typen aus der Datenbank zu laden und diese in den State zu schreiben,
        /// die diese Typen anzeigen.
        /// </summary>
        /// <task>1399920</task>
        /// <task>1529552</task>
        public void GetAssignmentAndServiceTypes()
        {
            DataTable assignmentTypes;
            IDictionary<string, string> serviceTypes;
            // A single manager call delivers both collections: a DataTable of assignment types and
            // a string-to-string dictionary of service types.
            this.PeaAssignmentMappingManager.GetAssignmentAndServiceTypes(out assignmentTypes, out serviceTypes);

            this.State["AssignmentTypes"] = assignmentTypes;
            this.State["ServiceTypes"] = serviceTypes;
        }

        /// <summary>
        /// Methode, um die Knigge-Zuordnungen wieder zu initialisieren.
        /// </summary>
        /// <task>1246934</task>
        public void ResetMappings()
        {
            // Replaces the whole dictionary with the defaults in State only. Nothing is saved
            // here, and IsDirty tells the caller that the change still has to be stored.
            this.State["AssignmentMappings"] = this.PeaAssignmentMappingManager.GetDefaultMappings();
            this.IsDirty = true;

            // Records the reset as a user interaction for real-time tracing.
            RealTimeTracing.TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.AssignmentMapping.Reset");
        }

        /// <summary>
        /// Methode, um die Knigge-Zuordnungen aus der Datenbank zu lesen.
        /// </summary>
        /// <task>1246934</task>
        public void LoadMappings()
        {
            try
            {
                // Groups, then mappings, then types are loaded in this order; an exception at any
                // step skips all the steps after it.
                this.State["DocumentTypeGroups"] = this.DocTypeGroupManager.GetDocumentTypeGroups();
                this.State["AssignmentMappings"] = this.PeaAssignmentMappingManager.GetMappings();
                // Because OnRunStarted clears this entry, the types are fetched at most once per
                // run, and later loads reuse them for the labels.
                if (this.State["AssignmentTypes"] == null) // wird für Anzeige von labels benoetigt
                {
                    this.GetAssignmentAndServiceTypes();
                }
            }
            catch (PeaException e)
            {
                // Only a PeaException is handled here. Steps that failed leave their entries null,
                // and these fallbacks give the view empty collections instead. A group list left
                // over from an earlier run is kept as it is.
                if (this.State["DocumentTypeGroups"] == null)
                {
                    this.State["DocumentTypeGroups"] = new List<DocumentTypeGroup>();
                }

                if (this.State["AssignmentMappings"] == null)
                {
                    this.State["AssignmentMappings"] = new AssignmentMappingDictionary();
                }

                // The message is shown only after State has been made usable, and the method then
                // returns normally, so the caller learns of the failure only through this message.
                e.ShowMessage(this);
            }
        }

        /// <summary>
        /// Methode, um die Knigge-Zuordnungen upzudaten.
        /// </summary>
        /// <param name="assignmentMapping">Key mit der Status-Id und als Value der interne Service-Typ.</param>
        /// <task>1246934</task>
        public void UpdateMapping(KeyValuePair<int, AssignmentMapping> assignmentMapping)
        {
            // If no mappings have been loaded yet, the update is dropped without any notice.
            AssignmentMappingDictionary assignmentMappingDictionary = this.State["AssignmentMappings"] as AssignmentMappingDictionary;
            if (assignmentMappingDictionary == null)
            {
                return;
            }

            // Writes through the dictionary indexer under the pair's key. IsDirty is not touched
            // here, so the caller has to mark the change.
            assignmentMappingDictionary[assignmentMapping.Key] = assignmentMapping.Value;
        }

        /// <summary>
        /// Startet das WorkItem.
        /// </summary>
        void ISettingsWorkItemBase.Run()
        {
            // Explicit interface implementation, so Run is reachable only through
            // ISettingsWorkItemBase; it forwards to the base work item's Run.
            base.Run();
        }
        #endregion
    }
}
