/*
 * Drives the main window of the export wizard. When a run starts, it sets up token replacement and
 * uses the product name and version as the window title. It also sets a scaled minimum size, shows
 * a waiting view inside the main view and hands the rest of startup to a background task. That
 * task registers this item and its helper work items under fixed keys and checks the export folder
 * and the user's rights, showing a message and shutting the application down if either check
 * fails. It then switches to read-only mode if client registration fails, wires form and status
 * bar events, fills the status bar, restarts the log filter once per user and starts
 * initialization. The Show methods then switch the active view between the waiting, overview,
 * preparation, migration, follow-up and activation steps, each backed by a child work item created
 * on first use; most steps rely on the communication work item, which is only assigned inside
 * Init.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.ExtensionTypes;
using PeldeRel.FeatureToggle;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.Constants;
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.Hosting.Interface;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.StatusBars;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.Windows.Controls.ExtendedControls.Dialogs;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Haupt-Workitem
    /// </summary>
    [Torderel.Framework.WorkItemModel.WorkItem(typeof(IShellWorkItem))]
    public sealed class MainWorkItem : UIWorkItem, IShellWorkItem
    {
        #region private members

        /// <summary>
        /// Passed through DpiDrawUtil.GetScaledValue so the minimum window size follows its scaling
        /// rather than fixed pixels; applied in SetFromMinimumSize.
        /// </summary>
        private readonly int _minWidth = DpiDrawUtil.GetScaledValue(1000);
        private readonly int _minHeight = DpiDrawUtil.GetScaledValue(800);
        /// <summary>
        /// Backing fields for the lazily resolved service properties below; each stays null until
        /// its property is first read.
        /// </summary>
        private IPresentationManager m_PresentationManager;
        private ISmartPartManager m_SmartPartManager;
        private ISystemMenuManager m_SystemMenuManager;
        private IStatusBarManager m_StatusBarManager;
        private IResourceDataManager m_ResourceDataManager;
        private IUserManager m_UserManager;
        private IDmsMessageManager m_MessageManager;

        // Cache statusbar
        private IStatusBarHost m_StatusBarHost;
        /// <summary>
        /// Filled on first read of MainStatusBar and reused after that.
        /// </summary>
        private IStatusBar m_MainStatusBar;

        #endregion

        #region internal objects

        /// <summary>
        /// Main view created in ShowMainSmartPart; the step views are switched inside it through
        /// SetActiveSmartPart.
        /// </summary>
        private ISmartPart m_MainSmartPart;

        #endregion

        #region services

        /// <summary>
        /// Each service property resolves its service from Services on first read, stores it in the
        /// matching field and returns the stored instance on every later read.
        /// </summary>
        private IPresentationManager PresentationManager
        {
            get
            {
                return this.m_PresentationManager ??
                       (this.m_PresentationManager = this.Services.Get<IPresentationManager>(true));
            }
        }

        private ISmartPartManager SmartPartManager
        {
            get
            {
                return this.m_SmartPartManager ??
                       (this.m_SmartPartManager = this.Services.Get<ISmartPartManager>(true));
            }
        }

        private ISystemMenuManager SystemMenuManager
        {
            get
            {
                return this.m_SystemMenuManager ??
                       (this.m_SystemMenuManager = this.Services.Get<ISystemMenuManager>(true));
            }
        }

        private IStatusBarManager StatusBarManager
        {
            get
            {
                return this.m_StatusBarManager ??
                       (this.m_StatusBarManager = this.Services.Get<IStatusBarManager>(true));
            }
        }

        private IResourceDataManager ResourceDataManager
        {
            get
            {
                return this.m_ResourceDataManager ??
                       (this.m_ResourceDataManager = this.Services.Get<IResourceDataManager>(true));
            }
        }

        private IUserManager UserManager
        {
            get { return this.m_UserManager ?? (this.m_UserManager = this.Services.Get<IUserManager>(true)); }
        }

        private IDmsMessageManager MessageManager
        {
            get { return this.m_MessageManager ?? (this.m_MessageManager = this.Services.Get<IDmsMessageManager>(true)); }
        }

        /// <summary>
        /// Looked up by the name "MainStatusBarHost" from the root work item, not from this item,
        /// and cached after the first lookup.
        /// </summary>
        private IStatusBarHost MainStatusBarHost
        {
            get
            {
                return this.m_StatusBarHost ??
                       (this.m_StatusBarHost = this.StatusBarManager.GetHost("MainStatusBarHost", this.RootWorkItem));
            }
        }

        private IEnvironmentManager m_EnvironmentManager;
        private IEnvironmentManager EnvironmentManager
        {
            get
            {
                return this.m_EnvironmentManager ?? (this.m_EnvironmentManager = this.Services.Get<IEnvironmentManager>(true));
            }
        }

        private IStatusBar MainStatusBar
        {
            get
            {
                // The bar is only requested when a host exists; while the host is null this
                // returns null and tries again on the next read.
                if (this.m_MainStatusBar == null && this.MainStatusBarHost != null)
                {
                    this.m_MainStatusBar = this.MainStatusBarHost.GetStatusBar("MainStatusBar");
                }

                return this.m_MainStatusBar;
            }
        }

        /// <summary>
        /// Panels are not cached: every read asks the main status bar for the panel by name. These
        /// properties use MainStatusBar without a null check, so they require the status bar to
        /// have been found.
        /// </summary>
        private IStatusBarPanel MainStatusBarPanelUser
        {
            get { return this.MainStatusBar.GetPanel("MainStatusBarPanelUser"); }
        }

        private IStatusBarPanel MainStatusBarPanelDataPath
        {
            get { return this.MainStatusBar.GetPanel("MainStatusBarPanelDataPath"); }
        }

        private IStatusBarPanel MainStatusBarPanelExportPathLabel
        {
            get { return this.MainStatusBar.GetPanel("MainStatusBarPanelExportPathLabel"); }
        }

        private IStatusBarPanel MainStatusBarPanelExportPathDirectory
        {
            get { return this.MainStatusBar.GetPanel("MainStatusBarPanelExportPathDirectory"); }
        }

        #endregion

        #region Workitems

        private WaitingWorkItem m_WaitingWorkItem;
        /// <summary>
        /// Each step work item is created as a child through WorkItems.AddNew on first read and
        /// reused afterwards, so there is one instance per step for the lifetime of this item.
        /// </summary>
        private WaitingWorkItem WaitingWorkItem
        {
            get
            {
                return this.m_WaitingWorkItem ?? (this.m_WaitingWorkItem = this.WorkItems.AddNew<WaitingWorkItem>());
            }
        }

        private OverviewWorkItem m_OverviewWorkItem;
        private OverviewWorkItem OverviewWorkItem
        {
            get
            {
                return this.m_OverviewWorkItem ?? (this.m_OverviewWorkItem = this.WorkItems.AddNew<OverviewWorkItem>());
            }
        }

        private RequirementsTabWorkItem m_RequirementsTabWorkItem;
        private RequirementsTabWorkItem RequirementsTabWorkItem
        {
            get
            {
                return this.m_RequirementsTabWorkItem ??
                       (this.m_RequirementsTabWorkItem = this.WorkItems.AddNew<RequirementsTabWorkItem>());
            }
        }

        private MigrationTabWorkItem m_MigrationTabWorkItem;
        private MigrationTabWorkItem MigrationTabWorkItem
        {
            get
            {
                return this.m_MigrationTabWorkItem ??
                       (this.m_MigrationTabWorkItem = this.WorkItems.AddNew<MigrationTabWorkItem>());
            }
        }

        /// <summary>
        /// Created on first use in ShowMigrationExpertConfiguration and reused for later dialogs.
        /// </summary>
        private MigrationExpertConfigurationWorkItem _migrationExpertConfigurationWorkItem;

        private PostMigrationWorkTabWorkItem m_PostMigrationWorkTabWorkItem;
        private PostMigrationWorkTabWorkItem PostMigrationTabWorkItem
        {
            get
            {
                return this.m_PostMigrationWorkTabWorkItem ??
                       (this.m_PostMigrationWorkTabWorkItem = this.WorkItems.AddNew<PostMigrationWorkTabWorkItem>());
            }
        }

        private ActivateDmsTabWorkItem m_ActivateDmsTabWorkItem;
        private ActivateDmsTabWorkItem ActivateDmsTabWorkItem
        {
            get
            {
                return this.m_ActivateDmsTabWorkItem ??
                       (this.m_ActivateDmsTabWorkItem = this.WorkItems.AddNew<ActivateDmsTabWorkItem>());
            }
        }

        /// <summary>
        /// Resolved from Services rather than created as a child; its backing field is declared at
        /// the end of the class.
        /// </summary>
        private INavigationStateWorkItem NavigationStateWorkItem
        {
            get
            {
                return this._navigationStateWorkItem ??
                       (this._navigationStateWorkItem = this.Services.Get<INavigationStateWorkItem>(true));
            }
        }

        /// <summary>
        /// Assigned in Init; it is null before that, so everything that uses it (start checks,
        /// export path, log filter, shutdown) must run after Init has created it.
        /// </summary>
        private CommunicationWorkItem _communicationWorkItem;
        
        #endregion

        #region properties
        /// <summary>
        /// Set once the expert entries are in the system menu, so the key shortcut inserts them
        /// only once.
        /// </summary>
        private bool SystemMenuEntriesVisible { get; set; }
        #endregion

        #region IShellWorkItem Members

        /// <summary>
        /// Set by Run before the base run starts, because OnRunStarted and later steps read the
        /// main window from it.
        /// </summary>
        private IShellWorkspace ShellWorkspace { get; set; }

        /// <summary>
        /// Written only by SetActiveSmartPart, which also copies the value into the shared State.
        /// </summary>
        public ISmartPart ActiveSmartPart { get; private set; }

        [ServiceDependency] 
        public ITokenReplacer TokenReplacer { get; set; }

        /// <summary>
        /// Explicit interface implementation that forwards to the base activation.
        /// </summary>
        void IShellWorkItem.Activate()
        {
            base.Activate();
        }

        #endregion

        #region overrides

        /// <summary>
        /// Runs on the UI thread and only prepares the window; the checks and the loading of data
        /// happen later in Init on a background task.
        /// </summary>
        protected override void OnRunStarted()
        {
            try
            {
                base.OnRunStarted();

                Feature.WorkItem = this;

                // The token provider must be registered before InitApplicationInfos, because that
                // method resolves the product name and version through TokenReplacer, and the
                // title below is built from those texts.
                this.InitializeTokenProvider();
                this.InitApplicationInfos();

                this.Shell.ActionSourceHost.IsActive = true;
                this.ShellWorkspace.Title = Texts.ApplicationName +
                    " " + Texts.ApplicationVersion;

                this.SetFromMinimumSize();
                this.CreateNotifyIcon();

                // The waiting view is recorded as active before the main view is created, so the
                // main view starts out showing the waiting state while Init runs.
                this.ShowWaitingSmartPartInMainSmartPart();
                this.ShowMainSmartPart();

                // Init is started on a thread pool task and not awaited; UpdatePresentations runs
                // right away, and Init catches and reports its own exceptions.
                Task.Run(this.Init);
                this.PresentationManager.UpdatePresentations();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Only exceptions for which IsSystemException returns false are traced and shown;
                // all others propagate.
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Brings the main window to the front each time this work item is activated.
            this.BringFormToFront();
        }

        #endregion

        #region interface methods

        public void Run(IShellWorkspace shell)
        {
            // The shell must be stored before Run, since the run start reads ShellWorkspace.
            this.ShellWorkspace = shell;
            this.Run();
        }

        public IShellWorkspace Shell
        {
            get { return this.ShellWorkspace; }
        }

        /// <summary>
        /// Lets other work items switch back to the start page by publishing this topic; the
        /// handler is called on the UI thread.
        /// </summary>
        [EventSubscription("PeldeRel.Migration.Wizard.Export.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart", ThreadOption.UserInterface)]
        public void OnShowOverviewSmartPartInMainSmartPartEvent(object sender, EventArgs e)
        {
            this.ShowOverviewSmartPartInMainSmartPart();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Anzeige des Warteschildes
        /// </summary>
        public void ShowWaitingSmartPartInMainSmartPart()
        {
            // The view is recorded as active in the field and in State before its work item is
            // activated.
            this.SetActiveSmartPart(this.WaitingWorkItem.SmartPart);
            this.WaitingWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige der Startseite
        /// </summary>
        public void ShowOverviewSmartPartInMainSmartPart()
        {
            this.SetActiveSmartPart(this.OverviewWorkItem.SmartPart);
            this.OverviewWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige eines Vorbereitungsschritts
        /// </summary>
        /// <param name="key">Eindeutiger Schlüssel des Vorbereitungsschritts</param>
        public void ShowRequirementsSmartPartInMainSmartPart(string key)
        {
            // The tab work item first selects the step with the given key in its category; only
            // then is its view made active and the work item activated. The migration, follow-up
            // and activation steps below follow the same three-step pattern.
            this.RequirementsTabWorkItem.ShowSmartPart("RequirementsCategory", key);
            this.SetActiveSmartPart(this.RequirementsTabWorkItem.SmartPart);
            this.RequirementsTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige des ersten aktiven Vorbereitungsschritts
        /// </summary>
        public void ShowFirstEnabledRequirementsSmartPartInMainSmartPart()
        {
            // Unlike the keyed variant, this does not call SetActiveSmartPart, so the recorded
            // active view is left unchanged here.
            this.RequirementsTabWorkItem.ShowFirstEnabledRequirementsSmartPart();
            this.RequirementsTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige eines Migrationsschritts
        /// </summary>
        /// <param name="key">Eindeutiger Schlüssel des Migrationsschritts</param>
        public void ShowMigrationSmartPartInMainSmartPart(string key)
        {
            this.MigrationTabWorkItem.ShowSmartPart("MigrationCategory", key);
            this.SetActiveSmartPart(this.MigrationTabWorkItem.SmartPart);
            this.MigrationTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige des ersten aktiven Migrationsschritts
        /// </summary>
        public void ShowFirstEnabledMigrationSmartPartInMainSmartPart()
        {
            // Also leaves ActiveSmartPart and State unchanged; only the tab work item picks its
            // first enabled step.
            this.MigrationTabWorkItem.ShowFirstEnabledMigrationSmartPart();
            this.MigrationTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige des letzten aktiven Migrationsschritts
        /// </summary>
        public void ShowLastEnabledMigrationSmartPartInMainSmartPart()
        {
            // Same pattern as the first enabled step, but selects the last enabled migration step.
            this.MigrationTabWorkItem.ShowLastEnabledMigrationSmartPart();
            this.MigrationTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige eines Nacharbeitsschritts
        /// </summary>
        /// <param name="key">Eindeutiger Schlüssel des Nacharbeitsschritts</param>
        public void ShowPostMigrationWorkSmartPartInMainSmartPart (string key)
        {
            this.PostMigrationTabWorkItem.ShowSmartPart("PostMigrationCategory", key);
            this.SetActiveSmartPart(this.PostMigrationTabWorkItem.SmartPart);
            this.PostMigrationTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige des ersten aktiven Nacharbeitschritts
        /// </summary>
        public void ShowFirstEnabledPostMigrationSmartPartInMainSmartPart()
        {
            // Selects the first enabled follow-up step without changing the recorded active view.
            this.PostMigrationTabWorkItem.ShowFirstEnabledPostMigrationSmartPart();
            this.PostMigrationTabWorkItem.Activate();
        }

        /// <summary>
        /// Anzeige der DMS-Scharfschaltung
        /// </summary>
        /// <param name="key">Eindeutiger Schlüssel der Scharfschaltung</param>
        public void ShowActivateDmsSmartPartInMainSmartPart(string key)
        {
            this.ActivateDmsTabWorkItem.ShowSmartPart("ActivateDmsCategory", key);
            this.SetActiveSmartPart(this.ActivateDmsTabWorkItem.SmartPart);
            this.ActivateDmsTabWorkItem.Activate();
        }

        /// <summary>
        /// Ermittelt angemeldeten Benutzer
        /// </summary>
        public void GetLoggedInUser()
        {
            // The resource label and the user name are joined without an added separator, so any
            // spacing must come from the resource text; panel text and tooltip get the same value.
            var userText = this.ResourceDataManager.Get<string>("UserLabel",
                "PeldeRel.Migration.Wizard.Export.Resources");
            this.MainStatusBarPanelUser.Text = userText + this.UserManager.LoggedInUser;
            this.MainStatusBarPanelUser.ToolTipText = userText + this.UserManager.LoggedInUser;
        }

        /// <summary>
        /// Ermittelt Pfad von Exportordner
        /// </summary>
        public void GetExportPath()
        {
            // Switches the status bar from the data path panel to the export label and directory
            // panels. It requires _communicationWorkItem, so it can only run after Init has
            // assigned it.
            this.MainStatusBarPanelDataPath.Visible = false;
            this.MainStatusBarPanelExportPathLabel.Visible = true;
            this.MainStatusBarPanelExportPathDirectory.Visible = true;

            var exportPathLabelText = this.ResourceDataManager.Get<string>("ExportPathLabel",
                "PeldeRel.Migration.Wizard.Export.Resources").Trim();
            // The directory text is also the tooltip and is the path opened when the panel is
            // clicked.
            var exportPathStatusbarText = this._communicationWorkItem.GetExportPath();

            this.MainStatusBarPanelExportPathLabel.Text = exportPathLabelText;
            this.MainStatusBarPanelExportPathDirectory.Text = exportPathStatusbarText;
            this.MainStatusBarPanelExportPathDirectory.ToolTipText = exportPathStatusbarText;
        }
        #endregion

        #region privatemethods
        /// <summary>
        /// Migration Wizard Initialization
        /// </summary>
        private void Init()
        {
            // Runs on a background task started in OnRunStarted; every failure that
            // IsSystemException does not flag is traced and shown by the catch below.
            try
            {
                // Repeats the Feature.WorkItem assignment made at the start of OnRunStarted.
                this.InitializeFeatures();

                // This item, the action handler and the communication work item are registered
                // first, because the start checks below already use the communication work item.
                this.RootWorkItem.WorkItems.Add(this, "PeldeRel.Migration.WorkItemKeys.MainWorkItem");
                this.RootWorkItem.WorkItems.AddNew<ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");
                this._communicationWorkItem = this.RootWorkItem.WorkItems.AddNew<CommunicationWorkItem>(
                    "PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

                // A failing check has already shown its message and shut the application down, so
                // Init only returns and adds nothing else.
                if (!this.IsStartAllowed())
                {
                    return;
                }

                // If the feature's Windows service is active after its state is refreshed, the
                // start checks run a second time, which calls SetServiceMode again and rechecks
                // the export path and the user.
                this._communicationWorkItem.UpdateFeatureWindowsServiceState();

                if (this._communicationWorkItem.IsFeatureWindowsServiceActive)
                {
                    if (!this.IsStartAllowed()) return;
                }

                // Report work items are registered under fixed keys in the root work item only
                // after the start checks have passed.
                this.RootWorkItem.WorkItems.AddNew<RemoteExceptionHandlingWorkItem>(
                    "PeldeRel.Migration.WorkItemKeys.RemoteExceptionHandlerWorkItem");
                this.RootWorkItem.WorkItems.AddNew<RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<MigrationErrorReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<DeltaMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");
                this.RootWorkItem.WorkItems.AddNew<ExportResultReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ExportResultReportWorkItem");

                var initializationWorkItem =
                    this.Services.Get<IInitializationWorkItem>(true);

                // A failed client registration does not stop the wizard; it switches the
                // navigation state to read-only, which among other things turns off the expert
                // menu shortcut in OnFormKeyDown.
                if (!initializationWorkItem.RegisterClient())
                {
                    this.NavigationStateWorkItem.IsApplicationInReadOnlyMode = true;
                }

                // Events and status bar texts are set up only after the checks, so a run that is
                // shut down never wires them. StartInitialization is the last step.
                this.AttachMainFormEvents(this.ShellWorkspace);
                this.AttachExportPathDirectoryStatusBarEvents();

                this.GetLoggedInUser();
                this.GetExportPath();
                this.RestartLogFilterForLatestRtt();

                initializationWorkItem.StartInitialization();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Same reporting as in OnRunStarted: the error is traced and shown to the user.
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
            }
        }
        /// <summary>
        /// Restarts the log filter at most once per user. A user-specific confirmation marks the
        /// restart as done, and the confirmation is saved only after the new process was started.
        /// If anything throws first, the error is only traced and the restart is tried again on the
        /// next start.
        /// </summary>
        private void RestartLogFilterForLatestRtt()
        {
            try
            {
                var confirmationValue = this._communicationWorkItem.GetConfirmationUserSpecific("LogFilterRestarted");

                if (confirmationValue.IsChecked)
                {
                    return;
                }

                // Only LogFilter processes in the wizard's own session are ended. For example,
                // with the wizard in session 2, a LogFilter in session 1 keeps running, while one
                // in session 2 is killed before a new one starts.
                var currentSessionId = CurrentProcessInfo.SessionId;
                var logFilterProcesses = Process.GetProcessesByName("LogFilter");

                foreach (var logFilterProcess in logFilterProcesses)
                {
                    using (logFilterProcess)
                    {
                        if (logFilterProcess.SessionId == currentSessionId)
                        {
                            this.KillLogFilterProcess(logFilterProcess);
                        }
                    }
                }

                // A new instance is started even if no running LogFilter process was found.
                this.StartLogFilterProcess();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                Tracer.Error("PeldeRel.Migration.Wizard", ex);
            }
        }

        private void KillLogFilterProcess(Process process)
        {
            // Ends the given process immediately through Process.Kill.
            process.Kill();
        }

        private void StartLogFilterProcess()
        {
            // The folder of the component with this ID is both the location of LogFilter.exe and
            // the working directory of the new process.
            var component = this.EnvironmentManager.GetComponent("B0000522");
            var filePath = Path.Combine(component.ProgPath,
                "LogFilter.exe");

            var startInfo = new ProcessStartInfo
            {
                FileName = filePath,
                WorkingDirectory = component.ProgPath,
                UseShellExecute = false
            };

            Process.Start(startInfo)?.Dispose();
            // Saving after Process.Start means a failed start leaves the confirmation unset.
            this.SaveRestartLogFilter();
        }

        private void SaveRestartLogFilter()
        {
            // The key must match the one read in RestartLogFilterForLatestRtt, or the
            // once-per-user check never sees it.
            var confirmationState = new ConfirmationState {Key = "LogFilterRestarted", IsChecked = true};
            this._communicationWorkItem.SaveConfirmationUserSpecific(confirmationState);
        }

        private bool IsStartAllowed()
        {
            // Sets the service mode first. The export path is then checked before the user, and
            // the first failure returns at once, so at most one shutdown message appears per check
            // run.
            this._communicationWorkItem.SetServiceMode();

            if (!this.IsExportPathValid())
            {
                return false;
            }

            if (!this.IsUserValid())
            {
                return false;
            }

            return true;
        }

        private void ShowMessageAndShutDownApplication(string messageId, params object[] messageParameters)
        {
            // Passes the parameters when there are any; for null or an empty array an empty array
            // is passed instead. The application is always shut down afterwards.
            if (messageParameters != null && messageParameters.Length > 0)
            {
                this.MessageManager.Show(this, messageId, messageParameters);
            }
            else
            {
                this.MessageManager.Show(this, messageId, Array.Empty<object>());
            }

            this.ShutDownApplication();
        }

        private bool IsExportPathValid()
        {
            // The path is read before the try block so the catch can still name it in its message.
            var path = this._communicationWorkItem.GetExportPath();
            var isExportDefined = this._communicationWorkItem.IsExportPathDefined();

            // If no export path is defined, the check passes whatever the folder state. If it is
            // defined and the folder exists, it passes. If it is defined and missing, a message
            // with the path is shown and the application shuts down. Any exception inside the
            // block leads to the same message.
            try
            {
                var exportDirectoryExists = Directory.Exists(path);

                if (!isExportDefined)
                {
                    return true;
                }

                if (exportDirectoryExists)
                {
                    return true;
                }

                this.ShowMessageAndShutDownApplication("DOK93178", path);

                return false;
            }
            catch
            {
                this.ShowMessageAndShutDownApplication("DOK93178", path);

                return false;
            }
        }

        private bool IsUserValid()
        {
            // Valid returns true. Each of the five known failures has its own message ID, shown
            // before the application shuts down. Any other value throws NotSupportedException
            // instead of returning.
            var userValidCode = this._communicationWorkItem.IsUserValid();
            string messageId;

            switch (userValidCode)
            {
                case UserValidResult.Valid:
                    return true;
                case UserValidResult.NoPermissionForExport:
                    messageId = "DOK50017";
                    break;
                case UserValidResult.NoPermissionForTimeConfig:
                    messageId = "DOK50016";
                    break;
                case UserValidResult.FreeUserLicenseExceeded:
                    messageId = "DOK50014";
                    break;
                case UserValidResult.PurchasedUserLicenseExceeded:
                    messageId = "DOK50015";
                    break;
                case UserValidResult.UserWithoutUserAccount:
                    messageId = "DOK50019";
                    break;
                default:
                    throw new NotSupportedException($"Value {userValidCode} is not supported.");
            }

            this.ShowMessageAndShutDownApplication(messageId);

            return false;
        }
        #endregion

        #region helpermethods

        /// <summary>
        /// Initialisiert die Infos des Mechanikmodells
        /// </summary>
        private void InitApplicationInfos()
        {
            // Resolves the product name and version tokens through the provider registered in
            // InitializeTokenProvider and stores them in Texts for the window title.
            Texts.ApplicationName = this.TokenReplacer.ReplaceTokens(
                @"{MigrationWizard.ProductName}", null);
            Texts.ApplicationVersion = this.TokenReplacer.ReplaceTokens(
                @"{MigrationWizard.ProductVersion}", null);
        }

        /// <summary>
        /// Anzeige der Hauptansicht
        /// </summary>
        private void ShowMainSmartPart()
        {
            // Creates the main view with this work item as its owner and shows it in the shell
            // workspace.
            this.m_MainSmartPart = this.SmartPartManager.AddNewSmartPart(
                "PeldeRel.Migration.Wizard.Base.Presentation.MainView", "PeldeRel.Migration.Wizard.Base.Presentation.MainView", this);
            this.ShellWorkspace.Show(this.m_MainSmartPart);
        }

        private void SetActiveSmartPart(ISmartPart smartPart)
        {
            this.ActiveSmartPart = smartPart;
            // Also stored in the shared State under the main view's active smart part key, so the
            // field and the State always hold the same view.
            this.State["PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.MainView.ActiveSmartPart"] = smartPart;
        }

        private void SetFromMinimumSize()
        {
            // Only applied when the platform window is a Windows Forms Form; otherwise nothing
            // happens.
            if (this.ShellWorkspace.MainWindow.PlatformObject is Form form)
            {
                form.MinimumSize = new System.Drawing.Size(this._minWidth, this._minHeight);
            }
        }

        /// <summary>
        /// Sets the main from to the front
        /// </summary>
        private void BringFormToFront()
        {
            // Does nothing when the platform window is not a Windows Forms Form.
            if (this.ShellWorkspace.MainWindow.PlatformObject is Form form)
            {
                form.BringToFront();
            }
        }

        private void AddSystemMenuEntries()
        {
            if (!(this.ShellWorkspace.MainWindow.PlatformObject is Form form))
            {
                return;
            }

            // Inserts a separator at position 5 and the expert settings entry at position 6 of the
            // window's system menu; choosing the entry opens the expert configuration dialog.
            this.SystemMenuManager.InsertSeperator(form.Handle, 5);
            this.SystemMenuManager.InsertMenu(form.Handle, 6, 
            $"Experteneinstellungen", 
                this.ShowMigrationExpertConfiguration);
        }

        private void AttachMainFormEvents(IShellWorkspace workspace)
        {
            if (!(workspace.MainWindow.PlatformObject is Form form))
            {
                return;
            }

            // KeyPreview lets the form see key events before the focused control does. The handler
            // is attached to KeyUp, and removing it first keeps at most one KeyUp subscription.
            form.KeyPreview = true;
            form.KeyUp -= this.OnFormKeyDown;
            form.KeyUp += this.OnFormKeyDown;
            // The closing handler is what lets unhandled time configuration changes cancel closing
            // the window.
            form.FormClosing += this.OnFormClosing;
        }

        private void AttachExportPathDirectoryStatusBarEvents()
        {
            // The null-conditional check and the type test leave the click handler unattached when
            // the panel is missing or is not a ToolStripStatusLabel.
            if (!(this.MainStatusBarPanelExportPathDirectory?.PlatformObject is ToolStripStatusLabel statusLabel))
            {
                return;
            }

            statusLabel.Click += this.OnExportPathDirectoryStatusBarPanelClick;
        }

        /// <summary>
        /// Occurs when the form is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The |= keeps a cancellation set by another handler and adds one when pending time
            // configuration changes are not handled.
            e.Cancel |= !this.CheckIfTimeConfigurationChangesAreHandled();
        }
        
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // The shortcut is ignored in read-only mode and after the entries have been added
            // once.
            if (this.NavigationStateWorkItem.IsApplicationInReadOnlyMode || this.SystemMenuEntriesVisible)
            {
                return;
            }

            // Ctrl+Shift+F10, checked when the key is released, adds the hidden expert menu
            // entries and marks them as present.
            if (e.Control && e.Shift && e.KeyCode == Keys.F10)
            {
                this.AddSystemMenuEntries();
                this.SystemMenuEntriesVisible = true;
            }
        }
        
        private void OnExportPathDirectoryStatusBarPanelClick(object sender, EventArgs e)
        {
            if (!(sender is ToolStripStatusLabel statusLabel))
            {
                return;
            }

            // Opens whatever text the label shows, which is the export path set in GetExportPath.
            this.OpenPath(statusLabel.Text);
        }

        private void ShowMigrationExpertConfiguration()
        {
            // The dialog work item is created on first use and reused, so its state carries over
            // between openings.
            if (this._migrationExpertConfigurationWorkItem == null)
            {
                this._migrationExpertConfigurationWorkItem = this.WorkItems.AddNew<MigrationExpertConfigurationWorkItem>();
            }

            this._migrationExpertConfigurationWorkItem.ShowDialog();
        }

        private void CreateNotifyIcon()
        {
            // The notify icon work item is added as a child and is not stored in a field.
            this.WorkItems.AddNew<NotifyIconWorkItem>();
        }

        private void InitializeFeatures()
        {
            // Assigns this work item to Feature.WorkItem.
            Feature.WorkItem = this;
        }

        private void InitializeTokenProvider()
        {
            const string providerKey = "PeldeRel.Migration.Wizard.TokenProvider";
           // Registers the wizard's token provider, passing the same string as both arguments.
           this.TokenReplacer.AddNewTokenProvider(providerKey, providerKey);
        }

        private void ShutDownApplication()
        {
            // The service is shut down before Application.Exit. Application.Exit raises
            // FormClosing on open forms, so OnFormClosing is also asked before the window closes.
            this._communicationWorkItem.ShutdownService();
            Application.Exit();
        }

        private bool CheckIfTimeConfigurationChangesAreHandled()
        {
            // Reads the backing field, not the property, so the check does not create the
            // migration tab work item; if it was never created there is nothing to handle.
            if (this.m_MigrationTabWorkItem == null)
            {
                return true;
            }

            return this.MigrationTabWorkItem.CheckIfTimeConfigurationChangesAreHandled();
        }

        private void OpenPath(string path)
        {
            // Opens the path in Windows Explorer by starting explorer.exe with the path as its
            // argument.
            Process.Start(new ProcessStartInfo { FileName = "explorer.exe", Arguments = path });
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Backing field for NavigationStateWorkItem, filled on first read of that property.
        /// </summary>
        private INavigationStateWorkItem _navigationStateWorkItem;

        #endregion
    }
}
