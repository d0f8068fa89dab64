/*
 * Connects the tray's automation extension point to a shared automation base work item. Almost
 * every public member hands its work to AutomationExtenderBase, which is created on first use and
 * run before it is returned. At startup the class checks the database version and the component
 * install, loads the stored settings, and initialises the base with a licence check. Saving
 * settings compares the stored enabled flag and the import settings with the watcher's current
 * copies, then notifies listeners, frees the licence, stops or restarts as needed. Tray and client
 * events are republished under topic names, and services are resolved once and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Business;
using PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow;
using PeldeRel.Pea.Client.DmsClassic.Business;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects;
using PeldeRel.Pea.OpCodes;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.DmsClassic.Workflow
{
	/// <summary>
	/// Registered as the work item that implements IAutomationExtender, so the tray reaches this
	/// class only through that interface.
	/// </summary>
	[WorkItem(typeof (IAutomationExtender))]
	public class PeaAutomationExtender : UIWorkItem, IAutomationExtender
	{
		/// <summary>
		/// Backing fields for the service properties below; each stays null until its property is
		/// first read.
		/// </summary>
		private IClientHelper clientHelper;
		private IPeaSaveManager peaSaveManager;
		private ISmartfixManager smartfixManager;
		private IPeaSettingsWorkItem peaSettingsWorkItem;
		private IResourceDataManager resourceDataManager;
		private IPeaLicenseManager peaLicenseManager;
		private IPeaStateManager peaStateManager;
		private IDocTraySettingsManager docTraySettingsManager;
		private IEnvironmentManager environmentManager;
		private bool? isPeaInstalled;
		private IWorkItemManager workItemManager;
		private IAutomationExtenderBase automationExtenderBase;
		private ITrayDocumentManager trayDocumentManager;

		private IClientHelper ClientHelper
		{
			// Resolves the service from Services on the first read and caches it; later reads
			// return the cached instance.
			get => this.clientHelper ?? (this.clientHelper = this.Services.Get<IClientHelper>(true));
		}

		private IPeaSaveManager PeaSaveManager
		{
			get => this.peaSaveManager ?? (this.peaSaveManager = this.Services.Get<IPeaSaveManager>(true));
		}

		private ISmartfixManager SmartfixManager
		{
			get => this.smartfixManager ?? (this.smartfixManager = this.Services.Get<ISmartfixManager>(true));
		}

		private IPeaSettingsWorkItem PeaSettingsWorkItem
		{
			get => this.peaSettingsWorkItem ?? (this.peaSettingsWorkItem = this.Services.Get<IPeaSettingsWorkItem>(true));
			// DisposeSettingsWorkItem sets this to null, so the next read resolves the settings
			// work item from Services again.
			set => this.peaSettingsWorkItem = value;
		}

		private IResourceDataManager ResourceDataManager
		{
			get => this.resourceDataManager ?? (this.resourceDataManager = this.Services.Get<IResourceDataManager>(true));
		}

		private IPeaLicenseManager PeaLicenseManager
		{
			get => this.peaLicenseManager ?? (this.peaLicenseManager = (IPeaLicenseManager) this.Services.Get<IPeaLicenseManager>(true));
		}

		private IPeaStateManager PeaStateManager
		{
			get => this.peaStateManager ?? (this.peaStateManager = this.Services.Get<IPeaStateManager>(true));
		}

		private IDocTraySettingsManager DocTraySettingsManager
		{
			get => this.docTraySettingsManager ?? (this.docTraySettingsManager = this.Services.Get<IDocTraySettingsManager>(true));
		}

		private IEnvironmentManager EnvironmentManager
		{
			get => this.environmentManager ?? (this.environmentManager = this.Services.Get<IEnvironmentManager>(true));
		}

		private IWorkItemManager WorkItemManager
		{
			get => this.workItemManager ?? (this.workItemManager = this.Services.Get<IWorkItemManager>(true));
		}

		private IAutomationExtenderBase AutomationExtenderBase
		{
			get
			{
				// Created through WorkItemManager with this class passed in, then run at once, so
				// callers always get an instance that has been run; the null check means Run
				// happens only once per cached instance.
				if (this.automationExtenderBase == null)
				{
					this.automationExtenderBase = this.WorkItemManager.GetWorkItem<IAutomationExtenderBase>(this);
					((WorkItem) this.automationExtenderBase).Run();
				}
				return this.automationExtenderBase;
			}
		}

		private ITrayDocumentManager TrayDocumentManager
		{
			get => this.trayDocumentManager ?? (this.trayDocumentManager = this.Services.Get<ITrayDocumentManager>(true));
		}

		private bool IsPeaInstalled
		{
			get
			{
				// The install check runs once; later reads reuse the cached result, so a change
				// made during the session is not seen.
				if (!this.isPeaInstalled.HasValue)
				{
					Torderel.Framework.Environment.IComponent component = this.EnvironmentManager.GetComponent("K0000256");
					this.isPeaInstalled = new bool?(component.IsSuccessfullyInstalled());
				}
				return this.isPeaInstalled.Value;
			}
		}

		/// <summary>
		/// Does nothing beyond the base call when the database version check fails or the component
		/// is not installed. In that case no handler is subscribed and the base work item is
		/// neither initialised nor activated here.
		/// </summary>
		protected override void OnRunStarted()
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				base.OnRunStarted();
				if (!this.ClientHelper.CheckDbVersion() || !this.IsPeaInstalled)
					return;
				TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Startup.Initialize");
				// Removing the handler before adding it keeps exactly one subscription if this
				// runs more than once.
				this.TrayDocumentManager.UpdateDocumentGuid -= new EventHandler<DataEventArgs<ITrayDocument>>(this.OnTrayDocumentManagerUpdateDocumentGuid);
				this.TrayDocumentManager.UpdateDocumentGuid += new EventHandler<DataEventArgs<ITrayDocument>>(this.OnTrayDocumentManagerUpdateDocumentGuid);
				// When nothing is stored, a default PeaSettings is used, so startup never works on
				// null settings.
				PeaSettings peaSettings = this.PeaSaveManager.LoadSettings<PeaSettings>() ?? new PeaSettings();
				// This flag is what Enabled, ShowOcrWindow, IsManualImportEnabled and the client
				// event handlers read.
				this.AutomationExtenderBase.IsPeaEnabled = peaSettings.PeaSetupSettings.IsPeaEnabled;
				this.InitPea(peaSettings);
				this.Activate();
			}
		}

		protected override void OnTerminating(CancelEventArgs args)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// If the base handling cancels termination, the subscription and the base work
				// item are left in place.
				base.OnTerminating(args);
				if (args.Cancel)
					return;
				this.TrayDocumentManager.UpdateDocumentGuid -= new EventHandler<DataEventArgs<ITrayDocument>>(this.OnTrayDocumentManagerUpdateDocumentGuid);
				(this.AutomationExtenderBase as WorkItem)?.Terminate();
			}
		}

		/// <summary>
		/// Raised only by FireAutomationEnablingEvent when SaveSettings finds that the stored
		/// enabled flag differs from the current one.
		/// </summary>
		[EventPublication("topics://PeldeRel.Dokumentekorb.Workflow.AutomationEnablingChanged")]
		public event EventHandler<DataEventArgs<bool>> AutomationEnablingChanged;

		[EventPublication("topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation")]
		public event EventHandler NewTrayInformationReceived;

		/// <summary>
		/// Raised by OnTrayDocumentManagerUpdateDocumentGuid to pass on the tray document manager's
		/// update under this topic.
		/// </summary>
		[EventPublication("topics://PeldeRel.Dokumentekorb.Workflow.UpdateDocumentGuid")]
		public event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;

		public void OnApplicationShutDown()
		{
		}

		/// <summary>
		/// Reflects the flag loaded at startup and updated by SaveSettings.
		/// </summary>
		public bool Enabled => this.AutomationExtenderBase.IsPeaEnabled;

		public List<AutomationActionSetting> GetContextMenuEntries()
		{
			return this.AutomationExtenderBase.GetContextMenuEntries();
		}

		public List<AutomationActionSetting> GetMenuEntries()
		{
			return this.AutomationExtenderBase.GetMenuEntries();
		}

		public AutomationActionSetting GetToolbarButtonSettings()
		{
			return this.AutomationExtenderBase.GetToolbarButtonSettings();
		}

		public string StateColumnName
		{
			// The state column header text comes from the common resources; IsStateColumnVisible
			// always shows the column.
			get => this.ResourceDataManager.Get<string>("TrayContentColumnName_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
		}

		public void SetDocumentState(ITrayItem trayItem)
		{
			this.AutomationExtenderBase.SetDocumentState(trayItem);
		}

		public void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments)
		{
			this.AutomationExtenderBase.OnTrayDocumentsDeleted(trayDocuments);
		}

		/// <summary>
		/// Merge, split, move and group notifications are accepted and ignored; only deletion is
		/// passed on.
		/// </summary>
		public void OnTrayItemsMerged(ITrayItem mergedTrayItem, IList<ITrayItem> trayItems)
		{
		}

		public void OnTrayItemSplitted(ITrayItem splittedTrayItem, IList<ITrayDocument> newTrayDocuments)
		{
		}

		public void OnTrayItemMoved(ITrayItem trayItem, ITrayItem destinationItem)
		{
		}

		public void OnTrayItemsGrouped(IList<ITrayItem> trayItems)
		{
		}

		public void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext)
		{
			this.AutomationExtenderBase.ProcessTrayDocuments(trayDocuments, importContext);
		}

		public bool ShowOcrWindow => this.AutomationExtenderBase.IsPeaEnabled;

		public bool ShowContextInformation => false;

		/// <summary>
		/// Adds the settings page only when the component is installed and a dialog item is given.
		/// The settings work item is run on every call, and its smart part is looked up and
		/// registered under the same "Options.Pea" key. The icon is optional: without it the page
		/// is added with no image, otherwise the icon is scaled to 32x32.
		/// </summary>
		public void LoadSettingsWorkItem(ISettingsDialogItem settingsDialogItem)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				if (!this.IsPeaInstalled)
					return;
				if (settingsDialogItem == null)
					return;
				UIWorkItem uiWorkItem = this.PeaSettingsWorkItem as UIWorkItem;
				if (uiWorkItem != null)
				{
					uiWorkItem.Run();
					ISettingsDialogSmartPart smartPart = uiWorkItem.SmartParts["Options.Pea"] as ISettingsDialogSmartPart;
					ISettingsDialogItem peaSettingsItem = settingsDialogItem.AddItem("Options.Pea", this.ResourceDataManager.Get<string>("SettingsPeaTitle_Text", "PeldeRel.Pea.Client.Base.Resources.Common"), smartPart, (WorkItem) this.PeaSettingsWorkItem);
					peaSettingsItem.Description = this.ResourceDataManager.Get<string>("SettingsPeaDescription_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
					Icon icon = this.ResourceDataManager.Get<Icon>("FI_Automatisch_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
					if (icon == null)
						return;
					peaSettingsItem.ItemImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(32, 32));
				}
			}
		}

		public void DisposeSettingsWorkItem()
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// Reading the property resolves the work item if it was cleared; anything that is
				// not a UIWorkItem is left undisposed.
				if (!(this.PeaSettingsWorkItem is UIWorkItem peaSettingsWorkItem))
					return;
				peaSettingsWorkItem.Dispose();
				// Clearing the field lets the next LoadSettingsWorkItem get a fresh settings work
				// item from Services.
				this.PeaSettingsWorkItem = null;
			}
		}

		public void SaveSettings()
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// The settings work item writes its values first; reloading them afterwards shows
				// what was actually stored.
				this.PeaSettingsWorkItem.SaveSettings();
				PeaSettings peaSettings = this.PeaSaveManager.LoadSettings<PeaSettings>();
				// Example: stored false while the base is true sets the flag to false, raises the
				// event with false, frees the licence and stops the process if it is running.
				// Going from false to true only sets the flag and raises the event; nothing is
				// started here. If nothing is stored, this whole step is skipped.
				if (peaSettings != null && this.AutomationExtenderBase.IsPeaEnabled != peaSettings.PeaSetupSettings.IsPeaEnabled)
				{
					this.AutomationExtenderBase.IsPeaEnabled = peaSettings.PeaSetupSettings.IsPeaEnabled;
					this.FireAutomationEnablingEvent(this.AutomationExtenderBase.IsPeaEnabled);
					if (!this.AutomationExtenderBase.IsPeaEnabled)
						this.PeaLicenseManager.FreeAllocatedPeaLicense();
					if (!this.AutomationExtenderBase.IsPeaEnabled && this.PeaStateManager.IsPeaRunning)
						this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.StopPea();
				}
				// True when the import folder, the auto-create-container option or the
				// split-import-files option differs from the watcher's current copy.
				bool importSettingsChanged = this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.ImportFolder != this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentImportFolder
					|| this.DocTraySettingsManager.UserSettings.AutoCreateContainer != this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentAutoCreateContainer
					|| this.DocTraySettingsManager.UserSettings.SplitImportFiles != this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentSplitImportFiles;
				// A restart happens only while the process is running; a stopped process just
				// takes the new values when CopyDocTraySettings runs.
				if (importSettingsChanged && this.PeaStateManager.IsPeaRunning)
					this.AutomationExtenderBase.RestartPea();
				// Runs on every save, after the restart decision, whether or not anything changed.
				this.AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CopyDocTraySettings();
			}
		}

		public AutomationSettingsHints GetAutomationSettingsHints()
		{
			return this.AutomationExtenderBase.GetAutomationSettingsHints(this.IsPeaInstalled);
		}

		public bool IsManualImportEnabled
		{
			// Manual import is blocked only when automation is enabled and active. Example:
			// enabled true and active false gives true.
			get => !this.AutomationExtenderBase.IsPeaEnabled || !this.PeaStateManager.IsPeaActive;
		}

		public bool IsStateColumnVisible => true;

		private void FireAutomationEnablingEvent(bool enabled)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// Copying the delegate to a local first means an unsubscribe between the null
				// check and the call cannot cause a call on null.
				EventHandler<DataEventArgs<bool>> automationEnablingChanged = this.AutomationEnablingChanged;
				if (automationEnablingChanged == null)
					return;
				automationEnablingChanged(this, new DataEventArgs<bool>(enabled));
			}
		}

		private void FireNewTrayInformationReceived()
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				EventHandler trayInformationReceived = this.NewTrayInformationReceived;
				if (trayInformationReceived == null)
					return;
				trayInformationReceived(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Every information message from the client helper is republished as a
		/// new-tray-information event; the message content is not passed on.
		/// </summary>
		[EventSubscription("topics://PeldeRel.Recognition.ClientHelper.NewInformationReceived")]
		public void OnNewInformationReceived(
		  object sender,
		  DataEventArgs<ITopicMessage> topicMessage)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
				this.FireNewTrayInformationReceived();
		}

		[EventSubscription("Torderel.PeldeRel.DocTrayPlugIn.Globals.DocTrayGlobalsEventKeys.NewClientCreated")]
		public void OnNewClientCreated(object sender, DataEventArgs<Guid> clientId)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// Client changes reach SmartfixManager only while automation is enabled; otherwise
				// the event is dropped.
				if (!this.AutomationExtenderBase.IsPeaEnabled)
					return;
				this.SmartfixManager.UpdateSmartfixClient(clientId.Data);
			}
		}

		[EventSubscription("Torderel.PeldeRel.DocTrayPlugIn.Globals.DocTrayGlobalsEventKeys.ClientUpdated")]
		public void OnClientUpdated(object sender, DataEventArgs<Guid> clientId)
		{
			using (Tracer.TraceMethod(Level.Extended, Namespace.TraceCategory, this))
			{
				// Same rule as OnNewClientCreated: the client id is forwarded only while
				// automation is enabled.
				if (!this.AutomationExtenderBase.IsPeaEnabled)
					return;
				this.SmartfixManager.UpdateSmartfixClient(clientId.Data);
			}
		}

		private void InitPea(PeaSettings peaSetupSettings)
		{
			// The licence check is always requested; only the automatic start comes from the
			// stored settings.
			PeaInitConfiguration peaInitConfiguration = new PeaInitConfiguration()
			{
				StartPeaAutomatically = peaSetupSettings.PeaSetupSettings.IsPeaStartingAutomatically,
				DoLicenseCheck = true
			};
			this.AutomationExtenderBase.InitPea(peaInitConfiguration);
		}

		private void OnTrayDocumentManagerUpdateDocumentGuid(
		  object sender,
		  DataEventArgs<ITrayDocument> e)
		{
			EventHandler<DataEventArgs<ITrayDocument>> updateDocumentGuid = this.UpdateDocumentGuid;
			if (updateDocumentGuid == null)
				return;
			// Republishes with this class as the sender; a null argument is forwarded as null data
			// instead of throwing.
			updateDocumentGuid(this, new DataEventArgs<ITrayDocument>(e?.Data));
		}
	}
}
