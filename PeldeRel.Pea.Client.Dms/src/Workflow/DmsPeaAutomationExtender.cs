/*
 * Plugs the recognition automation into the incoming-document tray as its automation extender.
 * Almost every tray request is passed to a shared automation base work item, which is created and
 * run on first use. On run start the code checks the database version and enables the automation.
 * It then relays the tray manager's document-guid updates as its own published event, feeds the
 * saved autostart flag into the automation's initialisation and may launch the matching-data
 * helper. Settings go through a separately looked-up settings work item: LoadSettingsWorkItem adds
 * its page to the settings dialog, SaveSettings saves it and restarts a running automation when
 * the import settings it checks have changed, and OnApplicationShutDown stores whether the
 * automation was running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Pea.Client.Base;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Business;
using PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow;
using PeldeRel.Pea.Client.Dms.InternalInterface.BusinessObjects;
using PeldeRel.Pea.OpCodes;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Recognition;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.WorkItemModel;
using DpiDrawUtil=Torderel.Framework.Windows.Forms.DpiDrawUtil;
using Torderel.Framework.MicroParts.SettingsDialog;

namespace PeldeRel.Pea.Client.Dms.Workflow {
    /// <summary>
    /// Klasse um automatische Funktionalitäten im DMS-Papierkorb verfügbar zu machen
    /// </summary>
    [WorkItem(typeof(IAutomationExtender))]
    public class DmsPeaAutomationExtender : UIWorkItem, IAutomationExtender {
        #region Variables

        #region Service Injections

        /// <summary>
        /// Service fields start null and are filled on first read by the matching lazy properties
        /// below, so code should read services through those properties rather than the fields.
        /// </summary>
        private IClientHelper clientHelper;
        private IResourceDataManager resourceDataManager;
        private IPeaStateManager peaStateManager;
        private IPeaSaveManager peaSaveManager;
        private IDocTraySettingsManager docTraySettingsManager;
        private IWorkItemManager workItemManager;
        private ITrayDocumentManager trayDocumentManager;
        private IRecognitionManager recognitionManager;
        /// <summary>
        /// Unlike the other services, this one is requested with false and through a
        /// null-conditional Services, so it can stay null; setting the property to null makes the
        /// next read look it up again.
        /// </summary>
        private IPeaSettingsWorkItem peaSettingsWorkItem;
        /// <summary>
        /// Holds the autostart setting loaded in OnRunStarted and written back in
        /// OnApplicationShutDown; it stays null when startup stops at the database check.
        /// </summary>
        private PeaSettingsDms peaSettingsDms;
        private IEnvironmentManager environmentManager;
        private IPeaConfigureManager peaConfigureManager;
        private IProcessManager processManager;

        /// <summary>
        /// Each lazy property keeps the first service returned, so every later read reuses that
        /// same instance without another lookup.
        /// </summary>
        private IClientHelper ClientHelper {
            get {
                return clientHelper ??
                       ( clientHelper = Services.Get<IClientHelper>( true ) );
            }
        }

        private IResourceDataManager ResourceDataManager {
            get {
                return resourceDataManager ??
                       ( resourceDataManager = Services.Get<IResourceDataManager>( true ) );
            }
        }

        private IPeaStateManager PeaStateManager {
            get {
                return peaStateManager ??
                       ( peaStateManager = Services.Get<IPeaStateManager>( true ) );
            }
        }

        private IPeaSaveManager PeaSaveManager {
            get {
                return peaSaveManager ??
                       ( peaSaveManager = Services.Get<IPeaSaveManager>( true ) );
            }
        }

        private IDocTraySettingsManager DocTraySettingsManager {
            get {
                return docTraySettingsManager ??
                       ( docTraySettingsManager = Services.Get<IDocTraySettingsManager>( true ) );
            }
        }

        private IWorkItemManager WorkItemManager {
            get {
                return workItemManager ??
                       ( workItemManager = Services.Get<IWorkItemManager>( true ) );
            }
        }

        private IEnvironmentManager EnvironmentManager {
            get {
                return environmentManager ??
                       ( environmentManager = Services.Get<IEnvironmentManager>( true ) );
            }
        }

        /// <summary>
        /// This property does not cache, so each read looks the authorization service up again.
        /// </summary>
        private IPeaAuthorizationService PeaAuthorizationService {
            get {
                return Services.Get<IPeaAuthorizationService>( true );
            }
        }

        #endregion

        /// <summary>
        /// Backing field for the automation base; it stays null until the property below is first
        /// read.
        /// </summary>
        private IAutomationExtenderBase automationExtenderBase;

        private IAutomationExtenderBase AutomationExtenderBase {
            get {
                // Whichever member reads this property first creates the base, and creation also
                // calls Run, so the base is already running before any delegated call reaches it.
                if ( automationExtenderBase == null ) {
                    automationExtenderBase = WorkItemManager.GetWorkItem<IAutomationExtenderBase>( this );
                    automationExtenderBase.Run();
                }
                return automationExtenderBase;
            }
        }
        private ITrayDocumentManager TrayDocumentManager { get { return trayDocumentManager ?? ( trayDocumentManager = Services.Get<ITrayDocumentManager>( true ) ); } }
        private IPeaConfigureManager PeaConfigureManager { get { return peaConfigureManager ?? ( peaConfigureManager = Services.Get<IPeaConfigureManager>( true ) ); } }
        private IProcessManager ProcessManager { get { return processManager ?? ( processManager = Services.Get<IProcessManager>( true ) ); } }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets peaSettingsWorkItem.
        /// </summary>
        private IPeaSettingsWorkItem PeaSettingsWorkItem { get { return peaSettingsWorkItem ?? ( peaSettingsWorkItem = Services?.Get<IPeaSettingsWorkItem>( false ) ); } set { peaSettingsWorkItem = value; } }

        /// <summary>
        /// Always true; it switches the automation on in OnRunStarted and selects the hints
        /// requested in GetAutomationSettingsHints.
        /// </summary>
        private bool IsDms { get { return true; } }

        #endregion

        #region Methods

        /// <summary>
        /// Called after theRunStarted-Event.
        /// Use this method to perform some additional initialization, that may be needed
        /// after the WorkItem is running.
        /// </summary>
        protected override void OnRunStarted() {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                base.OnRunStarted();
                // If the database version check fails, startup stops here: the automation is not
                // enabled, the guid event is not wired, settings are not loaded and the helper is
                // not launched.
                if ( !ClientHelper.CheckDbVersion() ) {
                    return;
                }

                RealTimeTracing.TraceEvent.Trace( PerfAnalyzerModule.Interaction, "Client.DocTray.Startup.Initialize" );

                // Because IsDms is fixed to true, Enabled and ShowOcrWindow report true from here
                // on.
                AutomationExtenderBase.IsPeaEnabled = IsDms;

                // Removing the handler before adding it keeps exactly one subscription even if
                // this method runs more than once.
                TrayDocumentManager.UpdateDocumentGuid -= OnTrayDocumentManagerUpdateDocumentGuid;
                TrayDocumentManager.UpdateDocumentGuid += OnTrayDocumentManagerUpdateDocumentGuid;

                // If no settings were saved, a fresh object is used, so peaSettingsDms is never
                // null after this line.
                peaSettingsDms = PeaSaveManager.LoadSettings<PeaSettingsDms>( ) ?? new PeaSettingsDms();
                // Autostart follows the state saved at the last shutdown: if the automation was
                // running then, it starts again now.
                InitPea( peaSettingsDms.AutostartEnabled );

                if ( PeaConfigureManager.ShouldStartMatchingData() ) {
                    StartMatchingData();
                }
            }
        }

        protected override void OnTerminating( CancelEventArgs args ) {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                base.OnTerminating( args );
                // If another handler cancelled termination, the guid event stays wired and the
                // automation base is left as it is.
                if ( args.Cancel ) {
                    return;
                }

                TrayDocumentManager.UpdateDocumentGuid -= OnTrayDocumentManagerUpdateDocumentGuid;

                (AutomationExtenderBase as WorkItem)?.Terminate();
            }
        }

        #region IAutomationExtender Members

        public bool Enabled {
            get {
                return AutomationExtenderBase.IsPeaEnabled;
            }
        }

        public bool IsStateColumnVisible {
            get {
                return true;
            }
        }

        public string StateColumnName {
            get {

                return ResourceDataManager.Get<string>( "TrayContentColumnName_Text", "PeldeRel.Pea.Client.Base.Resources.Common" );
            }
        }

        public bool ShowOcrWindow {
            get {
                return AutomationExtenderBase.IsPeaEnabled;
            }
        }

        public bool ShowContextInformation {
            get {
                return false;
            }
        }

        /// <summary>
        /// Manual filing is blocked only when the automation is enabled and currently active; for
        /// example, enabled and active gives false, while enabled but inactive, or disabled, gives
        /// true.
        /// </summary>
        public bool IsManualImportEnabled {
            get {
                // PEA nicht verfügbar oder im aktiven PEA-Zustand soll die manuelle Ablage nicht zulässig sein.
                return !AutomationExtenderBase.IsPeaEnabled || !PeaStateManager.IsPeaActive;
            }
        }

        /// <summary>
        /// The menu, state and processing members below hand their calls straight to the automation
        /// base, which holds the actual behaviour.
        /// </summary>
        public List<AutomationActionSetting> GetContextMenuEntries() {
            return AutomationExtenderBase.GetContextMenuEntries();
        }

        public List<AutomationActionSetting> GetMenuEntries() {
            return AutomationExtenderBase.GetMenuEntries();
        }

        public AutomationActionSetting GetToolbarButtonSettings() {
            return AutomationExtenderBase.GetToolbarButtonSettings();
        }

        public void SetDocumentState( ITrayItem trayItem ) {
            AutomationExtenderBase.SetDocumentState( trayItem );
        }

        public void OnTrayDocumentsDeleted( IList<ITrayDocument> trayDocuments ) {
            AutomationExtenderBase.OnTrayDocumentsDeleted( trayDocuments );
        }

        public void OnTrayItemsMerged( ITrayItem mergedTrayItem, IList<ITrayItem> trayItems ) {
        }

        public void OnTrayItemSplitted( ITrayItem splittedTrayItem, IList<ITrayDocument> newTrayDocuments ) {
        }

        public void OnTrayItemMoved( ITrayItem trayItem, ITrayItem destinationItem ) {
        }

        public void OnTrayItemsGrouped( IList<ITrayItem> trayItems ) {
        }

        public void ProcessTrayDocuments( IList<ITrayDocument> trayDocuments, ImportContext importContext ) {
            AutomationExtenderBase.ProcessTrayDocuments( trayDocuments, importContext );
        }

        public void DisposeSettingsWorkItem() {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                // Only a settings work item that is a UIWorkItem is disposed; clearing the
                // property afterwards makes the next read look the settings work item up again
                // instead of returning the disposed reference.
                if ( PeaSettingsWorkItem is UIWorkItem settingsWorkItem ) {
                    settingsWorkItem.Dispose();
                    PeaSettingsWorkItem = null;
                }
            }
        }

        public void SaveSettings() {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                // Runs before the comparison below, which reads the user settings; it is skipped
                // when no settings work item is available.
                PeaSettingsWorkItem?.SaveSettings();

                // A restart happens only when the automation is running and at least one of import
                // folder, automatic container creation or file splitting differs from the
                // watcher's current value; for example, changing the import folder from A to B
                // restarts a running automation, while the same change on a stopped one causes no
                // restart.
                if ( AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.ImportFolder != AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentImportFolder ||
                    DocTraySettingsManager.UserSettings.AutoCreateContainer != AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentAutoCreateContainer ||
                    DocTraySettingsManager.UserSettings.SplitImportFiles != AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CurrentSplitImportFiles ) {
                    if ( PeaStateManager.IsPeaRunning ) {
                        AutomationExtenderBase.RestartPea();
                    }
                }
                // Called after the comparison in every case, whether or not a restart happened, so
                // the comparison above always sees the values as they were before this call.
                AutomationExtenderBase.DocTrayFileSystemWatcherWorkItem.CopyDocTraySettings();
            }
        }

        /// <summary>
        /// Passes IsDms, so the hints are always requested for the DMS case.
        /// </summary>
        public AutomationSettingsHints GetAutomationSettingsHints() {
            return AutomationExtenderBase.GetAutomationSettingsHints( IsDms );
        }

        #endregion

        #region IDmsAutomationExtender Members

        /// <summary>
        /// Stores whether the automation is running at shutdown as the autostart flag that
        /// OnRunStarted reads on the next start; a null peaSettingsDms, as after a failed database
        /// check, is first replaced by a fresh object.
        /// </summary>
        public void OnApplicationShutDown() {
            if ( peaSettingsDms == null ) {
                peaSettingsDms = new PeaSettingsDms();
            }
            peaSettingsDms.AutostartEnabled = PeaStateManager.IsPeaRunning;
            PeaSaveManager.SaveSettings( peaSettingsDms );
        }

        public void LoadSettingsWorkItem( Torderel.Framework.MicroParts.SettingsDialog.ISettingsDialogItem settingsDialogItem ) {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                // Users without the right to change settings get no automation page at all.
                if ( !PeaAuthorizationService.IsUserAllowedToChangeSettings() ) {
                    return;
                }


                ISettingsDialogItem parentDialogItem = settingsDialogItem;
                if ( parentDialogItem == null ) {
                    return;
                }

                // The settings work item must be a UIWorkItem because it is run and its smart
                // parts are read; otherwise no page is added.
                if ( !( PeaSettingsWorkItem is UIWorkItem peaSettingsWorkItem ) ) {
                    return;
                }

                // Run is called before SmartParts is read; the smart part and the new dialog item
                // share the key Options.Pea, and the as cast yields null when the part is missing
                // or of another type.
                peaSettingsWorkItem.Run();
                ISettingsDialogSmartPart smartPart = peaSettingsWorkItem.SmartParts["Options.Pea"] as ISettingsDialogSmartPart;
                ISettingsDialogItem peaSettingsDialogItem = parentDialogItem.AddItem("Options.Pea", ResourceDataManager.Get<string>( "SettingsPeaTitle_Text", "PeldeRel.Pea.Client.Base.Resources.Common" ), smartPart, PeaSettingsWorkItem as WorkItem);
                peaSettingsDialogItem.Description = ResourceDataManager.Get<string>( "SettingsPeaDescription_Text", "PeldeRel.Pea.Client.Base.Resources.Common" );
                // The icon is optional: without it the page gets no image, and with it the image
                // is scaled to 32 by 32.
                Icon icon = ResourceDataManager.Get<Icon>( "FI_Automatisch_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common" );
                if ( icon != null ) {
                    peaSettingsDialogItem.ItemImage = DpiDrawUtil.GetScaledImageFromIcon( icon, new Size( 32, 32 ) );
                }
            }
        }

        #endregion

        #region IDocumentTray Members

#pragma warning disable 0067
        /// <summary>
        /// Occurs when the user has enabled/disabled automation
        /// </summary>
        [EventPublication( "topics://PeldeRel.Dokumentekorb.Workflow.AutomationEnablingChanged" )]
        public event EventHandler<DataEventArgs<bool>> AutomationEnablingChanged;
#pragma warning restore 0067

        /// <summary>
        /// Raised with the topic message's DataEventArgs passed as plain EventArgs, so subscribers
        /// must cast to DataEventArgs&lt;ITopicMessage&gt; to read the message.
        /// </summary>
        [EventPublication( "topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation" )]
        public event EventHandler NewTrayInformationReceived;

        /// <summary>
        /// Occurs when the user updates the document guids in some tray document.
        /// </summary>
        [EventPublication( "topics://PeldeRel.Dokumentekorb.Workflow.UpdateDocumentGuid" )]
        public event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;

        /// <summary>
        /// Receives recognition messages from the client helper topic and republishes them
        /// unchanged on the tray topic above.
        /// </summary>
        [EventSubscription( "topics://PeldeRel.Recognition.ClientHelper.NewInformationReceived" )]
        public void OnNewInformationReceived( object sender, DataEventArgs<ITopicMessage> topicMessage ) {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                FireNewTrayInformationReceived( topicMessage );
            }
        }

        private void FireNewTrayInformationReceived( DataEventArgs<ITopicMessage> topicMessage ) {
            using ( Tracer.TraceMethod( Level.Verbose, Namespace.TraceCategory, this ) ) {
                // With no subscriber the null-conditional invoke does nothing, and the message is
                // dropped.
                NewTrayInformationReceived?.Invoke( this, topicMessage );
            }
        }

        #endregion

        private void InitPea( bool autostartEnabled ) {
            // Manual start is the default unless autostart was saved, and this configuration
            // always skips the license check.
            PeaInitConfiguration peaInitConfiguration = new PeaInitConfiguration {
                StartPeaAutomatically = autostartEnabled,
                DoLicenseCheck = false
            };
            AutomationExtenderBase.InitPea( peaInitConfiguration );
        }

        private void OnTrayDocumentManagerUpdateDocumentGuid( object sender, DataEventArgs<ITrayDocument> e ) {
            // Re-raised with this object as sender and new event args; null incoming args produce
            // args whose Data is null rather than an exception.
            UpdateDocumentGuid?.Invoke( this, new DataEventArgs<ITrayDocument>( e?.Data ) );
        }

        private void StartMatchingData() {
            // Launches the helper found under the program path of component K0008030 with the
            // fixed argument string MANDANT;update, and passes the same program path again as a
            // later argument.
            this.ProcessManager.StartProcess( this.GetFullPathOfExe( "PeldeRel.Pea.MatchingData.Console.exe" ), "MANDANT;update", false, GetProgPath("K0008030"), true );
        }

        private string GetFullPathOfExe( string fileNameOfExe ) {
            // If GetProgPath returns null, Path.Combine throws ArgumentNullException, so no
            // process start is attempted without a resolved program path.
            return Path.Combine( this.GetProgPath( "K0008030" ), fileNameOfExe );
        }

        // Erstellung einer Hilfsfunktion für das Ermitteln des progPath einer Komponente von der IEO-Schnittstelle aus
        private string GetProgPath( string componentId ) {
            Torderel.Framework.Environment.IComponent component = EnvironmentManager.GetComponent( componentId );
            // A component that is registered but not successfully installed counts as missing and
            // yields null.
            if ( component != null && component.IsSuccessfullyInstalled() ) {
                return component.ProgPath;
            }

            return null;
        }

        #endregion
    }
}
