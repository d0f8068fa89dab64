/*
 * Feeds the migration-state view with the current migration report and the migration-errors texts.
 * On build-up it subscribes to the report work item and writes both into State. Each report later
 * passed to OnMigrationReportChanged then replaces the report entry.
 */
using PeldeRel.Interface;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics.Tracing;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationStateWorkItem : SmartPartWorkItemBase
  {
    private MigrationErrorsContent _migrationErrorsContent;

    private ITextsManager _textsManager;

    protected override string SmartPartKey
    {
      get => "PeldeRel.Migration.Wizard.Presentation.MigrationStateView";
    }

    public MigrationErrorsContent MigrationErrorsContent
    {
      get
      {
        // Loaded from TextsManager on first access and kept for the life of this work item.
        return (_migrationErrorsContent ??=
                TextsManager.GetMigrationErrorsContent());
      }
    }

    private ITextsManager TextsManager
    {
      get
      {
        return (_textsManager ??= Services.Get<ITextsManager>(true));
      }
    }

    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      // Only the State entry is replaced here. Unlike in the document views, the base handler is
      // not called.
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationStateView.MigrationReport"]
            = migrationReport;
    }

    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);
      SubscribeToReportChanges(MigrationReportWorkItem);
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationSummaryView.MigrationErrorsContent"]
            = MigrationErrorsContent;
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationStateView.MigrationReport"]
            = MigrationReportWorkItem.Report;
    }
  }
}
