/*
 * Drives the summary view and the delta migration check started from it. On build-up it subscribes
 * to the report work item and stores the errors texts and the current report in State; later
 * reports replace the report entry. The "CheckDeltaMigration" action refreshes the delta report.
 * It then opens either the delta migration dialog, which can start a delta migration, or a
 * one-button notice that nothing is to migrate.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationSummaryWorkItem : SmartPartWorkItemBase
  {
    private ITextsManager _textsManager;

    private MigrationErrorsContent _migrationErrorsContent;

    private IMigrationWizardResourceManager _migrationWizardResourceManager;

    public MigrationErrorsContent MigrationErrorsContent
    {
      get
      {
        // Loaded once from TextsManager on first access and then cached.
        return (_migrationErrorsContent ??=
                TextsManager.GetMigrationErrorsContent());
      }
    }

    public IMigrationWizardResourceManager MigrationWizardResourceManager
    {
      get
      {
        return (_migrationWizardResourceManager ??=
                Services.Get<IMigrationWizardResourceManager>(true));
      }
    }

    private ITextsManager TextsManager
    {
      get
      {
        return (_textsManager ??= Services.Get<ITextsManager>(true));
      }
    }

    protected override string SmartPartKey
    {
      get => "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView";
    }

    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      base.OnMigrationReportChanged(migrationReport);
      UpdateMigrationReport(migrationReport);
    }

    public override void ExecuteAction(string actionKey, object parameter)
    {
      // Only "CheckDeltaMigration" is handled here and its parameter is ignored. Every other key
      // goes to the base class.
      if (actionKey == "CheckDeltaMigration")
        CheckDeltaMigration();
      else
        base.ExecuteAction(actionKey, parameter);
    }

    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);
      SubscribeToReportChanges(MigrationReportWorkItem);
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent"]
            = MigrationErrorsContent;
      UpdateMigrationReport(MigrationReportWorkItem.Report);
    }

    private void UpdateMigrationReport(MigrationReport migrationReport)
    {
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationReport"]
            = migrationReport;
    }

    private void CheckDeltaMigration()
    {
      // The delta report is refreshed before its count is read, so the choice uses current data.
      // Example: a DocumentCount of 3 opens the delta dialog, while 0 opens the notice.
      DeltaMigrationReportWorkItem.UpdateReport();
      if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
        ShowDeltaMigrationView();
      else
        ShowNoDeltaMigrationView();
    }

    private void ShowDeltaMigrationView()
    {
      // A new child work item is created on every call, and ShowDialog returns a result string.
      // Any result other than "StartDeltaMigration", including null, ends here without starting
      // anything.
      string dialogResult = WorkItems.AddNew<DeltaMigrationWorkItem>().ShowDialog();
      if (!(dialogResult == "StartDeltaMigration"))
        return;
      CommunicationWorkItem.StartDeltaMigration();
    }

    private void ShowNoDeltaMigrationView()
    {
      string caption = MigrationWizardResourceManager
                           .Get<string>("MigrationSummaryViewNoDeltaMigrationDialogWindowTitleText");
      string title   = MigrationWizardResourceManager
                         .Get<string>("MigrationSummaryViewNoDeltaMigrationDialogHeadlineText");
      string hint = MigrationWizardResourceManager
                      .Get<string>("MigrationSummaryViewNoDeltaMigrationDialogTopHintText");
      var configuration = new DecisionDialogConfiguration()
      {
          WindowTitleText=caption,
          HeadlineText   = title,
          TopHintText    = hint,
          Buttons        = CreateButtonConfiguration()
      };
      // The notice only informs: its result is not read and nothing further happens afterwards.
      WorkItems.AddNew<DecisionDialogWorkItem>().ShowDialog(configuration);
    }

    private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
    {
      // A single enabled, visible OK button keyed "CloseDialog", with its caption taken from the
      // resource "DialogOkText".
      var controlItem = new ButtonsFlowControlItem()
      {
          Key    = "CloseDialog",
          Text   = MigrationWizardResourceManager.Get<string>("DialogOkText"),
          Enabled= true,
          Visible= true
      };
      return new List<ButtonsFlowControlItem>()
      {
          controlItem
      };
    }
  }
}
