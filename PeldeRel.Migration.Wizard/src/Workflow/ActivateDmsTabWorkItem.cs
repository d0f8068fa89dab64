/*
 * Drives the activation tab of the wizard from activation reports. Each report's ActivationState
 * picks either a view (the activation view, a progress view or the migration state view) or a
 * dialog (requirements failure, delta-migration failure or the migration summary). Afterwards the
 * close button and the categories are enabled or disabled together. The tab configuration is kept
 * in a field so that later enable and disable changes can be applied again through
 * TabMicropartWorkItem.Configure. Child work items for each view are created on first use and then
 * reused, and the last handled state is remembered so the summary dialog opens only when its error
 * state is first entered.
 */
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Presentation;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Workflow;

public class ActivateDmsTabWorkItem : TabWorkItemBase
{
    /// <summary>
    /// State of the previous report handled while this tab was active. It starts as the enum's
    /// default value and is compared with the next report so the migration summary dialog opens
    /// only once per entry into ErrorCheckMigrationResult.
    /// </summary>
    private ActivationState _lastActivationState;
    /// <summary>
    /// Stays null until CreateTabMicropartConfiguration runs. While it is null,
    /// UpdateNavigationItemsEnabledState skips the reconfigure step.
    /// </summary>
    private TabMicropartConfiguration _tabMicropartConfiguration;
    /// <summary>
    /// The same instance is placed in the right-hand button list, so changing its Enabled flag
    /// changes the configured button.
    /// </summary>
    private TabMicropartItem? _buttonClose;
    /// <summary>
    /// Created on first display and reused for every later display, like the two work items below.
    /// </summary>
    private ActivatePeldeRelWorkItem _activateDmsWorkItem;
    private MigrationStateWorkItem _migrationStateWorkItem;
    private CheckMigrationSummaryWorkItem _checkMigrationSummaryWorkItem;

    private IDmsMessageManager? _messageManager;

    /// <summary>
    /// Resolved from Services on first use and cached in the backing field.
    /// </summary>
    private IDmsMessageManager MessageManager =>
        _messageManager ??= Services.Get<IDmsMessageManager>(true);

    private IMigrationWizardResourceManager? _migrationWizardResourceManager;

    private IMigrationWizardResourceManager MigrationWizardResourceManager =>
        _migrationWizardResourceManager ??= Services.Get<IMigrationWizardResourceManager>(true);

    protected override void OnActivationReportChanged(ActivationReport activationReport)
    {
        // Reports are ignored while another smart part is active, so neither views, dialogs nor
        // _lastActivationState change then. The state seen before the user left the tab stays the
        // reference for the next report.
        if (MainWorkItem.ActiveSmartPart != SmartPart)
        {
            return;
        }
        Guard.ArgumentNotNull(activationReport, "activationReport");
        base.OnActivationReportChanged(activationReport);
        // All of these states fall back to the main activation view.
        if (activationReport.ActivationState == ActivationState.Undefined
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
            // The progress view shown here is what ShowCheckRequirementsFailedDialog later checks
            // for before it raises its dialog.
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
        // Runs for every handled report, including states that match no branch.
        UpdateNavigationItemsEnabledState();
        // Stored after the branch decision so that the comparison above sees the previous state.
        _lastActivationState = activationReport.ActivationState;
    }

    protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
    {
        Guard.ArgumentNotNull(e, "e");
        // Only the close button is handled here; every other key goes to the base handler.
        // Application.Exit asks all message loops to end and closes the application's windows.
        if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.CloseApplication")
        {
            Application.Exit();
        }
        else
        {
            base.OnButtonClicked(sender, e);
        }
    }

    protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
    {
        // Only the activateDms flag is passed as true. The instance is also stored so that enable
        // and disable changes can be applied to it again later.
        _tabMicropartConfiguration = new TabMicropartConfiguration
        {
            Categories = CreateCategoryConfiguration(false, false, false, true),
            ButtonsRight = CreateRightButtonConfiguration()
        };
        return _tabMicropartConfiguration;
    }

    protected override IList<TabMicropartItem> CreateActivateDmsTabConfiguration()
    {
        // A single tab whose key is the one that ShowSmartPart routes to ShowActivateDmsSmartPart.
        TabMicropartItem tabMicropartItem = CreateActivateDmsTab();
        return new List<TabMicropartItem>
        {
            tabMicropartItem
        };
    }

    public override void ShowSmartPart(string? categoryKey, string? smartPartKey)
    {
        // The activation view key is served by this class's lazily created work item instead of
        // the base lookup.
        if (smartPartKey == "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView")
        {
            ShowActivateDmsSmartPart();
            return;
        }
        base.ShowSmartPart(categoryKey, smartPartKey);
    }

    private IList<TabMicropartItem> CreateRightButtonConfiguration()
    {
        _buttonClose = new TabMicropartItem
        {
            Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.CloseApplication",
            Text = ResourceDataManager.Get<string>("ButtonCloseApplicationText", "PeldeRel.Migration.Wizard.Resources"),
            Enabled = true,
            Visible = true
        };
        TabMicropartItem buttonClose = _buttonClose;
        return new List<TabMicropartItem>
        {
            buttonClose
        };
    }

    private TabMicropartItem CreateActivateDmsTab()
    {
        return new TabMicropartItem
        {
            Key = "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView",
            Text = ResourceDataManager.Get<string>("ActivateDmsTabText", "PeldeRel.Migration.Wizard.Resources"),
            Enabled = true,
            Visible = true
        };
    }

    private void ShowActivateDmsSmartPart()
    {
        if (_activateDmsWorkItem == null)
        {
            _activateDmsWorkItem = WorkItems.AddNew<ActivatePeldeRelWorkItem>();
        }
        ShowSmartPartInTab("ActivateDmsCategory", "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView", _activateDmsWorkItem.SmartPart);
    }

    private void ShowCheckRequirementsFailedDialog()
    {
        // The dialog is raised only while the progress view from CheckRequirements is active.
        // Either answer navigates away from that view, so repeated error reports do not reopen the
        // dialog.
        if (ActiveSmartPart.Key != "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
        {
            return;
        }
        MessageResult message = MessageManager.Show<MessageResult>(this, "DOK50003", System.Array.Empty<object>());
        // Yes opens the requirements inspection view in the main smart part; any other result
        // returns to the activation view.
        if (message == MessageResult.Yes)
        {
            MainWorkItem.ShowRequirementsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView");
        }
        else
        {
            ShowActivateDmsSmartPart();
        }
    }

    protected void ShowMigrationStateView()
    {
        // Returning early keeps repeated DeltaMigration reports from showing the view again.
        if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Presentation.MigrationStateView")
        {
            return;
        }
        if (_migrationStateWorkItem == null)
        {
            _migrationStateWorkItem = WorkItems.AddNew<MigrationStateWorkItem>();
        }
        ShowSmartPartInTab("ActivateDmsCategory", "PeldeRel.Migration.Wizard.Presentation.MigrationStateView", _migrationStateWorkItem.SmartPart);
    }

    private void ShowDeltaMigrationFailedDialog()
    {
        // Raised only while the migration state view left by ShowMigrationStateView is active.
        if (ActiveSmartPart.Key != "PeldeRel.Migration.Wizard.Presentation.MigrationStateView")
        {
            return;
        }
        DecisionDialogConfiguration decisionDialogConfiguration = CreateDecisionDialogConfigurationForMigrationError();
        // A new DecisionDialogWorkItem is added for each failure. The dialog's result is not read:
        // the migration state view is shown in the main smart part however the dialog was closed.
        WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(decisionDialogConfiguration);
        MainWorkItem.ShowMigrationSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationStateView");
    }

    private DecisionDialogConfiguration CreateDecisionDialogConfigurationForMigrationError()
    {
        MigrationReport report = MigrationReportWorkItem.Report;
        string windowTitle = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogWindowTitleText");
        string headlineFormat = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogHeadlineText");
        // The headline resource is a format string whose placeholder receives the failed document
        // count of the current migration report, e.g. DocumentsError 12 turns "{0}" into "12". The
        // invariant culture keeps this formatting independent of the user's locale.
        string headline = string.Format(System.Globalization.CultureInfo.InvariantCulture, headlineFormat, report.DocumentStatistics.DocumentsError);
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

    private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
    {
        // The only button the delta-migration error dialog offers.
        ButtonsFlowControlItem item = new ButtonsFlowControlItem
        {
            Key = "ShowMigrationErrorState",
            Text = MigrationWizardResourceManager.Get<string>("DeltaMigrationErrorQuestionDialogButtonShowMigrationStateText"),
            Enabled = true,
            Visible = true
        };
        return new List<ButtonsFlowControlItem>
        {
            item
        };
    }

    private void ShowCheckMigrationSummaryView()
    {
        if (_checkMigrationSummaryWorkItem == null)
        {
            _checkMigrationSummaryWorkItem = WorkItems.AddNew<CheckMigrationSummaryWorkItem>();
        }
        // The same work item opens its dialog again on each new entry into
        // ErrorCheckMigrationResult.
        _checkMigrationSummaryWorkItem.ShowDialog();
    }

    private void UpdateNavigationItemsEnabledState()
    {
        // One flag drives both the buttons and the categories.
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
        // Flag changes made above are applied to the tab only when the stored configuration is
        // passed to Configure again.
        if (_tabMicropartConfiguration != null)
        {
            TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
        }
    }

    private void DisableButtons()
    {
        _buttonClose.Enabled = false;
    }

    private void EnableButtons()
    {
        _buttonClose.Enabled = true;
    }
}
