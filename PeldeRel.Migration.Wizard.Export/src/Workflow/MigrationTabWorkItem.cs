/*
 * Drives the export tab of the wizard. ShowSmartPart maps view keys to child work items, each
 * created lazily on first use and shown in the "MigrationCategory" tab. OnMigrationReportChanged
 * and OnRequirementsReportChanged react to state changes by switching between the progress, status
 * and summary views, then refreshing tab and button state. Buttons and tabs are built once into
 * _tabMicropartConfiguration and kept as fields. After that they are only changed in place, and
 * the changes are pushed back through TabMicropartWorkItem.Configure. Unsaved schedule edits held
 * by the time configuration work item are checked before any page change, and the user can save or
 * discard them.
 */
namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using PeldeRel.Base.Business.ServiceWrappers;
    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
    using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.Views;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
    using PeldeRel.OpCodes;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.Messages;
    using Torderel.Framework.Windows.Forms;

    /// <summary>
    /// Tab work item whose button and tab objects persist for its lifetime. Every refresh
    /// recomputes their Visible and Enabled flags from the selected entry key, the migration report
    /// and the navigation and button state work items.
    /// </summary>
    public class MigrationTabWorkItem : TabWorkItemBase
    {
        #region Fields

        /// <summary>
        /// Child work item for the configuration page. It stays null until
        /// ShowConfigureMigrationSmartPart first runs, then it is reused for every later visit.
        /// </summary>
        private ConfigureMigrationWorkItem _configureMigrationWorkItem;

        private MigrationStateWorkItem _migrationStateWorkItem;

        private MigrationSummaryWorkItem _migrationSummaryWorkItem;

        /// <summary>
        /// Null until the schedule page is first shown. CheckIfTimeConfigurationChangesAreHandled
        /// treats null as "no pending changes", and Dispose only unsubscribes when it is set.
        /// </summary>
        private MigrationTimeConfigurationWorkItem _timeConfigurationWorkItem;

        private MigrationExcludedDocumentsWorkItem _migrationExcludedDocumentsWorkItem;

        private MigrationChangedDocumentsWorkItem _migrationChangedDocumentsWorkItem;

        /// <summary>
        /// Set only by CreateTabMicropartConfiguration. UpdateButtons does nothing while it is
        /// null. It holds the same button and category objects as the fields below, so changing
        /// those fields and calling Configure updates the displayed micropart.
        /// </summary>
        private TabMicropartConfiguration _tabMicropartConfiguration;

        /// <summary>
        /// Right-hand buttons. They are created once in CreateRightButtonConfiguration, and after
        /// that only their Visible and Enabled flags are changed, by UpdateButtons.
        /// </summary>
        private TabMicropartItem _buttonOpenPostMigrationWork;

        private TabMicropartItem _buttonPreviousPage;

        private TabMicropartItem _buttonNextPage;

        private TabMicropartItem _buttonStartMigration;

        private TabMicropartItem _buttonStartPlannedMigration;

        private TabMicropartItem _buttonPausePlannedMigration;

        private TabMicropartItem _buttonPauseMigration;

        private TabMicropartItem _buttonPauseMigrationRequested;

        private TabMicropartItem _buttonContinueMigration;

        private TabMicropartItem _buttonContinuePlannedMigration;

        private TabMicropartItem _buttonChangeTimeConfiguration;

        private TabMicropartItem _buttonDiscardTimeConfigurationChanges;

        /// <summary>
        /// Tab entries whose Enabled flags UpdateNavigationItemsEnabledState copies from
        /// NavigationStateWorkItem. The entries must be assigned before that method runs, because
        /// it dereferences them.
        /// </summary>
        private TabMicropartItem _statusTab;

        private TabMicropartItem _configurationTab;

        private TabMicropartItem _timeConfigurationTab;

        private TabMicropartItem _excludedDocumentsTab;

        private TabMicropartItem _changedDocumentsTab;

        private TabMicropartItem _buttonResetExport;

        /// <summary>
        /// Backing field for MessageManager. It is filled on first access.
        /// </summary>
        private IDmsMessageManager _messageManager;

        #endregion

        #region Properties

        private IDmsMessageManager MessageManager
        {
            // Resolves the message manager from the service collection on first use and caches it,
            // so later dialogs reuse the same instance.
            get { return _messageManager ?? (_messageManager = Services.Get<IDmsMessageManager>(true)); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Routes a requested view key to the matching lazily created child view. Keys not handled
        /// here fall through to the base implementation.
        /// </summary>
        public override void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            // On the status entry, a finished migration shows the summary instead. The tab
            // selection is still set to the status entry, so the navigation highlights the status
            // tab while the summary content is displayed.
            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView")
            {
                if (MigrationReportWorkItem.Report.State == MigrationState.Finished)
                {
                    ShowMigrationSummarySmartPart();
                    TabMicropartWorkItem.SelectTab(new NavigationSelection
                    {
                        Category = categoryKey,
                        Entry = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView"
                    });

                    return;
                }

                ShowMigrationStateSmartPart();

                return;
            }

            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView")
            {
                ShowMigrationSummarySmartPart();

                return;
            }

            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView")
            {
                ShowConfigureMigrationSmartPart();

                return;
            }

            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView")
            {
                ShowTimeConfigurationSmartPart();

                return;
            }

            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView")
            {
                ShowExcludedDocumentsSmartPart();

                return;
            }

            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView")
            {
                ShowChangedDocumentsSmartPart();

                return;
            }

            // Any key not matched above, such as the progress view, is handled by the base class.
            base.ShowSmartPart(categoryKey, smartPartKey);
        }

        /// <summary>
        /// Called before the selected tab changes. It returns false, which blocks the change, when
        /// unsaved schedule edits exist and the user closes the prompt without choosing save or
        /// discard.
        /// </summary>
        protected override bool IsChangeSelectionAllowed()
        {
            return CheckIfTimeConfigurationChangesAreHandled();
        }

        /// <summary>
        /// Persists pending schedule slot edits. It relies on the time configuration work item
        /// already existing.
        /// </summary>
        public void SaveTimeConfigurationUntreatedChanges()
        {
            _timeConfigurationWorkItem.SaveChangedTimeSlots();
        }

        /// <summary>
        /// Drops pending schedule slot edits. It has the same precondition as saving.
        /// </summary>
        public void DiscardTimeConfigurationChanges()
        {
            _timeConfigurationWorkItem.DiscardTimeConfigurationChanges();
        }

        /// <summary>
        /// Wird ausgelöst wenn sich der Status der Migration ändert.
        /// </summary>
        /// <param name="migrationReport">Migrationsprotokoll</param>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // Updates are ignored unless this tab's smart part is the one active in the main work
            // item. The null guard below therefore only applies while this tab is visible.
            if (MainWorkItem.ActiveSmartPart != SmartPart)
            {
                return;
            }

            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));

            base.OnMigrationReportChanged(migrationReport);

            // May open a prompt or navigate away when the requirements check failed while the
            // progress view was showing.
            CheckIfHandleNotAllRequirementsFulfilledIsNeeded();

            // Only the status and progress views switch automatically to the summary.
            if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" ||
                ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
            {
                // Because && binds tighter than ||, the summary is shown when the migration and
                // the requirements check are both finished. It is also shown when a non-normal
                // context, such as a delta migration, ends in a requirements error.
                if (migrationReport.State == MigrationState.Finished &&
                    RequirementsReportWorkItem.Report.State == RequirementsState.Finished ||
                    migrationReport.Context != MigrationContext.NormalMigration &&
                    migrationReport.State == MigrationState.RequirementsError)
                {
                    ShowMigrationSummarySmartPart();
                }
            }

            // Switches to the status view in two cases. The first is when the progress view is
            // showing and the migration is running, paused or pause-requested. The second is when
            // the summary is showing and a delta migration is starting or planned to start, so a
            // new delta run brings the user back to the live status.
            if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView" &&
                (migrationReport.State.IsRunning() || migrationReport.State.IsPausedOrPauseRequested()) ||
                ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView" &&
                migrationReport.State.IsStartingOrPlannedToStart() &&
                migrationReport.Context == MigrationContext.DeltaMigration)
            {
                ShowMigrationStateSmartPart();
            }

            // Tab availability is refreshed before the buttons, so the page-navigation rules in
            // UpdateButtons read current navigation state.
            UpdateNavigationItemsEnabledState();
            UpdateButtons(migrationReport);
        }

        /// <summary>
        /// Wird ausgelöst wenn sich der Status der Anforderungsprüfung ändert.
        /// </summary>
        /// <param name="requirementsReport">Anforderungsprüfungsprotokoll</param>
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            if (MainWorkItem.ActiveSmartPart != SmartPart)
            {
                return;
            }

            Guard.ArgumentNotNull(requirementsReport, nameof(requirementsReport));

            base.OnRequirementsReportChanged(requirementsReport);

            // While the requirements check is not finished, the progress view takes over the
            // migration category. It is replaced later by the migration report handling.
            if (requirementsReport.State != RequirementsState.Finished)
            {
                ShowProgressView("MigrationCategory");
            }

            CheckIfHandleNotAllRequirementsFulfilledIsNeeded();

            UpdateNavigationItemsEnabledState();
            // No migration report is passed in here, so the buttons are computed from the current
            // report held by MigrationReportWorkItem.
            UpdateButtons(MigrationReportWorkItem.Report);
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is only attached when the schedule work item was created, so the null
            // check matches that lazy subscription.
            if (disposing && _timeConfigurationWorkItem != null)
            {
                _timeConfigurationWorkItem.MigrationTimeConfigurationChanged -= OnMigrationTimeConfigurationChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true when there is nothing to resolve or when the user saved or discarded the
        /// edits. It returns false when the user cancels the prompt.
        /// </summary>
        public bool CheckIfTimeConfigurationChangesAreHandled()
        {
            // With no schedule work item, or with no untreated changes, the user is not asked
            // anything.
            if (_timeConfigurationWorkItem == null ||
                !_timeConfigurationWorkItem.TimeConfigurationChangesAreUntreated)
            {
                return true;
            }

            // The prompt text depends on whether the pending slot list is empty. The two message
            // ids are distinguished only by that condition.
            var messageId = CurrentTimeConfigurationChangedTimeSlotsAreEmpty()
                ? "DOK50021"
                : "DOK50020";

            // The dialog is modal, so the save or discard below runs before the caller continues
            // with navigation.
            var result = MessageManager.Show<MessageResult>(this, messageId);

            // Yes saves and No discards; both allow the action. OK and any other result leave the
            // edits untouched and cancel the action.
            switch (result)
            {
                case MessageResult.Yes:
                    SaveTimeConfigurationUntreatedChanges();
                    return true;
                case MessageResult.No:
                    DiscardTimeConfigurationChanges();
                    return true;
                case MessageResult.OK:
                    return false;
                default:
                    return false;
            }
        }

        protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
        {
            // The configuration is kept in a field so UpdateButtons and
            // UpdateNavigationItemsEnabledState can push later changes through the same object.
            _tabMicropartConfiguration = new TabMicropartConfiguration
            {
                Categories = CreateCategoryConfiguration(false, true, false, false),
                ButtonsRight = CreateRightButtonConfiguration()
            };

            return _tabMicropartConfiguration;
        }

        protected override IList<TabMicropartItem> CreateMigrationTabConfiguration()
        {
            // Only some tab items are stored in fields here. The configuration and status tabs are
            // stored inside their factory methods, and the other three are assigned from the
            // return values.
            var configurationTab = CreateConfigurationTab();
            _timeConfigurationTab = CreateTimeConfigurationTab();
            var statusTab = CreateStatusTab();
            _changedDocumentsTab = CreateChangedDocumentsTab();
            _excludedDocumentsTab = CreateExcludedDocumentsTab();

            // The list order defines the tab order: configuration, schedule, status, changed
            // documents, excluded documents.
            var tabs = new List<TabMicropartItem>
            {
                configurationTab,
                _timeConfigurationTab,
                statusTab,
                _changedDocumentsTab,
                _excludedDocumentsTab
            };

            // All five tab fields are assigned at this point, so the enabled-state refresh can
            // dereference them. Its final Configure call only happens if the tab configuration
            // already exists.
            UpdateNavigationItemsEnabledState();

            return tabs;
        }

        /// <summary>
        /// Creates every right-hand button and stores each in a field so UpdateButtons can toggle
        /// it later. Apart from the previous-page button, all start hidden, and UpdateButtons
        /// decides what appears for each page.
        /// </summary>
        private IList<TabMicropartItem> CreateRightButtonConfiguration()
        {
            _buttonOpenPostMigrationWork = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenPostMigrationWork",
                Text = ResourceDataManager.Get<string>("MigrationViewButtonOpenPostMigrationWork",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = false,
                Visible = false
            };

            // Visible by default, but UpdateButtons hides it on the configuration page because no
            // page precedes it.
            _buttonPreviousPage = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PreviousPage",
                Text = ResourceDataManager.Get<string>("ButtonPreviousPageText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

            _buttonNextPage = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.NextPage",
                Text = ResourceDataManager.Get<string>("ButtonNextPageMoveOnText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = false
            };

            _buttonStartMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartMigration",
                Text = ResourceDataManager.Get<string>("ButtonStartMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = false,
                Visible = false
            };

            _buttonStartPlannedMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartPlannedMigration",
                Text = ResourceDataManager.Get<string>("ButtonStartPlannedMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = false,
                Visible = false
            };

            _buttonPausePlannedMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PausePlannedMigration",
                Text = ResourceDataManager.Get<string>("ButtonPausePlannedMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = true,
                Visible = false
            };

            _buttonPauseMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PauseMigration",
                Text = ResourceDataManager.Get<string>("ButtonPauseMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = true,
                Visible = false
            };

            // Created disabled. UpdateButtons only ever sets its Visible flag, so it acts as a
            // non-clickable indicator while a pause is pending.
            _buttonPauseMigrationRequested = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PauseMigrationRequested",
                Text = ResourceDataManager.Get<string>("ButtonPauseMigrationRequestedText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = false,
                Visible = false
            };

            _buttonContinueMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinueMigration",
                Text = ResourceDataManager.Get<string>("ButtonContinueMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = true,
                Visible = false
            };

            _buttonContinuePlannedMigration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinuePlannedMigration",
                Text = ResourceDataManager.Get<string>("ButtonContinuePlannedMigrationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = true,
                Visible = false
            };

            _buttonChangeTimeConfiguration = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ChangeTimeConfiguration",
                Text = ResourceDataManager.Get<string>("ButtonChangeTimeConfigurationText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = false
            };

            _buttonDiscardTimeConfigurationChanges = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.DiscardTimeConfigurationChanges",
                Text = ResourceDataManager.Get<string>("ButtonDiscardTimeConfigurationChangesText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = false
            };

            // Uses the warning icon, unlike the other action buttons. It is shown only on the
            // status page when a continue button is visible.
            _buttonResetExport = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ResetExport",
                Text = ResourceDataManager.Get<string>("ButtonResetExportText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Warnung_ImageIcon",
                    "PeldeRel.Migration.Wizard.Export.Resources")),
                Enabled = true,
                Visible = false
            };

            // The previous-page button is listed after the schedule buttons even though it is
            // created second. The list order, not the creation order, is what the configuration
            // receives.
            return new List<TabMicropartItem>()
            {
                _buttonOpenPostMigrationWork,
                _buttonNextPage,
                _buttonStartMigration,
                _buttonStartPlannedMigration,
                _buttonPausePlannedMigration,
                _buttonPauseMigration,
                _buttonPauseMigrationRequested,
                _buttonContinueMigration,
                _buttonContinuePlannedMigration,
                _buttonChangeTimeConfiguration,
                _buttonDiscardTimeConfigurationChanges,
                _buttonPreviousPage,
                _buttonResetExport
            };
        }

        private TabMicropartItem CreateConfigurationTab()
        {
            // Stored in _configurationTab so its Enabled flag can be refreshed later. It starts
            // enabled because it is the first page.
            _configurationTab = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView",
                Text = ResourceDataManager.Get<string>("MigrationViewConfigurationTabText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

            return _configurationTab;
        }

        private TabMicropartItem CreateTimeConfigurationTab()
        {
            // Returned without storing. CreateMigrationTabConfiguration keeps the result in
            // _timeConfigurationTab.
            var timeConfigurationTab = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView",
                Text = ResourceDataManager.Get<string>("MigrationViewTimeConfigurationTabText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

            return timeConfigurationTab;
        }

        private TabMicropartItem CreateStatusTab()
        {
            // Starts disabled. UpdateNavigationItemsEnabledState enables it once
            // MigrationStatusEnabled becomes true.
            _statusTab = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView",
                Text = ResourceDataManager.Get<string>("MigrationViewStatusTabText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = false,
                Visible = true
            };

            return _statusTab;
        }

        private TabMicropartItem CreateExcludedDocumentsTab()
        {
            // Initial enabled state is taken from the navigation state. It is kept current
            // afterwards through _excludedDocumentsTab.
            var excludedDocumentsTab = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView",
                Text = ResourceDataManager.Get<string>("MigrationViewExcludedDocumentsTabText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = NavigationStateWorkItem.IsExcludedDocumentsEnabled,
                Visible = true
            };

            return excludedDocumentsTab;
        }

        private TabMicropartItem CreateChangedDocumentsTab()
        {
            // Initial enabled state is taken from the navigation state. It is kept current
            // afterwards through _changedDocumentsTab.
            var changedDocumentsTab = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView",
                Text = ResourceDataManager.Get<string>("MigrationViewChangedDocumentsTabText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = NavigationStateWorkItem.IsChangedDocumentsEnabled,
                Visible = true
            };

            return changedDocumentsTab;
        }

        /// <summary>
        /// Dispatches on the clicked button key. Every handled key returns early, and unknown keys
        /// reach the base class through the final else.
        /// </summary>
        protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartMigration")
            {
                // Starts the run after a requirements check. The telemetry event carries a 0 or 1
                // value converted from a CommunicationWorkItem flag.
                CommunicationWorkItem.StartMigrationWithRequirementsCheck();
                DmsRecorder.Record(Reasons.TelemetryEvent, ServiceTelemetryModule.UiInteraction, "Export.Start",
                    Convert.ToInt32(CommunicationWorkItem.IsEloExport()));

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.StartPlannedMigration")
            {
                // The flag is set before starting so the scheduled start uses that mode. The
                // status view is shown only when the start call reports success.
                CommunicationWorkItem.IsFeatureWindowsServiceActive = true;

                if (CommunicationWorkItem.StartMigrationWithRequirementsCheck())
                {
                    ShowMigrationStateSmartPart();
                }

                DmsRecorder.Record(Reasons.TelemetryEvent, ServiceTelemetryModule.UiInteraction, "Export.StartPlanned",
                    Convert.ToInt32(CommunicationWorkItem.IsEloExport()));

                return;
            }

            // Both pause buttons trigger the same pause call. Only the telemetry label is shared
            // as well.
            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PauseMigration" ||
                e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PausePlannedMigration")
            {
                CommunicationWorkItem.PauseMigration();
                DmsRecorder.Record(Reasons.TelemetryEvent, ServiceTelemetryModule.UiInteraction, "Export.Pause");

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinueMigration")
            {
                CommunicationWorkItem.ContinueMigration();
                DmsRecorder.Record(Reasons.TelemetryEvent, ServiceTelemetryModule.UiInteraction, "Export.Continue");

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ContinuePlannedMigration")
            {
                // Same as a plain continue, except the flag is set first so the resumed run is a
                // planned one.
                CommunicationWorkItem.IsFeatureWindowsServiceActive = true;
                CommunicationWorkItem.ContinueMigration();
                DmsRecorder.Record(Reasons.TelemetryEvent, ServiceTelemetryModule.UiInteraction,
                    "Export.ContinuePlanned");

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenPostMigrationWork")
            {
                MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart(
                    "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView");

                return;
            }

            // Saves the pending schedule slot edits. The button is only enabled on the schedule
            // page while edits exist.
            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ChangeTimeConfiguration")
            {
                _timeConfigurationWorkItem.SaveChangedTimeSlots();

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.DiscardTimeConfigurationChanges")
            {
                _timeConfigurationWorkItem.DiscardTimeConfigurationChanges();

                return;
            }

            // Page navigation is blocked until pending schedule edits are saved or discarded. The
            // base class performs the actual page change only after that check passes.
            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.NextPage" ||
                e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PreviousPage")
            {
                if (!CheckIfTimeConfigurationChangesAreHandled())
                {
                    return;
                }

                base.OnButtonClicked(sender, e);

                return;
            }

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.ResetExport")
            {
                // A new reset work item is added on every click. The export is reset only when the
                // dialog returns the "ResetExport" result; any other result does nothing.
                var resetExportWorkItem = WorkItems.AddNew<ResetExportWorkItem>();
                var result = resetExportWorkItem.ShowDialog();

                if (result == "ResetExport")
                {
                    CommunicationWorkItem.ResetExport();
                }
            }
            else
            {
                // Every other key, including category-level actions, is handled by the base class.
                base.OnButtonClicked(sender, e);
            }
        }

        private void ShowMigrationSummarySmartPart()
        {
            // Created once and reused, so the summary view keeps its state between visits.
            if (_migrationSummaryWorkItem == null)
            {
                _migrationSummaryWorkItem = WorkItems.AddNew<MigrationSummaryWorkItem>();
            }

            // Buttons are refreshed from the current report before the view is placed in the
            // migration category under the summary key.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView",
                _migrationSummaryWorkItem.SmartPart);
        }

        private void ShowMigrationStateSmartPart()
        {
            if (_migrationStateWorkItem == null)
            {
                _migrationStateWorkItem = WorkItems.AddNew<MigrationStateWorkItem>();
            }

            // Refreshes the buttons, then shows the status view under the status key in the
            // migration category.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView",
                _migrationStateWorkItem.SmartPart);
        }

        private void ShowConfigureMigrationSmartPart()
        {
            if (_configureMigrationWorkItem == null)
            {
                _configureMigrationWorkItem = WorkItems.AddNew<ConfigureMigrationWorkItem>();
            }

            // Refreshes the buttons, then shows the configuration view in the migration category.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView",
                _configureMigrationWorkItem.SmartPart);
        }

        private void ShowTimeConfigurationSmartPart()
        {
            if (_timeConfigurationWorkItem == null)
            {
                // The change event is subscribed only here, when the work item is first created,
                // so repeated visits never attach the handler twice. Dispose removes it.
                _timeConfigurationWorkItem = WorkItems.AddNew<MigrationTimeConfigurationWorkItem>();
                _timeConfigurationWorkItem.MigrationTimeConfigurationChanged += OnMigrationTimeConfigurationChanged;
            }

            // Refreshes the buttons, then shows the schedule view in the migration category.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView",
                _timeConfigurationWorkItem.SmartPart);
        }

        private void ShowExcludedDocumentsSmartPart()
        {
            if (_migrationExcludedDocumentsWorkItem == null)
            {
                _migrationExcludedDocumentsWorkItem = WorkItems.AddNew<MigrationExcludedDocumentsWorkItem>();
            }

            // Refreshes the buttons, then shows the excluded documents list in the migration
            // category.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView",
                _migrationExcludedDocumentsWorkItem.SmartPart);
        }

        private void ShowChangedDocumentsSmartPart()
        {
            if (_migrationChangedDocumentsWorkItem == null)
            {
                _migrationChangedDocumentsWorkItem = WorkItems.AddNew<MigrationChangedDocumentsWorkItem>();
            }

            // Refreshes the buttons, then shows the changed documents list in the migration
            // category.
            UpdateButtons(MigrationReportWorkItem.Report);
            ShowSmartPartInTab(
                "MigrationCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView",
                _migrationChangedDocumentsWorkItem.SmartPart);
        }

        /// <summary>
        /// Copies each tab's availability from NavigationStateWorkItem, then reapplies the
        /// configuration so the navigation reflects it.
        /// </summary>
        private void UpdateNavigationItemsEnabledState()
        {
            // When every tab is to be disabled, whole categories are disabled as well. The
            // individual tab flags are still copied below.
            if (NavigationStateWorkItem.AllNavigationTabsAreDisabled)
            {
                DisableCategories();
            }

            _configurationTab.Enabled = NavigationStateWorkItem.MigrationConfigurationEnabled;
            _timeConfigurationTab.Enabled = NavigationStateWorkItem.IsTimeConfigurationTabEnabled;
            _statusTab.Enabled = NavigationStateWorkItem.MigrationStatusEnabled;
            _changedDocumentsTab.Enabled = NavigationStateWorkItem.IsChangedDocumentsEnabled;
            _excludedDocumentsTab.Enabled = NavigationStateWorkItem.IsExcludedDocumentsEnabled;

            // Before CreateTabMicropartConfiguration has run there is nothing to reconfigure. The
            // tab flags are still updated so they take effect when the configuration is applied.
            if (_tabMicropartConfiguration != null)
            {
                TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
            }
        }

        /// <summary>
        /// Recomputes every button's Visible and Enabled flag from the selected entry, the given
        /// report and the state work items, then applies them in one Configure call.
        /// </summary>
        private void UpdateButtons(MigrationReport migrationReport)
        {
            // Before the configuration exists there are no buttons to update.
            if (_tabMicropartConfiguration == null)
            {
                return;
            }

            // The configuration page is the first page, so only that page hides the previous-page
            // button.
            _buttonPreviousPage.Visible = SelectedEntryKey !=
                                          "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView";

            // Each helper is true only on its own page, so at most one of them decides the result.
            _buttonPreviousPage.Enabled = IsPreviousPageForTimeConfigurationEnabled() ||
                                          IsPreviousPageForStateEnabled() ||
                                          IsPreviousPageForChangedDocumentsEnabled() ||
                                          IsPreviousPageForExcludedDocumentsEnabled();

            // Visibility is page-specific through the helpers. Enabled below is not page-specific,
            // so an enabled but hidden button is never shown.
            _buttonNextPage.Visible = IsNextPageForConfigurationVisible() ||
                                      IsNextPageForTimeConfigurationVisible() ||
                                      IsNextPageForStateVisible() ||
                                      IsNextPageForChangedDocumentsVisible();

            _buttonNextPage.Enabled = IsNextPageForConfigurationEnabled() ||
                                      NavigationStateWorkItem.IsExcludedDocumentsEnabled ||
                                      NavigationStateWorkItem.IsChangedDocumentsEnabled;

            // Visibility additionally requires a finished requirements check and that the current
            // page is the last one that can be reached.
            _buttonOpenPostMigrationWork.Enabled = migrationReport.State == MigrationState.Finished;

            _buttonOpenPostMigrationWork.Visible = migrationReport.State == MigrationState.Finished &&
                                                   RequirementsReportWorkItem.Report.State ==
                                                   RequirementsState.Finished &&
                                                   (IsOpenPostMigrationWorkForStateVisible() ||
                                                    IsOpenPostMigrationWorkForChangedDocumentsVisible() ||
                                                    IsOpenPostMigrationWorkForExcludedDocumentsVisible());

            // Start is offered only on the configuration page, and planned start only on the
            // schedule page.
            _buttonStartMigration.Visible = SelectedEntryKey ==
                                            "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView" &&
                                            MigrationButtonsStateWorkItem.IsStartMigrationVisible;
            _buttonStartMigration.Enabled = MigrationButtonsStateWorkItem.IsStartMigrationEnabled;

            _buttonStartPlannedMigration.Visible =
                SelectedEntryKey ==
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                MigrationButtonsStateWorkItem.IsStartPlannedMigrationVisible;
            _buttonStartPlannedMigration.Enabled = MigrationButtonsStateWorkItem.IsStartPlannedMigrationEnabled;

            // Pause and continue buttons appear only on the status page. Their enabled and visible
            // rules come from MigrationButtonsStateWorkItem.
            _buttonPausePlannedMigration.Visible = SelectedEntryKey ==
                                                   "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                                                   MigrationButtonsStateWorkItem.IsPausePlannedMigrationVisible;
            _buttonPausePlannedMigration.Enabled = MigrationButtonsStateWorkItem.IsPausePlannedMigrationEnabled;

            _buttonPauseMigration.Visible = SelectedEntryKey ==
                                            "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                                            MigrationButtonsStateWorkItem.IsPauseMigrationVisible;
            _buttonPauseMigration.Enabled = MigrationButtonsStateWorkItem.IsPauseMigrationEnabled;

            _buttonPauseMigrationRequested.Visible = MigrationButtonsStateWorkItem.IsPauseMigrationRequestedVisible &&
                                                     SelectedEntryKey ==
                                                     "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView";

            _buttonContinueMigration.Enabled = MigrationButtonsStateWorkItem.IsContinueMigrationEnabled;
            _buttonContinueMigration.Visible = SelectedEntryKey ==
                                               "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                                               MigrationButtonsStateWorkItem.IsContinueMigrationVisible;

            _buttonContinuePlannedMigration.Enabled = MigrationButtonsStateWorkItem.IsContinuePlannedMigrationEnabled;
            _buttonContinuePlannedMigration.Visible =
                SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                MigrationButtonsStateWorkItem.IsContinuePlannedMigrationVisible;

            // The save and discard schedule buttons are enabled only on the schedule page while
            // edits exist. The page check is evaluated first, so the schedule work item is
            // consulted only when that page is selected.
            _buttonChangeTimeConfiguration.Enabled =
                SelectedEntryKey ==
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                IsTimeConfigurationChangeButtonsEnabled();
            // The save and discard schedule buttons are visible on the schedule page once the
            // migration has started. Before a start, the schedule page offers the planned-start
            // button instead.
            _buttonChangeTimeConfiguration.Visible =
                SelectedEntryKey ==
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                migrationReport.State.IsStarted();

            _buttonDiscardTimeConfigurationChanges.Enabled =
                SelectedEntryKey ==
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                IsTimeConfigurationChangeButtonsEnabled();
            _buttonDiscardTimeConfigurationChanges.Visible =
                SelectedEntryKey ==
                "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                migrationReport.State.IsStarted();

            // Reset is available exactly when a paused run could be continued, whether continued
            // plainly or as a planned run.
            _buttonResetExport.Enabled = MigrationButtonsStateWorkItem.IsContinueMigrationEnabled ||
                                         MigrationButtonsStateWorkItem.IsContinuePlannedMigrationEnabled;

            // Shown on the status page whenever either continue button is visible there. The two
            // brackets differ only in which continue flag they test.
            _buttonResetExport.Visible = (SelectedEntryKey ==
                                          "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                                          MigrationButtonsStateWorkItem.IsContinueMigrationVisible) ||
                                         (SelectedEntryKey ==
                                          "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                                          MigrationButtonsStateWorkItem.IsContinuePlannedMigrationVisible);

            // Pushes all the flag changes above to the micropart at once.
            TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
        }

        /// <summary>
        /// From the schedule page, going back requires the configuration tab to be enabled.
        /// </summary>
        private bool IsPreviousPageForTimeConfigurationEnabled()
        {
            return SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                   NavigationStateWorkItem.MigrationConfigurationEnabled;
        }

        /// <summary>
        /// From the status page, going back works if either earlier tab, schedule or configuration,
        /// is enabled.
        /// </summary>
        private bool IsPreviousPageForStateEnabled()
        {
            return SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" &&
                   (NavigationStateWorkItem.IsTimeConfigurationTabEnabled ||
                    NavigationStateWorkItem.MigrationConfigurationEnabled);
        }

        /// <summary>
        /// The document list pages can always go back, with no navigation-state condition.
        /// </summary>
        private bool IsPreviousPageForChangedDocumentsEnabled()
        {
            return SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView";
        }

        private bool IsPreviousPageForExcludedDocumentsEnabled()
        {
            return SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView";
        }

        /// <summary>
        /// Uses the schedule tab's visibility rather than its enabled flag. The button can
        /// therefore be shown while IsNextPageForConfigurationEnabled keeps it disabled.
        /// </summary>
        private bool IsNextPageForConfigurationVisible()
        {
            return SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView" &&
                   (NavigationStateWorkItem.IsTimeConfigurationTabVisible ||
                    NavigationStateWorkItem.MigrationStatusEnabled);
        }

        /// <summary>
        /// The schedule page offers a next page only after the migration has started.
        /// </summary>
        private bool IsNextPageForTimeConfigurationVisible()
        {
            return SelectedEntryKey ==
                   "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView" &&
                   MigrationReportWorkItem.Report.State.IsStarted();
        }

        /// <summary>
        /// On the status or summary page of a finished migration, a next page exists only when at
        /// least one document list is enabled. Otherwise the post-migration button takes its place.
        /// </summary>
        private bool IsNextPageForStateVisible()
        {
            if (MigrationReportWorkItem.Report.State.IsFinished())
            {
                if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" ||
                    SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView")
                {
                    return NavigationStateWorkItem.IsExcludedDocumentsEnabled ||
                           NavigationStateWorkItem.IsChangedDocumentsEnabled;
                }
            }

            return false;
        }

        /// <summary>
        /// From the changed documents page, the only page that can follow is the excluded documents
        /// list.
        /// </summary>
        private bool IsNextPageForChangedDocumentsVisible()
        {
            return MigrationReportWorkItem.Report.State.IsFinished() &&
                   SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView" &&
                   NavigationStateWorkItem.IsExcludedDocumentsEnabled;
        }

        /// <summary>
        /// This is independent of the selected page. Visibility already limits where the button
        /// appears.
        /// </summary>
        private bool IsNextPageForConfigurationEnabled()
        {
            return NavigationStateWorkItem.IsTimeConfigurationTabEnabled ||
                   NavigationStateWorkItem.MigrationStatusEnabled;
        }

        /// <summary>
        /// The status or summary page is the last page when neither document list is enabled. For
        /// example, if both lists are disabled this returns true on the summary page.
        /// </summary>
        private bool IsOpenPostMigrationWorkForStateVisible()
        {
            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView" ||
                SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView")
            {
                return !NavigationStateWorkItem.IsExcludedDocumentsEnabled &&
                       !NavigationStateWorkItem.IsChangedDocumentsEnabled;
            }

            return false;
        }

        /// <summary>
        /// The changed documents page is last when the excluded list is disabled.
        /// </summary>
        private bool IsOpenPostMigrationWorkForChangedDocumentsVisible()
        {
            return SelectedEntryKey ==
                   "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView" &&
                   !NavigationStateWorkItem.IsExcludedDocumentsEnabled;
        }

        /// <summary>
        /// The excluded documents page is always the last page.
        /// </summary>
        private bool IsOpenPostMigrationWorkForExcludedDocumentsVisible()
        {
            return SelectedEntryKey ==
                   "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView";
        }

        /// <summary>
        /// Both the schedule work item's own flag and a non-empty change list are required.
        /// </summary>
        private bool IsTimeConfigurationChangeButtonsEnabled()
        {
            return
                _timeConfigurationWorkItem.IsTimeConfigurationChangeButtonsEnabled &&
                !CurrentTimeConfigurationChangedTimeSlotsAreEmpty();
        }

        private bool CurrentTimeConfigurationChangedTimeSlotsAreEmpty()
        {
            return _timeConfigurationWorkItem.CurrentTimeConfigurationChangedTimeSlotsAreEmpty();
        }

        /// <summary>
        /// Any schedule edit re-evaluates the save and discard buttons against the current report.
        /// </summary>
        private void OnMigrationTimeConfigurationChanged(object sender, EventArgs e)
        {
            UpdateButtons(MigrationReportWorkItem.Report);
        }

        /// <summary>
        /// All five conditions must hold. For example, if the requirements check finishes with
        /// unmet requirements while the progress view is showing and the migration state is
        /// RequirementsError, the user is prompted. If any one of them differs, nothing happens.
        /// </summary>
        private void CheckIfHandleNotAllRequirementsFulfilledIsNeeded()
        {
            if (SelectedCategoryKey == "MigrationCategory" &&
                ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView" &&
                RequirementsReportWorkItem.Report.State == RequirementsState.Finished &&
                !RequirementsReportWorkItem.Report.AllRequirementsFulfilled &&
                MigrationReportWorkItem.Report.State == MigrationState.RequirementsError)
            {
                HandleNotAllRequirementsFulfilled();
            }
        }

        private void HandleNotAllRequirementsFulfilled()
        {
            // && binds tighter than ||, so the prompt is skipped in read-only mode or while an
            // active schedule is running. In both cases the status view is shown directly.
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode || MigrationReportWorkItem.Report.Schedule.IsActive && MigrationReportWorkItem.Report.Schedule.IsRunning)
            {
                MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView");
                return;
            }

            // Yes opens the requirements inspection view. Any other answer falls back to the
            // status view.
            var messageResult = MessageManager.Show<MessageResult>(this, "DOK50003");

            if (messageResult == MessageResult.Yes)
            {
                MainWorkItem.ShowRequirementsSmartPartInMainSmartPart(
                    "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView");
            }
            else
            {
                MainWorkItem.ShowMigrationSmartPartInMainSmartPart(
                    "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView");
            }
        }

        #endregion
    }
}
