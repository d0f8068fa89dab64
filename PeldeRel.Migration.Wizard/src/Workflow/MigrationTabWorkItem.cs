/*
 * Runs one wizard tab that moves between the configuration, scheduling, status, summary,
 * changed-documents and excluded-documents views, and keeps the tab's navigation entries and
 * action buttons in step with the current migration and requirements reports. Each view is backed
 * by a child work item that is created on its first display and reused after that. Every Show
 * method refreshes the buttons before it places its view in the "MigrationCategory" tab.
 * Report-change callbacks decide which view replaces the current one, then recompute which entries
 * are enabled and how the buttons look. Button clicks are passed to the communication work item,
 * and unsaved schedule edits must be saved or discarded before the user can leave the scheduling
 * page.
 */
namespace PeldeRel.Migration.Wizard.Workflow
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using PeldeRel.Base.Business.ServiceWrappers;
  using Base.Interface.BusinessObjects.TabMicropart;
  using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
  using PeldeRel.OpCodes;
  using Torderel.Framework.Collections;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.EventModel;
  using Torderel.Framework.Messages;
  using Torderel.Framework.PresentationModel;
  using Torderel.Framework.Windows.Forms;
  using RequirementsReportState = Interface.BusinessObjects.RequirementsState;
  using Interface.BusinessObjects;
  using Interface.Extensions;

  /// <summary>
  /// The base class calls the overrides below to build the tab configuration, route view requests,
  /// react to report changes and handle button clicks. This class keeps references to every item it
  /// creates so it can change their Enabled and Visible flags in place later.
  /// </summary>
  public class MigrationTabWorkItem : TabWorkItemBase
  {
    /// <summary>
    /// Child work items for the six views. Each stays null until its view is first shown, and the
    /// same instance is reused after that.
    /// </summary>
    private ConfigureMigrationWorkItem _configureMigrationWorkItem;
    private MigrationStateWorkItem _migrationStateWorkItem;
    private MigrationSummaryWorkItem _migrationSummaryWorkItem;
    private MigrationTimeConfigurationWorkItem _timeConfigurationWorkItem;
    private MigrationExcludedDocumentsWorkItem _migrationExcludedDocumentsWorkItem;
    private MigrationChangedDocumentsWorkItem _migrationChangedDocumentsWorkItem;

    /// <summary>
    /// Kept so that UpdateButtons and UpdateNavigationItemsEnabledState can send the changed item
    /// flags back through Configure. While it is null, both methods skip reconfiguring.
    /// </summary>
    private TabMicropartConfiguration _tabMicropartConfiguration;
    /// <summary>
    /// Button items created once by CreateRightButtonConfiguration. UpdateButtons rewrites their
    /// Visible and Enabled flags in place; it never replaces them.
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
    /// Navigation entries created in CreateMigrationTabConfiguration. Only their Enabled flag
    /// changes afterwards, in UpdateNavigationItemsEnabledState.
    /// </summary>
    private TabMicropartItem _statusTab;
    private TabMicropartItem _configurationTab;
    private TabMicropartItem _timeConfigurationTab;
    private TabMicropartItem _excludedDocumentsTab;
    private TabMicropartItem _changedDocumentsTab;

    private IDmsMessageManager _messageManager;
    /// <summary>
    /// Resolved from the work item's services on first access and cached in the field, so each
    /// later prompt reuses the same manager.
    /// </summary>
    private IDmsMessageManager MessageManager
    {
      get { return this._messageManager ?? (this._messageManager = base.Services.Get<IDmsMessageManager>(true)); }
    }

    /// <summary>
    /// Routes a navigation request to the matching Show method by view key. Keys not handled here
    /// fall through to the base implementation.
    /// </summary>
    public override void ShowSmartPart(string categoryKey, string smartPartKey)
    {
      // A request for the status view after the migration has finished shows the summary instead.
      // It then re-selects the status entry, so the navigation still highlights the entry the user
      // asked for.
      if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView")
      {
        if (this.MigrationReportWorkItem.Report.State == MigrationState.Finished)
        {
          this.ShowMigrationSummarySmartPart();
          this.TabMicropartWorkItem.SelectTab(
            new Base.Interface.BusinessObjects.NavigationSelection {Category = categoryKey, Entry = "PeldeRel.Migration.Wizard.Presentation.MigrationStateView"});
        }
        else
          this.ShowMigrationStateSmartPart();
      }
      else if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView")
        this.ShowMigrationSummarySmartPart();
      else if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView")
        this.ShowConfigureMigrationSmartPart();
      else if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView")
        this.ShowTimeConfigurationSmartPart();
      else if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView")
        this.ShowExcludedDocumentsSmartPart();
      else if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView")
        this.ShowChangedDocumentsSmartPart();
      else
        base.ShowSmartPart(categoryKey, smartPartKey);
    }

    /// <summary>
    /// Blocks switching to another entry when schedule edits are pending and the user cancels the
    /// save-or-discard prompt.
    /// </summary>
    protected override bool IsChangeSelectionAllowed()
    {
      return this.CheckIfTimeConfigurationChangesAreHandled();
    }

    /// <summary>
    /// Forwards to the time configuration work item without a null check, so the scheduling view
    /// must have been shown at least once before this is called.
    /// </summary>
    public void SaveTimeConfigurationUntreatedChanges()
    {
      this._timeConfigurationWorkItem.SaveChangedTimeSlots();
    }

    /// <summary>
    /// Same precondition as the save method: the time configuration work item must already exist.
    /// </summary>
    public void DiscardTimeConfigurationChanges()
    {
      this._timeConfigurationWorkItem.DiscardTimeConfigurationChanges();
    }

    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      // user didn't actually click on our tab, but work item got new report instance
      if (this.MainWorkItem.ActiveSmartPart != this.SmartPart)
        return;

      // The guard runs only after the active-tab check, so a null report arriving while another
      // tab is shown is ignored rather than rejected.
      Guard.ArgumentNotNull(migrationReport, "migrationReport");

      base.OnMigrationReportChanged(migrationReport);

      // May open a prompt or switch the main view when the migration stopped on a requirements
      // error while the progress view is shown.
      CheckIfHandleNotAllRequirementsFulfilledIsNeeded();

      // From the status or progress view, switch to the summary in two cases: a migration finished
      // with all requirements fulfilled, or a non-default context ended in RequirementsError.
      if (this.ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" ||
          this.ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
      {
        if ((migrationReport.State == MigrationState.Finished &&
             this.RequirementsReportWorkItem.Report.State == RequirementsReportState.AllRequirementsFullfilled) ||
            (migrationReport.Context != MigrationContext.Default && migrationReport.State == MigrationState.RequirementsError))
        {
          this.ShowMigrationSummarySmartPart();
        }
      }
      // Because && binds tighter than ||, there are two separate cases here. The first is the
      // progress view with a running, paused or pause-requested migration. The second is the
      // summary view while a delta migration is starting or planned to start. For example, with
      // the summary shown and a delta migration planned to start, the state view is shown. The key
      // is read again here, after the block above may already have switched views.
      if (this.ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView" &&
        (migrationReport.State.IsRunning() || migrationReport.State.IsPausedOrPauseRequested()) ||
        (this.ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView" &&
        (migrationReport.State.IsStartingOrPlannedToStart() && migrationReport.Context == MigrationContext.DeltaMigration)))
      {
        this.ShowMigrationStateSmartPart();
      }

      // Entries are refreshed first, then the buttons are re-evaluated against the report that
      // just arrived.
      this.UpdateNavigationItemsEnabledState();
      this.UpdateButtons(migrationReport);
    }

    /// <summary>
    /// Requirements counterpart of OnMigrationReportChanged, with the same early exit when this tab
    /// is not the active one.
    /// </summary>
    protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
    {
      // user didn't actually click on our tab, but work item got new report instance
      if (this.MainWorkItem.ActiveSmartPart != this.SmartPart)
        return;

      Guard.ArgumentNotNull(requirementsReport, "requirementsReport");

      base.OnRequirementsReportChanged(requirementsReport);

      // Any requirements state other than AllRequirementsFullfilled puts the progress view into
      // the migration category.
      if (requirementsReport.State != RequirementsReportState.AllRequirementsFullfilled)
        this.ShowProgressView("MigrationCategory");

      CheckIfHandleNotAllRequirementsFulfilledIsNeeded();

      this.UpdateNavigationItemsEnabledState();
      // Button rules depend on the migration report, so the current migration report is passed
      // here rather than the requirements report.
      this.UpdateButtons(this.MigrationReportWorkItem.Report);
    }

    protected override void Dispose(bool disposing)
    {
      // Detaches the handler attached in ShowTimeConfigurationSmartPart. The field is null only
      // when the scheduling view was never shown, and in that case nothing was attached.
      if (disposing && this._timeConfigurationWorkItem != null)
        this._timeConfigurationWorkItem.MigrationTimeConfigurationChanged -= this.OnMigrationTimeConfigurationChanged;

      base.Dispose(disposing);
    }

    /// <summary>
    /// Returns true when there is nothing to resolve, or when the user answers Yes (save) or No
    /// (discard). Returns false on Cancel or any other answer, which callers treat as staying on
    /// the current page.
    /// </summary>
    public bool CheckIfTimeConfigurationChangesAreHandled()
    {
      if (this._timeConfigurationWorkItem != null && this._timeConfigurationWorkItem.TimeConfigurationChangesAreUntreated)
      {
        // The prompt text depends on the changed time slots: "DOK50021" when they are empty,
        // "DOK50020" otherwise.
        var messageTextKey = this.CurrentTimeConfigurationChangedTimeSlotsAreEmpty() ? "DOK50021" : "DOK50020";

        switch (this.MessageManager.Show<MessageResult>(this, messageTextKey))
        {
          case MessageResult.Yes:
            this.SaveTimeConfigurationUntreatedChanges();
            break;
          case MessageResult.No:
            this.DiscardTimeConfigurationChanges();
            break;
          case MessageResult.Cancel:
            return false;
          default:
            return false;
        }
      }

      return true;
    }

    protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
    {
      // ButtonsRight is built inside the initializer before the field is assigned. A non-null
      // field therefore means every button item already exists, which UpdateButtons relies on.
      this._tabMicropartConfiguration = new TabMicropartConfiguration
                                          {
                                            Categories = this.CreateCategoryConfiguration(false, true, false, false),
                                            ButtonsRight = this.CreateRightButtonConfiguration()
                                          };
      // The same configuration object is kept and sent again after its items change, instead of
      // building a new one.
      return this._tabMicropartConfiguration;
    }

    protected override IList<TabMicropartItem> CreateMigrationTabConfiguration()
    {
      // Each Create call stores its entry in a field before UpdateNavigationItemsEnabledState
      // runs, because that method dereferences all five entry fields.
      var configurationTab = this.CreateConfigurationTab();
      this._timeConfigurationTab = this.CreateTimeConfigurationTab();
      var statusTab = this.CreateStatusTab();
      this._changedDocumentsTab = this.CreateChangedDocumentsTab();
      this._excludedDocumentsTab = this.CreateExcludedDocumentsTab();

      // The list order is the order of the entries: configuration, scheduling, status, changed
      // documents, excluded documents.
      var tabItems = new List<TabMicropartItem> {configurationTab, this._timeConfigurationTab, statusTab, this._changedDocumentsTab, this._excludedDocumentsTab};

      // At this point _tabMicropartConfiguration may still be null, so this only sets the entry
      // flags and skips the Configure call.
      this.UpdateNavigationItemsEnabledState();
      return tabItems;
    }

    /// <summary>
    /// Creates every right-side button. All start hidden except Previous page; UpdateButtons later
    /// sets the real values for each view and migration state.
    /// </summary>
    private IList<TabMicropartItem> CreateRightButtonConfiguration()
    {
      this._buttonOpenPostMigrationWork = new TabMicropartItem
                                            {
                                              Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenPostMigrationWork",
                                              Text = ResourceDataManager.Get<string>("MigrationViewButtonOpenPostMigrationWork", "PeldeRel.Migration.Wizard.Resources"),
                                              Enabled = false,
                                              Visible = false
                                            };
      this._buttonPreviousPage = new TabMicropartItem
                                   {
                                     Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.PreviousPage",
                                     Text = ResourceDataManager.Get<string>("ButtonPreviousPageText", "PeldeRel.Migration.Wizard.Resources"),
                                     Enabled = true,
                                     Visible = true
                                   };
      this._buttonNextPage = new TabMicropartItem
                               {
                                 Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage",
                                 Text = ResourceDataManager.Get<string>("ButtonNextPageMoveOnText", "PeldeRel.Migration.Wizard.Resources"),
                                 Enabled = true,
                                 Visible = false,
                               };

      // The three start-like buttons and the two continue buttons share the start icon. The three
      // pause buttons share the pause icon.
      this._buttonStartMigration = new TabMicropartItem
                                     {
                                       Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.StartMigration",
                                       Text = ResourceDataManager.Get<string>("ButtonStartMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                       Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                       Enabled = false,
                                       Visible = false
                                     };
      this._buttonStartPlannedMigration = new TabMicropartItem
                                            {
                                              Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.StartPlannedMigration",
                                              Text = ResourceDataManager.Get<string>("ButtonStartPlannedMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                              Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                              Enabled = false,
                                              Visible = false
                                            };
      this._buttonPausePlannedMigration = new TabMicropartItem
                                            {
                                              Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.PausePlannedMigration",
                                              Text = ResourceDataManager.Get<string>("ButtonPausePlannedMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                              Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                              Enabled = true,
                                              Visible = false
                                            };
      this._buttonPauseMigration = new TabMicropartItem
                                     {
                                       Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.PauseMigration",
                                       Text = ResourceDataManager.Get<string>("ButtonPauseMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                       Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                       Enabled = true,
                                       Visible = false
                                     };
      // UpdateButtons only ever changes Visible for this button, so the Enabled value of false set
      // here is the one it keeps.
      this._buttonPauseMigrationRequested = new TabMicropartItem
                                             {
                                               Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.PauseMigrationRequested",
                                               Text = ResourceDataManager.Get<string>("ButtonPauseMigrationRequestedText", "PeldeRel.Migration.Wizard.Resources"),
                                               Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Pause_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                               Enabled = false,
                                               Visible = false
                                             };
      this._buttonContinueMigration = new TabMicropartItem
                                        {
                                          Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinueMigration",
                                          Text = ResourceDataManager.Get<string>("ButtonContinueMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                          Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                          Enabled = true,
                                          Visible = false
                                        };
      this._buttonContinuePlannedMigration = new TabMicropartItem
                                               {
                                                 Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinuePlannedMigration",
                                                 Text = ResourceDataManager.Get<string>("ButtonContinuePlannedMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                                 Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Start_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                                 Enabled = true,
                                                 Visible = false
                                               };
      this._buttonChangeTimeConfiguration = new TabMicropartItem
                                             {
                                               Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.ChangeTimeConfiguration",
                                               Text = ResourceDataManager.Get<string>("ButtonChangeTimeConfigurationText", "PeldeRel.Migration.Wizard.Resources"),
                                               Enabled = true,
                                               Visible = false
                                             };
      this._buttonDiscardTimeConfigurationChanges = new TabMicropartItem
      {
        Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.DiscardTimeConfigurationChanges",
        Text = ResourceDataManager.Get<string>("ButtonDiscardTimeConfigurationChangesText", "PeldeRel.Migration.Wizard.Resources"),
        Enabled = true,
        Visible = false
      };

      // This list fixes the order handed to ButtonsRight. Previous page is appended last, although
      // it is created second.
      return new List<TabMicropartItem>
               {
                 this._buttonOpenPostMigrationWork,
                 this._buttonNextPage,
                 this._buttonStartMigration,
                 this._buttonStartPlannedMigration,
                 this._buttonPausePlannedMigration,
                 this._buttonPauseMigration,
                 this._buttonPauseMigrationRequested,
                 this._buttonContinueMigration,
                 this._buttonContinuePlannedMigration,
                 this._buttonChangeTimeConfiguration,
                 this._buttonDiscardTimeConfigurationChanges,
                 this._buttonPreviousPage,
               };
    }

    private TabMicropartItem CreateConfigurationTab()
    {
      this._configurationTab = new TabMicropartItem
                                 {
                                   Key = "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView",
                                   Text = ResourceDataManager.Get<string>("MigrationViewConfigurationTabText", "PeldeRel.Migration.Wizard.Resources"),
                                   Enabled = true,
                                   Visible = true
                                 };
      return this._configurationTab;
    }

    private TabMicropartItem CreateTimeConfigurationTab()
    {
      return new TabMicropartItem
      {
        Key = "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView",
        Text = ResourceDataManager.Get<string>("MigrationViewTimeConfigurationTabText", "PeldeRel.Migration.Wizard.Resources"),
        Enabled = true,
        Visible = true
      };
    }

    private TabMicropartItem CreateStatusTab()
    {
      // The status entry starts disabled until UpdateNavigationItemsEnabledState applies
      // MigrationStatusEnabled.
      this._statusTab = new TabMicropartItem
                          {
                            Key = "PeldeRel.Migration.Wizard.Presentation.MigrationStateView",
                            Text = ResourceDataManager.Get<string>("MigrationViewStatusTabText", "PeldeRel.Migration.Wizard.Resources"),
                            Enabled = false,
                            Visible = true
                          };
      return this._statusTab;
    }

    private TabMicropartItem CreateExcludedDocumentsTab()
    {
      // The initial Enabled value is read from the navigation state when the entry is built;
      // UpdateNavigationItemsEnabledState refreshes it later.
      return new TabMicropartItem
               {
                 Key = "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView", 
                 Text = ResourceDataManager.Get<string>("MigrationViewExcludedDocumentsTabText", "PeldeRel.Migration.Wizard.Resources"),
                 Enabled = NavigationStateWorkItem.IsExcludedDocumentsEnabled,
                 Visible = true
               };
    }

    private TabMicropartItem CreateChangedDocumentsTab()
    {
      return new TabMicropartItem
               {
                 Key = "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView",
                 Text = ResourceDataManager.Get<string>("MigrationViewChangedDocumentsTabText", "PeldeRel.Migration.Wizard.Resources"),
                 Enabled = NavigationStateWorkItem.IsChangedDocumentsEnabled,
                 Visible = true
               };
    }

    /// <summary>
    /// Migration actions go to the communication work item, and a UI-interaction telemetry event is
    /// recorded after each call. Navigation and unknown buttons go to the base handler.
    /// </summary>
    protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
    {
      Guard.ArgumentNotNull(e, "e");
      if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.StartMigration")
      {
        // The result of the start call is not used here, and the current view is left unchanged.
        this.CommunicationWorkItem.StartMigrationWithRequirementsCheck();
        DmsRecorder.Record(Reasons.RequestResponse, ServiceTelemetryModule.UiInteraction, "Migration.Start");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.StartPlannedMigration")
      {
        // The flag is set before the start call. The state view is shown only when the start call
        // returns true; telemetry is recorded either way.
        this.CommunicationWorkItem.IsFeatureWindowsServiceActive = true;
        if (this.CommunicationWorkItem.StartMigrationWithRequirementsCheck())
        {
          this.ShowMigrationStateSmartPart();
        }
        DmsRecorder.Record(Reasons.RequestResponse, ServiceTelemetryModule.UiInteraction, "Migration.StartPlanned");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.PauseMigration" ||
               e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.PausePlannedMigration")
      {
        // Both pause buttons send the same request and record the same "Migration.Pause" event.
        this.CommunicationWorkItem.PauseMigration();
        DmsRecorder.Record(Reasons.RequestResponse, ServiceTelemetryModule.UiInteraction, "Migration.Pause");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinueMigration")
      {
        this.CommunicationWorkItem.ContinueMigration();
        DmsRecorder.Record(Reasons.RequestResponse, ServiceTelemetryModule.UiInteraction, "Migration.Continue");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.ContinuePlannedMigration")
      {
        // As with the planned start, the flag is set before the continue request is sent.
        this.CommunicationWorkItem.IsFeatureWindowsServiceActive = true;
        this.CommunicationWorkItem.ContinueMigration();
        DmsRecorder.Record(Reasons.RequestResponse, ServiceTelemetryModule.UiInteraction, "Migration.ContinuePlanned");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenPostMigrationWork")
      {
        // Hands over to the main work item; no telemetry event is recorded for this button.
        this.MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView");
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.ChangeTimeConfiguration")
      {
        // Saves and returns at once, without calling the base handler.
        this._timeConfigurationWorkItem.SaveChangedTimeSlots();
        return;
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.DiscardTimeConfigurationChanges")
      {
        // Discards and returns at once, without calling the base handler.
        this._timeConfigurationWorkItem.DiscardTimeConfigurationChanges();
        return;
      }
      else if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage" ||
               e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.PreviousPage")
      {
        // Leaving through Next or Previous first resolves pending schedule edits. If the user
        // cancels, the base handler never runs and the page stays.
        if (!this.CheckIfTimeConfigurationChangesAreHandled())
          return;
        base.OnButtonClicked(sender, e);
      }
      else
        base.OnButtonClicked(sender, e);
    }

    /// <summary>
    /// All six Show methods follow the same order: create the child work item once, refresh the
    /// buttons, then place its view in the migration category.
    /// </summary>
    private void ShowMigrationSummarySmartPart()
    {
      if (this._migrationSummaryWorkItem is null)
        this._migrationSummaryWorkItem = this.WorkItems.AddNew<MigrationSummaryWorkItem>();

      this.UpdateButtons(this.MigrationReportWorkItem.Report);
      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView",
                              this._migrationSummaryWorkItem.SmartPart);
    }

    private void ShowMigrationStateSmartPart()
    {
      if (this._migrationStateWorkItem is null)
        this._migrationStateWorkItem = this.WorkItems.AddNew<MigrationStateWorkItem>();

      this.UpdateButtons(this.MigrationReportWorkItem.Report);
      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationStateView",
                              this._migrationStateWorkItem.SmartPart);
    }

    private void ShowConfigureMigrationSmartPart()
    {
      if (this._configureMigrationWorkItem is null)
        this._configureMigrationWorkItem = this.WorkItems.AddNew<ConfigureMigrationWorkItem>();

      this.UpdateButtons(this.MigrationReportWorkItem.Report);

      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView",
                              this._configureMigrationWorkItem.SmartPart);
    }

    private void ShowTimeConfigurationSmartPart()
    {
      // The change handler is attached only when the work item is created, so it is never
      // subscribed twice. Dispose removes it.
      if (this._timeConfigurationWorkItem is null)
      {
        this._timeConfigurationWorkItem = this.WorkItems.AddNew<MigrationTimeConfigurationWorkItem>();
        this._timeConfigurationWorkItem.MigrationTimeConfigurationChanged += this.OnMigrationTimeConfigurationChanged;
      }

      this.UpdateButtons(this.MigrationReportWorkItem.Report);

      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView",
                              this._timeConfigurationWorkItem.SmartPart);
    }

    private void ShowExcludedDocumentsSmartPart()
    {
      if (this._migrationExcludedDocumentsWorkItem is null)
        this._migrationExcludedDocumentsWorkItem = this.WorkItems.AddNew<MigrationExcludedDocumentsWorkItem>();

      this.UpdateButtons(this.MigrationReportWorkItem.Report);
      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView",
                              this._migrationExcludedDocumentsWorkItem.SmartPart);
    }

    private void ShowChangedDocumentsSmartPart()
    {
      if (this._migrationChangedDocumentsWorkItem is null)
        this._migrationChangedDocumentsWorkItem = this.WorkItems.AddNew<MigrationChangedDocumentsWorkItem>();

      this.UpdateButtons(this.MigrationReportWorkItem.Report);
      this.ShowSmartPartInTab("MigrationCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView",
                              this._migrationChangedDocumentsWorkItem.SmartPart);
    }

    /// <summary>
    /// When every tab is disabled, the categories are disabled too. The five entries are still set
    /// from their individual flags afterwards.
    /// </summary>
    private void UpdateNavigationItemsEnabledState()
    {
      if (this.NavigationStateWorkItem.AllNavigationTabsAreDisabled)
        this.DisableCategories();

      this._configurationTab.Enabled = this.NavigationStateWorkItem.MigrationConfigurationEnabled;

      this._timeConfigurationTab.Enabled = this.NavigationStateWorkItem.IsTimeConfigurationTabEnabled;

      this._statusTab.Enabled = this.NavigationStateWorkItem.MigrationStatusEnabled;

      this._changedDocumentsTab.Enabled = this.NavigationStateWorkItem.IsChangedDocumentsEnabled;

      this._excludedDocumentsTab.Enabled = this.NavigationStateWorkItem.IsExcludedDocumentsEnabled;

      // Configure is skipped until CreateTabMicropartConfiguration has stored the configuration,
      // which is the case during the first tab build.
      if (this._tabMicropartConfiguration != null)
        this.TabMicropartWorkItem.Configure(this._tabMicropartConfiguration);
    }

    /// <summary>
    /// Recomputes every button flag from the selected entry, the navigation state, the button state
    /// work item and the report, then sends the configuration again. Before the configuration
    /// exists it does nothing, since the buttons do not exist yet.
    /// </summary>
    private void UpdateButtons(MigrationReport migrationReport)
    {
      if (this._tabMicropartConfiguration is null)
        return;

      // Previous page is hidden on the configuration page, the first entry. Elsewhere it is
      // enabled when an earlier page can be reached. For example, on the state view with only
      // configuration enabled, one helper returns true. On the changed or excluded documents pages
      // it is always enabled.
      this._buttonPreviousPage.Visible = this.SelectedEntryKey != "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView";
      this._buttonPreviousPage.Enabled = this.IsPreviousPageForTimeConfigurationEnabled() || this.IsPreviousPageForStateEnabled() ||
                                         this.IsPreviousPageForChangedDocumentsEnabled() || this.IsPreviousPageForExcludedDocumentsEnabled();
      
      // Next is visible only when a later page exists for the selected page. Its Enabled value
      // ignores the selected page and only checks that some later entry is enabled.
      this._buttonNextPage.Visible = this.IsNextPageForConfigurationVisible() || this.IsNextPageForTimeConfigurationVisible() ||
                                     this.IsNextPageForStateVisible() || this.IsNextPageForChangedDocumentsVisible();
      this._buttonNextPage.Enabled = this.IsNextPageForConfigurationEnabled() || this.NavigationStateWorkItem.IsExcludedDocumentsEnabled ||
                                     this.NavigationStateWorkItem.IsChangedDocumentsEnabled;

      // Enabled only needs a finished migration. Visible also needs fulfilled requirements and the
      // selected page to be the last reachable one. Example: finished, changed documents enabled,
      // excluded disabled. On the summary, Next is visible and this button is not; on the changed
      // documents page, Next is hidden and this button is visible.
      this._buttonOpenPostMigrationWork.Enabled = migrationReport.State == MigrationState.Finished;
      this._buttonOpenPostMigrationWork.Visible = migrationReport.State == MigrationState.Finished &&
                                                  RequirementsReportWorkItem.Report.State == RequirementsReportState.AllRequirementsFullfilled &&
                                                  (this.IsOpenPostMigrationWorkForStateVisible() ||
                                                   this.IsOpenPostMigrationWorkForChangedDocumentsVisible() ||
                                                   this.IsOpenPostMigrationWorkForExcludedDocumentsVisible());

      // Each start, pause and continue button is visible only on its own page: start on
      // configuration, planned start on scheduling, and pause or continue on the status page.
      // Visibility also needs the matching flag from the button state work item. Enabled comes
      // straight from that work item.
      this._buttonStartMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView" &&
                                           this.MigrationButtonsStateWorkItem.IsStartMigrationVisible;
      this._buttonStartMigration.Enabled = this.MigrationButtonsStateWorkItem.IsStartMigrationEnabled;

      this._buttonStartPlannedMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView" &&
                                                  this.MigrationButtonsStateWorkItem.IsStartPlannedMigrationVisible;
      this._buttonStartPlannedMigration.Enabled = this.MigrationButtonsStateWorkItem.IsStartPlannedMigrationEnabled;

      this._buttonPausePlannedMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" &&
                                                   this.MigrationButtonsStateWorkItem.IsPausePlannedMigrationVisible;
      this._buttonPausePlannedMigration.Enabled = this.MigrationButtonsStateWorkItem.IsPausePlannedMigrationEnabled;

      this._buttonPauseMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" &&
                                              this.MigrationButtonsStateWorkItem.IsPauseMigrationVisible;
      this._buttonPauseMigration.Enabled = this.MigrationButtonsStateWorkItem.IsPauseMigrationEnabled;

      // Only visibility is updated, so this button keeps the disabled state it was created with.
      this._buttonPauseMigrationRequested.Visible = this.MigrationButtonsStateWorkItem.IsPauseMigrationRequestedVisible &&
                                                    this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView";

      this._buttonContinueMigration.Enabled = this.MigrationButtonsStateWorkItem.IsContinueMigrationEnabled;
      this._buttonContinueMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" &&
                                                 this.MigrationButtonsStateWorkItem.IsContinueMigrationVisible;

      this._buttonContinuePlannedMigration.Enabled = this.MigrationButtonsStateWorkItem.IsContinuePlannedMigrationEnabled;
      this._buttonContinuePlannedMigration.Visible = this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" &&
                                                        this.MigrationButtonsStateWorkItem.IsContinuePlannedMigrationVisible;

      // Save and discard share the same rules. They are visible on the scheduling page once the
      // migration has started. They are enabled there only when the work item allows it and the
      // changed slots are not empty. The && short circuit means the work item is queried only
      // while the scheduling page is selected.
      this._buttonChangeTimeConfiguration.Enabled = SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView"
        && IsTimeConfigurationChangeButtonsEnabled();
      this._buttonChangeTimeConfiguration.Visible = SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView"
        && migrationReport.State.IsStarted();

      this._buttonDiscardTimeConfigurationChanges.Enabled = SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView"
        && IsTimeConfigurationChangeButtonsEnabled();
      this._buttonDiscardTimeConfigurationChanges.Visible = SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView"
        && migrationReport.State.IsStarted();

      // Changes to the item flags take effect only when the configuration is sent again here.
      this.TabMicropartWorkItem.Configure(this._tabMicropartConfiguration);
    }

    private bool IsPreviousPageForTimeConfigurationEnabled()
    {
      // From scheduling, the previous page is configuration, so that entry must be enabled.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView" && this.NavigationStateWorkItem.MigrationConfigurationEnabled;
    }

    private bool IsPreviousPageForStateEnabled()
    {
      // From the status page, either scheduling or configuration counts as a reachable previous
      // page.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" 
        && (this.NavigationStateWorkItem.IsTimeConfigurationTabEnabled || this.NavigationStateWorkItem.MigrationConfigurationEnabled);
    }

    private bool IsPreviousPageForChangedDocumentsEnabled()
    {
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView";
    }

    private bool IsPreviousPageForExcludedDocumentsEnabled()
    {
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView";
    }

    private bool IsNextPageForConfigurationVisible()
    {
      // Visibility checks that the scheduling tab is visible, while
      // IsNextPageForConfigurationEnabled checks that it is enabled. The two can differ.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView" 
        && (this.NavigationStateWorkItem.IsTimeConfigurationTabVisible || this.NavigationStateWorkItem.MigrationStatusEnabled);
    }

    private bool IsNextPageForTimeConfigurationVisible()
    {
      // On the scheduling page, Next appears only after the migration has started.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView" && this.MigrationReportWorkItem.Report.State.IsStarted();
    }

    private bool IsNextPageForStateVisible()
    {
      // From status or summary, Next appears after the migration finishes if either document list
      // is enabled. Example: finished, excluded enabled, changed disabled, on the summary:
      // visible.
      return this.MigrationReportWorkItem.Report.State.IsFinished() && 
             (this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" 
              || this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView") &&
             (this.NavigationStateWorkItem.IsExcludedDocumentsEnabled || this.NavigationStateWorkItem.IsChangedDocumentsEnabled);
    }

    private bool IsNextPageForChangedDocumentsVisible()
    {
      // The changed documents page comes before excluded documents, so Next appears there only
      // when the excluded list is enabled.
      return this.MigrationReportWorkItem.Report.State.IsFinished() && 
             this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView" &&
             this.NavigationStateWorkItem.IsExcludedDocumentsEnabled;
    }

    private bool IsNextPageForConfigurationEnabled()
    {
      return this.NavigationStateWorkItem.IsTimeConfigurationTabEnabled || this.NavigationStateWorkItem.MigrationStatusEnabled;
    }

    private bool IsOpenPostMigrationWorkForStateVisible()
    {
      // The exact complement of the Next rule for status and summary: this is the last page only
      // when neither document list is enabled.
      return (this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView" 
              || this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView") &&
             !this.NavigationStateWorkItem.IsExcludedDocumentsEnabled && !this.NavigationStateWorkItem.IsChangedDocumentsEnabled;
    }

    private bool IsOpenPostMigrationWorkForChangedDocumentsVisible()
    {
      // The changed documents page is last when the excluded list is disabled.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView" &&
             !this.NavigationStateWorkItem.IsExcludedDocumentsEnabled;
    }

    private bool IsOpenPostMigrationWorkForExcludedDocumentsVisible()
    {
      // The excluded documents page is always the last one.
      return this.SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView";
    }

    private bool IsTimeConfigurationChangeButtonsEnabled()
    {
      // Dereferences the time configuration work item. UpdateButtons calls it only after checking
      // that the scheduling page is selected.
      return this._timeConfigurationWorkItem.IsTimeConfigurationChangeButtonsEnabled &&
             !this.CurrentTimeConfigurationChangedTimeSlotsAreEmpty();
    }

    private bool CurrentTimeConfigurationChangedTimeSlotsAreEmpty()
    {
      return this._timeConfigurationWorkItem.CurrentTimeConfigurationChangedTimeSlotsAreEmpty();
    }

    private void OnMigrationTimeConfigurationChanged(object sender, EventArgs e)
    {
      // Raised by the time configuration work item. Re-evaluating the buttons lets save and
      // discard follow the current edits.
      this.UpdateButtons(this.MigrationReportWorkItem.Report);
    }

    private void CheckIfHandleNotAllRequirementsFulfilledIsNeeded()
    {
      // Fires only while the progress view in the migration category is shown and the migration
      // ended in RequirementsError. It also needs the requirements report to be in the
      // AllRequirementsFullfilled state while its AllRequirementsFulfilled flag is still false.
      if (this.SelectedCategoryKey == "MigrationCategory" &&
          this.ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView" &&
          this.RequirementsReportWorkItem.Report.State == RequirementsReportState.AllRequirementsFullfilled &&
          !this.RequirementsReportWorkItem.Report.AllRequirementsFulfilled &&
          this.MigrationReportWorkItem.Report.State == MigrationState.RequirementsError)
      {
        this.HandleNotAllRequirementsFulfilled();
      }
    }

    private void HandleNotAllRequirementsFulfilled()
    {
      // Precedence reads as read-only OR (schedule active AND running). In either case no prompt
      // is shown and the main view goes straight to the migration state.
      if (this.NavigationStateWorkItem.IsApplicationInReadOnlyMode ||
          this.MigrationReportWorkItem.Report.Schedule.IsActive && this.MigrationReportWorkItem.Report.Schedule.IsRunning)
      {
        this.MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationStateView");
      }
      else
      {
        // Yes opens the requirements inspection view. Any other answer, including closing the
        // prompt, shows the migration state view.
        switch (this.MessageManager.Show<MessageResult>(this, "DOK50003"))
        {
          case MessageResult.Yes:
            this.MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView");
            break;
          default:
            this.MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationStateView");
            break;
        }
      }
    }
  }
}
