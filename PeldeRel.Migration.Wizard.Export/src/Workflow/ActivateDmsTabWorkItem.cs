/*
 * Drives the activation tab of the export wizard by turning each activation report into a view or
 * dialog. OnActivationReportChanged receives reports only while this tab's smart part is active
 * and switches on ActivationState. Depending on the state it shows the activation view, the
 * progress view, the migration state view, a failure dialog or the migration summary dialog, and
 * each of those views comes from a child work item created on first use. Both failure dialogs act
 * only when the view from the preceding state is still on screen. After every handled report the
 * close button and the categories are enabled or disabled together, and the stored tab
 * configuration is pushed again.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel.SmartParts;


namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  public class ActivateDmsTabWorkItem : TabWorkItemBase
  {
    #region private member

    /// <summary>
    /// State of the previous report handled while this tab was active, so the migration summary
    /// dialog opens once per entry into ErrorCheckMigrationResult.
    /// </summary>
    ActivationState _lastActivationState;

	/// <summary>
	/// Kept after CreateTabMicropartConfiguration so UpdateNavigationItemsEnabledState can hand the
	/// same object, with changed Enabled flags, to Configure again.
	/// </summary>
	TabMicropartConfiguration _tabMicropartConfiguration;
	/// <summary>
	/// Set in CreateRightButtonConfiguration; DisableButtons and EnableButtons expect it to exist,
	/// so the tab configuration must be created before the first report is handled.
	/// </summary>
	TabMicropartItem _buttonClose;

    /// <summary>
    /// Child work items are created on first need with ??= and reused afterwards, so each view or
    /// dialog is backed by one instance.
    /// </summary>
    ActivatePeldeRelWorkItem _activateDmsWorkItem;
    MigrationStateWorkItem _migrationStateWorkItem;
	CheckMigrationSummaryWorkItem _checkMigrationSummaryWorkItem;

    IDmsMessageManager _messageManager;
    IMigrationWizardResourceManager _migrationWizardResourceManager;

    #endregion // private member

    #region Services

    private IDmsMessageManager MessageManager => _messageManager ??= Services.Get<IDmsMessageManager>(true);

    private IMigrationWizardResourceManager MigrationWizardResourceManager => _migrationWizardResourceManager ??= Services.Get<IMigrationWizardResourceManager>(true);

    #endregion

    protected override void OnActivationReportChanged(ActivationReport activationReport)
    {
      // Reports that arrive while another smart part is shown are dropped, and
      // _lastActivationState is then not updated either.
      if (MainWorkItem.ActiveSmartPart != SmartPart)
        return;

      Guard.ArgumentNotNull(activationReport, "activationReport");

      base.OnActivationReportChanged(activationReport);

      // In all of these states the activation view itself is shown.
      if (activationReport.ActivationState == ActivationState.None
        || activationReport.ActivationState == ActivationState.CheckMigrationResult
        || activationReport.ActivationState == ActivationState.Running
        || activationReport.ActivationState == ActivationState.Error
        || activationReport.ActivationState == ActivationState.Manual
        || activationReport.ActivationState == ActivationState.Ignored
        || activationReport.ActivationState == ActivationState.Finished)
      {
        ShowActivateDmsSmartPart();
      }
      else if (activationReport.ActivationState == ActivationState.CheckRequirements)
      {
        // This progress view is the precondition ShowCheckRequirementsFailedDialog checks for a
        // later ErrorCheckRequirements report.
        ShowProgressView("ActivateDmsCategory");
      }
      else if (activationReport.ActivationState == ActivationState.ErrorCheckRequirements)
      {
        ShowCheckRequirementsFailedDialog();
      }
      else if (activationReport.ActivationState == ActivationState.DeltaMigration)
      {
        ShowMigrationStateView();
      }
      else if (activationReport.ActivationState == ActivationState.ErrorDeltaMigration)
      {
        ShowDeltaMigrationFailedDialog();
      }
      else if (activationReport.ActivationState == ActivationState.ErrorCheckMigrationResult && _lastActivationState != ActivationState.ErrorCheckMigrationResult)
      {
        ShowCheckMigrationSummaryView();
      }

      // Runs for every handled state, including ones that match no branch.
      UpdateNavigationItemsEnabledState();

      _lastActivationState = activationReport.ActivationState;
    }

    protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
    {
      Guard.ArgumentNotNull(e, "e");

      // Same key as the close button built in CreateRightButtonConfiguration; that click ends the
      // application and skips the base handling.
      if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.CloseApplication")
      {
        Application.Exit();
        return;
      }
      base.OnButtonClicked(sender, e);
    }

    protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
    {
      _tabMicropartConfiguration = new TabMicropartConfiguration
      {
        Categories = CreateCategoryConfiguration(false, false, false, true),
        ButtonsRight = CreateRightButtonConfiguration()
      };

      return _tabMicropartConfiguration;
    }

    protected override IList<TabMicropartItem> CreateActivateDmsTabConfiguration()
    {
      TabMicropartItem tab = CreateActivateDmsTab();

      return new List<TabMicropartItem> { tab };
    }

    public override void ShowSmartPart(string categoryKey, string smartPartKey)
    {
      // The activation tab key is routed to the lazily created activation view instead of the base
      // lookup.
      if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView")
      {
        ShowActivateDmsSmartPart();
        return;
      }
    
      base.ShowSmartPart(categoryKey, smartPartKey);
    }

	/// <summary>
	/// Builds the single right-hand button list and keeps the close item in _buttonClose for later
	/// enabling and disabling.
	/// </summary>
	IList<TabMicropartItem> CreateRightButtonConfiguration()
	{
		_buttonClose = new TabMicropartItem
		{
			Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.CloseApplication",
			Text = ResourceDataManager.Get<string>("ButtonCloseApplicationText", "PeldeRel.Migration.Wizard.Export.Resources"),
			Enabled = true,
			Visible = true
		};

		return new List<TabMicropartItem>
		{
		  _buttonClose
		};
	}

    TabMicropartItem CreateActivateDmsTab()
    {
      return new TabMicropartItem
      {
        Key = "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView",
        Text = ResourceDataManager.Get<string>("ActivateDmsTabText", "PeldeRel.Migration.Wizard.Export.Resources"),
        Enabled = true,
        Visible = true
      };
    }

    void ShowActivateDmsSmartPart()
    {
      _activateDmsWorkItem ??= WorkItems.AddNew<ActivatePeldeRelWorkItem>();
      // Shown in the same category the progress and migration state views use, so they replace
      // each other inside the tab.
      ShowSmartPartInTab("ActivateDmsCategory", "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView", _activateDmsWorkItem.SmartPart);
    }

    void ShowCheckRequirementsFailedDialog()
    {
      // Acts only while the requirement-check progress view is shown, which keeps repeated error
      // reports from opening the question again once the user has left that view.
      if (ActiveSmartPart.Key != "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
        return;

      // The answer decides the route: Yes opens the requirements inspection view in the main smart
      // part, any other result returns to the activation view.
      MessageResult result = MessageManager.Show<MessageResult>(this, "DOK50003");
      if (result == MessageResult.Yes)
      {
        MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView");
      }
      else
      {
        ShowActivateDmsSmartPart();
      }
    }

    protected void ShowMigrationStateView()
    {
      // Repeated DeltaMigration reports leave an already shown migration state view in place
      // instead of showing it again.
      if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView")
        return;

      _migrationStateWorkItem ??= WorkItems.AddNew<MigrationStateWorkItem>();
      ShowSmartPartInTab("ActivateDmsCategory", "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView", _migrationStateWorkItem.SmartPart);
    }

    void ShowDeltaMigrationFailedDialog()
    {
      // Acts only while the migration state view shown for DeltaMigration is still active.
      if (ActiveSmartPart.Key != "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView")
        return;

      var deltaMigrationFailedDialogConfiguration = CreateDecisionDialogConfigurationForMigrationError();
      WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(deltaMigrationFailedDialogConfiguration);

      // Runs after ShowDialog returns, and it runs whatever the user chose in the dialog.
      MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView");
    }

    DecisionDialogConfiguration CreateDecisionDialogConfigurationForMigrationError()
    {
      // The error count for the headline comes from the current migration report, not from the
      // activation report.
      MigrationReport migrationReport = MigrationReportWorkItem.Report;

      string windowTitle = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogWindowTitleText");
      string headlineString = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogHeadlineText");
      // The resource text is a format string. For example, with 12 documents in error, 12 is
      // inserted with invariant culture formatting.
      string headline = string.Format(System.Globalization.CultureInfo.InvariantCulture, headlineString, migrationReport.DocumentStatistics.DocumentsError);
      string topHint = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogTopHintText");
      string question = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogQuestionText");

      return new DecisionDialogConfiguration
      {
        WindowTitleText = windowTitle,
        HeadlineText = headline,
        TopHintText = topHint,
        QuestionText = question,
        Buttons = CreateButtonConfiguration()
      };
    }

    IList<ButtonsFlowControlItem> CreateButtonConfiguration()
    {
      var buttonItem = new ButtonsFlowControlItem
      {
        Key = "ShowMigrationErrorState",
        Text = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogButtonShowMigrationStateText"),
        Enabled = true,
        Visible = true
      };

      return new List<ButtonsFlowControlItem>
      {
        buttonItem
      };
    }

    void ShowCheckMigrationSummaryView()
    {
      // Reused on later entries, so the same dialog work item is shown again each time the state
      // is re-entered.
      _checkMigrationSummaryWorkItem ??= WorkItems.AddNew<CheckMigrationSummaryWorkItem>();
      _checkMigrationSummaryWorkItem.ShowDialog();
    }

    void UpdateNavigationItemsEnabledState()
    {
      // All buttons and categories follow the navigation state together; there is no partly
      // enabled mode.
      if (NavigationStateWorkItem.AllNavigationTabsAreDisabled)
      {
        DisableButtons();
        DisableCategories();
      }
      else
      {
        EnableButtons();
        EnableCategories();
      }

      // The Enabled flags only change the configuration object, so it is handed to
      // TabMicropartWorkItem again. Before the configuration exists this step is skipped.
      if (_tabMicropartConfiguration != null)
        TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
    }

	void DisableButtons()
	{
		_buttonClose.Enabled = false;
	}
    private void EnableButtons()
    {
      _buttonClose.Enabled = true;
    }
  }
}
