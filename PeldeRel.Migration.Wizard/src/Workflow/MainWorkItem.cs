/*
 * Acts as the shell's root work item for the migration assistant. On run start it sets the title
 * and minimum window size, shows a waiting view in the main view, subscribes to data-path change
 * messages and finishes startup in Init on a background task. Init adds helper work items, checks
 * the user and exits with a message when start is refused, switches to read-only mode when client
 * registration fails, fills the user and data-path status panels and starts initialization. The
 * Show methods swap the active smart part among lazily created tab work items and publish it
 * through shared State.
 */
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Business;
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.StatusBars;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    /// Registered as the shell work item; it also observes topic messages so that a data-path
    /// change refreshes the status bar.
    /// </summary>
    [WorkItem(typeof(IShellWorkItem))]
    public sealed class MainWorkItem : UIWorkItem, IShellWorkItem, IObserver<ITopicMessage>
    {
        /// <summary>
        /// Scaled for the display DPI so the window keeps a usable minimum size on high-DPI
        /// screens; SetFromMinimumSize applies it with _minHeight.
        /// </summary>
        private readonly int _minWidth = Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledValue(1000);

        private readonly int _minHeight = Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledValue(800);

        /// <summary>
        /// Backing fields for the lazily resolved service properties below; each stays null until
        /// its property is first read.
        /// </summary>
        private IPresentationManager _presentationManager;

        private ISmartPartManager _smartPartManager;

        private ISystemMenuManager _systemMenuManager;

        private IStatusBarManager _statusBarManager;

        private IResourceDataManager _resourceDataManager;

        private IUserManager _userManager;

        private IDmsMessageManager _messageManager;

        private IStatusBarHost _statusBarHost;

        private IEnvironmentManager _environmentManager;

        private IMessagingService _messagingService;

        private ISmartPart _mainSmartPart;

        private IStatusBar _mainStatusBar;

        private IDisposable _observable;

        /// <summary>
        /// Tab and view work items, created on first access by their properties and then reused, so
        /// each exists at most once under this work item.
        /// </summary>
        private RequirementsTabWorkItem _requirementsTabWorkItem;

        private MigrationTabWorkItem _migrationTabWorkItem;

        private WaitingWorkItem _waitingWorkItem;

        private OverviewWorkItem _overviewWorkItem;

        private MigrationExpertConfigurationWorkItem _migrationExpertConfigurationWorkItem;

        private PostMigrationWorkTabWorkItem _postMigrationWorkTabWorkItem;

        private ActivateDmsTabWorkItem _activateDmsTabWorkItem;

        /// <summary>
        /// Assigned in Init on the background task; GetActiveDataPath, IsStartAllowed,
        /// RestartLogFilterForLatestRtt and ShutDownApplication all read it and need Init to have
        /// reached that point.
        /// </summary>
        private CommunicationWorkItem _communicationWorkItem;

        private INavigationStateWorkItem _navigationStateWorkItem;

        /// <summary>
        /// Run(IShellWorkspace) assigns this before calling the base Run, and OnRunStarted reads it
        /// for the title, the window size and showing the main view.
        /// </summary>
        private IShellWorkspace ShellWorkspace { get; set; }

        /// <summary>
        /// Each service accessor resolves on first read and stores the result in its backing field,
        /// so later reads skip the lookup.
        /// </summary>
        private IPresentationManager PresentationManager => _presentationManager ?? (_presentationManager = Services.Get<IPresentationManager>(true));

        private ISmartPartManager SmartPartManager => _smartPartManager ?? (_smartPartManager = Services.Get<ISmartPartManager>(true));

        private ISystemMenuManager SystemMenuManager => _systemMenuManager ?? (_systemMenuManager = Services.Get<ISystemMenuManager>(true));

        private IStatusBarManager StatusBarManager => _statusBarManager ?? (_statusBarManager = Services.Get<IStatusBarManager>(true));

        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));

        private IUserManager UserManager => _userManager ?? (_userManager = Services.Get<IUserManager>(true));

        private IDmsMessageManager MessageManager => _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true));

        /// <summary>
        /// The host is looked up by name from the root work item, not from this one.
        /// </summary>
        private IStatusBarHost MainStatusBarHost => _statusBarHost ?? (_statusBarHost = StatusBarManager.GetHost("MainStatusBarHost", RootWorkItem));

        private IEnvironmentManager EnvironmentManager => _environmentManager ?? (_environmentManager = Services.Get<IEnvironmentManager>(true));
        private IMessagingService MessagingService => _messagingService ?? (_messagingService = Services.Get<IMessagingService>(true));

        /// <summary>
        /// Until a non-null bar has been stored, every read repeats the lookup; after that the
        /// stored bar is returned.
        /// </summary>
        private IStatusBar MainStatusBar
        {
            get
            {
                if (_mainStatusBar == null && MainStatusBarHost != null)
                {
                    _mainStatusBar = MainStatusBarHost.GetStatusBar("MainStatusBar");
                }

                return _mainStatusBar;
            }
        }

        /// <summary>
        /// Panels are fetched by name on every access and not stored.
        /// </summary>
        private IStatusBarPanel MainStatusBarPanelUser => MainStatusBar.GetPanel("MainStatusBarPanelUser");

        private IStatusBarPanel MainStatusBarPanelDataPath => MainStatusBar.GetPanel("MainStatusBarPanelDataPath");

        /// <summary>
        /// WorkItems.AddNew creates the child work item on first read; later reads return that same
        /// instance.
        /// </summary>
        private WaitingWorkItem WaitingWorkItem => _waitingWorkItem ?? (_waitingWorkItem = WorkItems.AddNew<WaitingWorkItem>());

        private OverviewWorkItem OverviewWorkItem => _overviewWorkItem ?? (_overviewWorkItem = WorkItems.AddNew<OverviewWorkItem>());

        private RequirementsTabWorkItem RequirementsTabWorkItem => _requirementsTabWorkItem ?? (_requirementsTabWorkItem = WorkItems.AddNew<RequirementsTabWorkItem>());

        private MigrationTabWorkItem MigrationTabWorkItem => _migrationTabWorkItem ?? (_migrationTabWorkItem = WorkItems.AddNew<MigrationTabWorkItem>());

        private PostMigrationWorkTabWorkItem PostMigrationTabWorkItem => _postMigrationWorkTabWorkItem ?? (_postMigrationWorkTabWorkItem = WorkItems.AddNew<PostMigrationWorkTabWorkItem>());

        private ActivateDmsTabWorkItem ActivateDmsTabWorkItem => _activateDmsTabWorkItem ?? (_activateDmsTabWorkItem = WorkItems.AddNew<ActivateDmsTabWorkItem>());

        private INavigationStateWorkItem NavigationStateWorkItem => _navigationStateWorkItem ?? (_navigationStateWorkItem = Services.Get<INavigationStateWorkItem>(true));

        /// <summary>
        /// Set once the hidden shortcut has added the system menu entries; OnFormKeyDown checks it
        /// so the entries are never inserted twice.
        /// </summary>
        private bool SystemMenuEntriesVisible { get; set; }

        /// <summary>
        /// Also mirrored into State by SetActiveSmartPart.
        /// </summary>
        public ISmartPart ActiveSmartPart { get; private set; }

        [ServiceDependency]
        public ITokenReplacer TokenReplacer { get; set; }

        /// <summary>
        /// Order matters here: the token provider is registered before InitApplicationInfos
        /// resolves the name and version tokens that make up the title, and the waiting view is
        /// made the active smart part before the main view is created. Slower work such as the user
        /// check runs in Init on a thread-pool task, so this method returns without waiting for it.
        /// </summary>
        protected override void OnRunStarted()
        {
            try
            {
                base.OnRunStarted();
                // InitializeFeatures assigns this again on the background task.
                FeatureToggle.Feature.WorkItem = this;
                InitializeTokenProvider();
                InitApplicationInfos();
                Shell.ActionSourceHost.IsActive = true;
                ShellWorkspace.Title = Texts.ApplicationName + " " + Texts.ApplicationVersion;
                SetFromMinimumSize();
                CreateNotifyIcon();
                ShowWaitingSmartPartInMainSmartPart();
                ShowMainSmartPart();
                // Every message on the data-path topic reaches OnNext; Dispose releases this
                // subscription.
                _observable = MessagingService.CreateObservable("LAN:/torderel/dms/migration/datapathChanged").Subscribe(this);

                // Init is not awaited; it catches and reports non-system exceptions itself.
                Task.Run(Init);
                PresentationManager.UpdatePresentations();
            }
            catch (Exception exception) when (exception.IsSystemException() == false)
            {
                Tracer.Error("PeldeRel.Migration.Wizard", exception);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", exception);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            // Brings the main form to the front whenever this work item is activated.
            BringFormToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _observable.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the workspace before running, so Shell, OnRunStarted and the form helpers can
        /// reach it.
        /// </summary>
        public void Run(IShellWorkspace shell)
        {
            ShellWorkspace = shell;
            Run();
        }

        public IShellWorkspace Shell => ShellWorkspace;

        /// <summary>
        /// Delivered on the UI thread, so the view switch touches controls from the thread that
        /// owns them.
        /// </summary>
        [EventSubscription("PeldeRel.Migration.Wizard.Workflow.MainWorkItem.ShowOverviewSmartPartInMainSmartPart", ThreadOption.UserInterface)]
        public void OnShowOverviewSmartPartInMainSmartPartEvent(object sender, EventArgs e)
        {
            ShowOverviewSmartPartInMainSmartPart();
        }

        /// <summary>
        /// The Show methods record the target smart part as active and then activate its work item;
        /// the keyed variants first select the page with the given key in their category.
        /// </summary>
        public void ShowWaitingSmartPartInMainSmartPart()
        {
            SetActiveSmartPart(WaitingWorkItem.SmartPart);
            WaitingWorkItem.Activate();
        }

        public void ShowOverviewSmartPartInMainSmartPart()
        {
            SetActiveSmartPart(OverviewWorkItem.SmartPart);
            OverviewWorkItem.Activate();
        }

        public void ShowRequirementsSmartPartInMainSmartPart(string key)
        {
            RequirementsTabWorkItem.ShowSmartPart("RequirementsCategory", key);
            SetActiveSmartPart(RequirementsTabWorkItem.SmartPart);
            RequirementsTabWorkItem.Activate();
        }

        /// <summary>
        /// Unlike the keyed variant, this does not call SetActiveSmartPart, so ActiveSmartPart and
        /// the State entry keep their previous value; the same holds for the other FirstEnabled and
        /// LastEnabled methods.
        /// </summary>
        public void ShowFirstEnabledRequirementsSmartPartInMainSmartPart()
        {
            RequirementsTabWorkItem.ShowFirstEnabledRequirementsSmartPart();
            RequirementsTabWorkItem.Activate();
        }

        public void ShowMigrationSmartPartInMainSmartPart(string key)
        {
            MigrationTabWorkItem.ShowSmartPart("MigrationCategory", key);
            SetActiveSmartPart(MigrationTabWorkItem.SmartPart);
            MigrationTabWorkItem.Activate();
        }

        public void ShowFirstEnabledMigrationSmartPartInMainSmartPart()
        {
            MigrationTabWorkItem.ShowFirstEnabledMigrationSmartPart();
            MigrationTabWorkItem.Activate();
        }

        public void ShowLastEnabledMigrationSmartPartInMainSmartPart()
        {
            MigrationTabWorkItem.ShowLastEnabledMigrationSmartPart();
            MigrationTabWorkItem.Activate();
        }

        public void ShowPostMigrationWorkSmartPartInMainSmartPart(string key)
        {
            PostMigrationTabWorkItem.ShowSmartPart("PostMigrationCategory", key);
            SetActiveSmartPart(PostMigrationTabWorkItem.SmartPart);
            PostMigrationTabWorkItem.Activate();
        }

        public void ShowFirstEnabledPostMigrationSmartPartInMainSmartPart()
        {
            PostMigrationTabWorkItem.ShowFirstEnabledPostMigrationSmartPart();
            PostMigrationTabWorkItem.Activate();
        }

        public void ShowActivateDmsSmartPartInMainSmartPart(string key)
        {
            ActivateDmsTabWorkItem.ShowSmartPart("ActivateDmsCategory", key);
            SetActiveSmartPart(ActivateDmsTabWorkItem.SmartPart);
            ActivateDmsTabWorkItem.Activate();
        }

        /// <summary>
        /// Returns nothing; it writes the localized label followed by the logged-in user into both
        /// the text and the tooltip of the user panel.
        /// </summary>
        public void GetLoggedInUser()
        {
            string userLabel = ResourceDataManager.Get<string>("UserLabel", "PeldeRel.Migration.Wizard.Resources");

            MainStatusBarPanelUser.Text = userLabel + UserManager.LoggedInUser;
            MainStatusBarPanelUser.ToolTipText = userLabel + UserManager.LoggedInUser;
        }

        /// <summary>
        /// Fetches the active data path from the communication work item once for the text and once
        /// for the tooltip.
        /// </summary>
        public void GetActiveDataPath()
        {
            string dataPathLabel = ResourceDataManager.Get<string>("DataPathLabel", "PeldeRel.Migration.Wizard.Resources");

            MainStatusBarPanelDataPath.Text = dataPathLabel + _communicationWorkItem.GetActiveDataPath();
            MainStatusBarPanelDataPath.ToolTipText = dataPathLabel + _communicationWorkItem.GetActiveDataPath();
        }

        /// <summary>
        /// The message content is not used; any message on the subscribed topic just triggers a
        /// refresh of the data-path panel.
        /// </summary>
        public void OnNext(ITopicMessage value)
        {
            GetActiveDataPath();
        }

        /// <summary>
        /// Errors and completion of the subscription are ignored.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        /// <summary>
        /// Relies on the token provider registered in InitializeTokenProvider; the results form the
        /// window title in OnRunStarted.
        /// </summary>
        private void InitApplicationInfos()
        {
            Texts.ApplicationName = TokenReplacer.ReplaceTokens("{MigrationWizard.ProductName}", null);
            Texts.ApplicationVersion = TokenReplacer.ReplaceTokens("{MigrationWizard.ProductVersion}", null);
        }

        /// <summary>
        /// Runs on a thread-pool task. The user check happens right after the communication work
        /// item exists and before the report work items are added, so a refused user exits before
        /// they are created. A failed client registration does not stop startup but sets read-only
        /// mode, which the button state checks and the hidden menu shortcut consult.
        /// </summary>
        private void Init()
        {
            try
            {
                InitializeFeatures();
                RootWorkItem.WorkItems.Add(this, "PeldeRel.Migration.WorkItemKeys.MainWorkItem");
                RootWorkItem.WorkItems.AddNew<ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");

                _communicationWorkItem = RootWorkItem.WorkItems.AddNew<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

                // On false, IsStartAllowed has already shown the message and shut down, so
                // returning is all that remains.
                if (IsStartAllowed() == false)
                {
                    return;
                }

                _communicationWorkItem.UpdateFeatureWindowsServiceState();

                // A second user check, made only when the refreshed service state reports the
                // feature windows service active; IsStartAllowed calls SetServiceMode again before
                // validating.
                if (_communicationWorkItem.IsFeatureWindowsServiceActive && IsStartAllowed() == false)
                {
                    return;
                }

                RootWorkItem.WorkItems.AddNew<RemoteExceptionHandlingWorkItem>("PeldeRel.Migration.WorkItemKeys.RemoteExceptionHandlerWorkItem");
                RootWorkItem.WorkItems.AddNew<RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
                RootWorkItem.WorkItems.AddNew<MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem");
                RootWorkItem.WorkItems.AddNew<MigrationErrorReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem");
                RootWorkItem.WorkItems.AddNew<PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem");
                RootWorkItem.WorkItems.AddNew<DeltaMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem");
                RootWorkItem.WorkItems.AddNew<ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");

                IInitializationWorkItem initializationWorkItem = Services.Get<IInitializationWorkItem>(true);

                if (initializationWorkItem.RegisterClient() == false)
                {
                    NavigationStateWorkItem.IsApplicationInReadOnlyMode = true;
                }

                // Form events are attached only after the user checks pass, so the close check and
                // the hidden shortcut exist only once startup got this far.
                AttachMainFormEvents(ShellWorkspace);

                GetLoggedInUser();
                GetActiveDataPath();
                // Has its own catch, so a LogFilter failure is traced but never aborts the rest of
                // startup.
                RestartLogFilterForLatestRtt();

                initializationWorkItem.StartInitialization();
            }
            catch (Exception exception) when (exception.IsSystemException() == false)
            {
                Tracer.Error("PeldeRel.Migration.Wizard", exception);
                ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", exception);
            }
        }

        /// <summary>
        /// Once the user-specific confirmation LogFilterRestarted has been saved, later starts skip
        /// the restart. Only LogFilter processes in the current session are killed, leaving other
        /// sessions on the machine untouched. If killing or starting throws, the flag is not saved
        /// and the next start tries again.
        /// </summary>
        private void RestartLogFilterForLatestRtt()
        {
            try
            {
                if (_communicationWorkItem.GetConfirmationUserSpecific("LogFilterRestarted").IsChecked)
                {
                    return;
                }

                var sessionId = CurrentProcessInfo.SessionId;

                foreach (Process process in Process.GetProcessesByName("LogFilter"))
                {
                    using (process)
                    {
                        if (process.SessionId == sessionId)
                        {
                            KillLogFilterProcess(process);
                        }
                    }
                }

                StartLogFilterProcess();
            }
            catch (Exception exception) when (exception.IsSystemException() == false)
            {
                Tracer.Error("PeldeRel.Migration.Wizard", exception);
            }
        }

        private void KillLogFilterProcess(Process process)
        {
            process.Kill();
        }

        private void StartLogFilterProcess()
        {
            // LogFilter.exe is taken from this component's program folder, which also serves as
            // its working directory.
            var component = EnvironmentManager.GetComponent("B0000522");
            string logFilterPath = System.IO.Path.Combine(component.ProgPath, "LogFilter.exe");

            // With UseShellExecute false the executable is launched directly rather than through
            // the shell.
            Process.Start(new ProcessStartInfo
            {
                FileName = logFilterPath,
                WorkingDirectory = component.ProgPath,
                UseShellExecute = false
            })?.Dispose();

            // Saved only after Process.Start returned, so a failed launch leaves the restart
            // pending.
            SaveRestartLogFilter();
        }

        private void SaveRestartLogFilter()
        {
            var configsn = new ConfirmationState
            {
                Key = "LogFilterRestarted",
                IsChecked = true
            };

            _communicationWorkItem.SaveConfirmationUserSpecific(configsn);
        }

        /// <summary>
        /// Sets the service mode, then validates the user. Ok lets startup continue; every
        /// rejection maps to a message key that is shown before the service is shut down and the
        /// application exits, and false is returned. A result outside the listed cases throws
        /// NotSupportedException instead.
        /// </summary>
        private bool IsStartAllowed()
        {
            _communicationWorkItem.SetServiceMode();
            UserValidResult result = _communicationWorkItem.IsUserValid();
            string key;

            switch (result)
            {
                case UserValidResult.Ok:
                    return true;
                case UserValidResult.NotAuthorized:
                    key = "DOK50017";
                    break;
                case UserValidResult.NotAssociatedWithTorderel:
                    key = "DOK50016";
                    break;
                case UserValidResult.NotAssociatedWithDms:
                    key = "DOK50014";
                    break;
                case UserValidResult.NotAssociatedWithApo:
                    key = "DOK50015";
                    break;
                case UserValidResult.DuplicateWithSameRights:
                    key = "DOK50019";
                    break;
                default:
                    throw new NotSupportedException($"Value {result} is not supported.");
            }

            MessageManager.Show(this, key);
            ShutDownApplication();
            return false;
        }

        private void ShowMainSmartPart()
        {
            _mainSmartPart = SmartPartManager.AddNewSmartPart("PeldeRel.Migration.Wizard.Base.Presentation.MainView", "PeldeRel.Migration.Wizard.Base.Presentation.MainView", this);
            ShellWorkspace.Show(_mainSmartPart);
        }

        /// <summary>
        /// Keeps ActiveSmartPart and the shared State entry in step so the main view can read the
        /// active smart part from State.
        /// </summary>
        private void SetActiveSmartPart(ISmartPart smartPart)
        {
            ActiveSmartPart = smartPart;

            State["PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.MainView.ActiveSmartPart"] = smartPart;
        }

        private void SetFromMinimumSize()
        {
            // Applies only when the platform window is a Windows Forms Form; otherwise no minimum
            // size is set.
            if (ShellWorkspace.MainWindow.PlatformObject is Form form)
            {
                form.MinimumSize = new Size(_minWidth, _minHeight);
            }
        }

        private void BringFormToFront()
        {
            if (ShellWorkspace.MainWindow.PlatformObject is Form form)
            {
                form.BringToFront();
            }
        }

        private void AddSystemMenuEntries()
        {
            if (!(ShellWorkspace.MainWindow.PlatformObject is Form form))
            {
                return;
            }

            // The separator goes to position 5 and the expert settings item to position 6 of the
            // form's system menu; choosing the item calls ShowMigrationExpertConfiguration.
            SystemMenuManager.InsertSeperator(form.Handle, 5);
            SystemMenuManager.InsertMenu(form.Handle, 6, "Experteneinstellungen", ShowMigrationExpertConfiguration);
        }

        /// <summary>
        /// KeyPreview lets the form receive keys before the focused control. Removing the key
        /// handler before adding it leaves a single subscription even if this runs more than once.
        /// </summary>
        private void AttachMainFormEvents(IShellWorkspace workspace)
        {
            if (workspace.MainWindow.PlatformObject is Form form)
            {
                form.KeyPreview = true;
                form.KeyUp -= OnFormKeyDown;
                form.KeyUp += OnFormKeyDown;

                form.FormClosing += OnFormClosing;
            }
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Read-only mode blocks the shortcut, and after the first success it is ignored.
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode || SystemMenuEntriesVisible)
            {
                return;
            }

            // The hidden shortcut is Ctrl+Shift+F10.
            if (e.Control && e.Shift && e.KeyCode == Keys.F10)
            {
                AddSystemMenuEntries();
                SystemMenuEntriesVisible = true;
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Using |= keeps a cancel already requested by another handler and only adds one when
            // time configuration changes are unhandled.
            e.Cancel |= !CheckIfTimeConfigurationChangesAreHandled();
        }

        private void ShowMigrationExpertConfiguration()
        {
            // The dialog work item is created on first use and reused for later openings.
            if (_migrationExpertConfigurationWorkItem == null)
            {
                _migrationExpertConfigurationWorkItem = WorkItems.AddNew<MigrationExpertConfigurationWorkItem>();
            }

            _migrationExpertConfigurationWorkItem.ShowDialog();
        }

        private void CreateNotifyIcon()
        {
            WorkItems.AddNew<NotifyIconWorkItem>();
        }

        private void InitializeFeatures()
        {
            FeatureToggle.Feature.WorkItem = this;
            // Registers a strategy that always reports AreaMappingExpertMode as inactive.
            FeatureToggle.Feature.AddCustomFeatureIsActiveStrategy("AreaMappingExpertMode", x => false);
        }

        private void InitializeTokenProvider()
        {
            TokenReplacer.AddNewTokenProvider("PeldeRel.Migration.Wizard.TokenProvider", "PeldeRel.Migration.Wizard.TokenProvider");
        }

        private void ShutDownApplication()
        {
            // The service is shut down before Application.Exit closes the forms and ends the
            // message loop.
            _communicationWorkItem.ShutdownService();

            System.Windows.Forms.Application.Exit();
        }

        private bool CheckIfTimeConfigurationChangesAreHandled()
        {
            // Reads the field, not the lazy property, so a migration tab that was never opened is
            // not created; with no tab there are no pending changes and closing is allowed.
            return _migrationTabWorkItem is null || _migrationTabWorkItem.CheckIfTimeConfigurationChangesAreHandled();
        }
        /// <summary>
        /// Explicit interface implementation that forwards to the base Activate.
        /// </summary>
        void IShellWorkItem.Activate()
        {
            base.Activate();
        }
    }
}
