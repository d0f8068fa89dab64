/*
 * Work item for the settings page that lists clients excluded from the document transfer for new
 * assignments. OnRunStarted loads the excluded clients the user may access into a BindingList in
 * State and starts an empty ClientsToRemove list. The two event handlers then edit both lists in
 * place and set IsDirty: browser selections are added to the exclusion list, and deleted entries
 * are moved from it into ClientsToRemove. Nothing is saved here, so together the two lists record
 * this session's changes for whatever stores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using PeldeRel.Pea.Client.Base.InternalInterface.Presentation;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Xml;
using Torderel.Sdd.UI.ClientInterfaces;

namespace PeldeRel.Pea.Client.Base.Workflow
{
    /// <summary>
    /// WorkItem für die Ausschlussliste im DocTray-Analyzer
    /// </summary>
    /// <task>1212551</task>
    [WorkItem(typeof (IPeaExcludedListWorkItem), Singleton = true)]
    public class PeaExcludedListWorkItem
        : UIWorkItem, IPeaExcludedListWorkItem
    {
        /// <summary>
        /// These two are injected through the constructor and stay fixed for the life of the work
        /// item; the remaining services are resolved on first use.
        /// </summary>
        private readonly IClientManager clientManager;
        private readonly IWindowPresentationService windowPresentationService;
        private IMessageManager messageManager;
        private IHelpManager helpManager;
        private ISmartPartManager smartPartManager;

        private IMessageManager MessageManager
        {
            get { return this.messageManager ?? (this.messageManager = this.Services.Get<IMessageManager>(true)); }
        }

        private IHelpManager HelpManager
        {
            get { return this.helpManager ?? (this.helpManager = this.Services.Get<IHelpManager>(true)); }
        }

        private ISmartPartManager SmartPartManager
        {
            get { return this.smartPartManager ?? (this.smartPartManager = this.Services.Get<ISmartPartManager>(true)); }
        }

        private IPeaAuthorizationService PeaAuthorizationService
        {
            get
            {
                // Looked up on every access; it provides the per-client access checks used below.
                return this.Services.Get<IPeaAuthorizationService>(true);
            }
        }

        /// <summary>
        /// Konstruktor für die PeaExcludedListWorkItem-Klasse.
        /// </summary>
        /// <param name="clientManager">Manager für die MDTs im DocTray-Analyzer</param>
        /// <param name="windowPresentationService">Service für Anzeigen von Browsings</param>
        /// <task>1212551</task>
        [InjectionConstructor]
        public PeaExcludedListWorkItem(
            [ServiceDependency] IClientManager clientManager,
            [ServiceDependency] IWindowPresentationService windowPresentationService)
        {
            this.clientManager = clientManager;
            this.windowPresentationService = windowPresentationService;
        }

        #region UI Code

        /// <summary>
        /// Methode, die durch die Execute-Methode vor der Ausführung aufgerufen wird.
        /// </summary>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Each returned client is checked by its Id as a string, and clients the user may not
            // access are left out of the shown list entirely.
            var excludedClients = this.clientManager.GetIgnoredClients();
            var clients = new BindingList<ITaxClient>();
            foreach (var client in excludedClients)
            {
                // only show accessable Clients
                if (this.PeaAuthorizationService.IsCorrespondencePartnerAllowed(client.Id.ToString()))
                {
                    clients.Add(client);
                }
            }

            this.State["ExcludedClients"] = clients;
            // A fresh removal list on every run, so removals from an earlier session that were not
            // stored are dropped.
            this.State["ClientsToRemove"] = new BindingList<ITaxClient>();
            // The view is created with both lists already in State.
            this.SmartPart = this.SmartPartManager.AddNewSmartPart(
                "SettingsPeaExclusionListView",
                "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaExclusionListView",
                this);

            // Unlike the other entries, this flag is written only after the view has been created.
            this.State["IsListVisible"] = this.PeaAuthorizationService.IsUserAllowedToChangeSettings();
        }

        /// <summary>
        /// Wird beim Anzeigen des WorkItems aufgerufen.
        /// Setzt den Hilfekontext.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
            HelpState hs = this.HelpManager.GetHelpState("SettingsFormState");

            if (hs != null)
            {
                hs.State["PeaHelpState"] = "PeaExcludedList";
            }
        }
        #endregion

        #region Implementation of IPeaExcludedListWorkItem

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
        /// Property für die aus dem State gelesenen Client-Infos, die vom Dokumenttransfer nach neuen Zuordnungen ausgeschlossen werden sollen.
        /// </summary>
        /// <task>1400102</task>
        public BindingList<ITaxClient> ExcludedClients
        {
            get
            {
                // Null until OnRunStarted has filled State, or when the entry holds another type.
                return this.State["ExcludedClients"] as BindingList<ITaxClient>;
            }
        }

        /// <summary>
        /// Property für die aus dem State gelesenen Mandanten, die aus der Auschlussliste entfernt werden sollen.
        /// </summary>
        /// <task>1400102</task>
        public BindingList<ITaxClient> ClientsToRemove
        {
            get
            {
                return this.State["ClientsToRemove"] as BindingList<ITaxClient>;
            }
        }

        /// <summary>
        /// Eventhandler für das Clicken auf den Hinzufuegen-Button, welcher sich im ExclusionListView befindet.
        /// Öffnet den MDT-Browser zum Auswählen eines neuen Mandanten.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="eventArgs">EventArgs.</param>
        /// <task>1212551</task>
        [EventSubscription("topics://PeldeRel.Pea.Client.Base.Presentation.BrowseClient")]
        public void OnBrowseClientClicked(object sender, EventArgs eventArgs)
        {
	        // The whole handler runs inside this trace scope, which ends when the using block is
	        // left, including on the early returns.
	        using (Tracer.TraceMethod(Level.Post, Namespace.TraceCategory, this, null))
	        {
		        // Zum Öffnen des MDT-Browser notwendige Parameter müssen dem Browser-Objekt zugeordnet werden
		        BrowsingInfo browsingInfo = new BrowsingInfo
		        {
			        BrowsingType = "BrowsingType://Torderel.Sdd.Ui.Browsing/Clients",
			        Multiselect = true,
			        Identifier = Guid.NewGuid(),
			        ShowDetails = false
		        };

		        // Aktive Mandanten filtern
		        browsingInfo.CustomParameters.Add(
			        "Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.ShowNewClientLink",
			        "0");
		        browsingInfo.CustomParameters.Add(
			        "Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.FilterIstEOMandant",
			        "1");
		        browsingInfo.CustomParameters.Add(
			        "Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.FilterMandantAktiv",
			        "1");

		        // MDT-Browser öffnen
		        List<ITaxClient> selectedClients = null;
		        // All four conditions must hold: the browser was shown, it closed with Ok, and it
		        // returned at least one id. A cancelled or empty browse leaves selectedClients
		        // null, and the handler returns below without changes.
		        if (this.windowPresentationService.ShowBrowsing(browsingInfo, this) &&
		            browsingInfo.Result == BrowsingInfoResult.Ok &&
		            browsingInfo.Ids != null &&
		            browsingInfo.Ids.Length > 0)
		        {
			        try
			        {
				        // Each id is checked for access and then cast to Guid to fetch the client.
				        // Ids the user may not access are skipped, so the list can end up empty;
				        // that adds nothing and leaves IsDirty unchanged.
				        selectedClients = new List<ITaxClient>();
				        foreach (var o in browsingInfo.Ids)
				        {
					        if (this.PeaAuthorizationService.IsCorrespondencePartnerAllowed(o.ToString()))
					        {
						        selectedClients.Add(this.clientManager.GetClientByGuid((Guid) o));
					        }
				        }
			        }
			        catch (Exception)
			        {
				        // Any exception while fetching, including a failed cast of a non-Guid id,
				        // shows this message and discards every selection, even clients already
				        // fetched, so the exclusion list stays untouched.
				        this.MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00001");
				        return;
			        }
		        }

		        // Mandant zur Ausschlussliste hinzufügen
		        if (selectedClients == null)
		        {
			        return;
		        }

		        // Example: the user picks A and B while A is already excluded. A is skipped by the
		        // Id test, B is added, one trace event is written and IsDirty becomes true.
		        BindingList<ITaxClient> exclusionListClients =
			        this.State["ExcludedClients"] as BindingList<ITaxClient>;
		        if (exclusionListClients != null)
		        {
			        foreach (var selectedClient in selectedClients)
			        {
				        // Duplicates are matched by Id, and each new client joins the list at
				        // once, so a client picked twice is added only once.
				        if (exclusionListClients.Any(excludedClient => excludedClient.Id == selectedClient.Id))
				        {
					        continue;
				        }

				        RealTimeTracing.TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.ExclusionList.Add", new int[0]);

				        // Mandant zum Hinzufügen
				        exclusionListClients.Add(selectedClient);
				        // Stores under its key the same list that was just changed in place.
				        this.State["ExcludedClients"] = exclusionListClients;

				        // Sicherstellen, dass der Mandant nicht wieder entfernt wird
				        BindingList<ITaxClient> clientsToDelete =
					        this.State["ClientsToRemove"] as BindingList<ITaxClient>;
				        // Contains uses the client type's own equality, not the Id comparison
				        // above, so the entry leaves ClientsToRemove only when that equality
				        // matches it.
				        if (clientsToDelete != null && clientsToDelete.Contains(selectedClient))
				        {
					        clientsToDelete.Remove(selectedClient);
				        }

				        // If the removal list was missing from State, null is stored under its
				        // key.
				        this.State["ClientsToRemove"] = clientsToDelete;

				        // Änderung ans View weitergeben
				        this.IsDirty = true;
			        }
		        }
	        }
        }

        /// <summary>
        /// Eventhandler für das Clicken auf den Entfernen-Button, welcher sich im ExclusionListView befindet.
        /// Entfernt die ausgewählten Mandanten aus der Liste.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="eventArgs">EventArgs.</param>
        /// <task>1212551</task>
        [EventSubscription("topics://PeldeRel.Pea.Client.Base.Presentation.DeleteClient")]
        public void OnDeleteClientClicked(object sender, DataEventArgs<List<Guid>> eventArgs)
        {
	        // The ids to delete are handed to the trace scope as the method's data.
	        using (Tracer.TraceMethod(Level.Post, Namespace.TraceCategory, this, eventArgs.Data))
	        {
		        // Ausschlussliste aus State holen.
		        BindingList<ITaxClient> exclusionListClients =
			        this.State["ExcludedClients"] as BindingList<ITaxClient>;

		        // Without a loaded list, or without ids, there is nothing to remove, and IsDirty
		        // stays as it was.
		        if (exclusionListClients == null)
		        {
			        return;
		        }

		        var ids = eventArgs.Data;
		        var deleteList = new List<ITaxClient>();

		        if (ids == null)
		        {
			        return;
		        }

		        // Matches are collected first and removed later, because removing items from
		        // exclusionListClients inside its own foreach would throw an
		        // InvalidOperationException for a modified collection.
		        foreach (var id in ids)
		        {
			        foreach (var client in exclusionListClients)
			        {
				        if (id == client.Id)
				        {
					        deleteList.Add(client);
				        }
			        }
		        }

		        // Example: if none of the ids matches a listed client, the method ends here with
		        // no trace event and no change to IsDirty.
		        if (deleteList.Count < 1)
		        {
			        return;
		        }

		        // Mandanten zum Entfernen vormerken (im Verlauf der Session).
		        BindingList<ITaxClient> clientsToDelete = this.State["ClientsToRemove"] as BindingList<ITaxClient> ??
		                                                  new BindingList<ITaxClient>();
		        // Marks each matched client for removal and writes one trace event per client. If
		        // ClientsToRemove was missing, the new list created above is stored instead.
		        foreach (var delete in deleteList)
		        {
			        RealTimeTracing.TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.ExclusionList.Remove", new int[0]);
			        clientsToDelete.Add(delete);
		        }

		        this.State["ClientsToRemove"] = clientsToDelete;

		        // Mandanten aus Ausschlussliste im State entfernen.
		        foreach (var delete in deleteList)
		        {
			        // Removes exactly the instances found above from the exclusion list.
			        exclusionListClients.Remove(delete);
		        }

		        // The same list instance is written back, and IsDirty signals the unsaved change.
		        this.State["ExcludedClients"] = exclusionListClients;
		        this.IsDirty = true;
	        }
        }

        /// <summary>
        /// Startet das WorkItem.
        /// </summary>
        void ISettingsWorkItemBase.Run()
        {
            // Explicit implementation of the settings interface that forwards to the base Run.
            base.Run();
        }
        #endregion
    }
}
