/*
 * Supplies the changed-documents view with its settings and with the changed-document statistics
 * of the migration report. On build-up it subscribes to the report work item and stores two State
 * entries under fixed keys: a configuration object and the current statistics. Each report later
 * passed to OnMigrationReportChanged replaces only the statistics entry. The configuration,
 * including the count in its hint text, is built once and is not rebuilt when the report changes.
 */
using System.Globalization;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationChangedDocumentsWorkItem : SmartPartWorkItemBase
  {
    private ITextsManager _textsManager;

    private IMigrationWizardResourceManager _migrationWizardResourceManager;

    protected override string SmartPartKey
    {
      get => "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView";
    }

    private ITextsManager TextsManager
    {
      get
      {
        // Resolved from Services on first use and cached in the field, so later calls reuse the
        // same instance.
        return (_textsManager ??= Services.Get<ITextsManager>(true));
      }
    }

    private IMigrationWizardResourceManager MigrationWizardResourceManager
    {
      get
      {
        return (_migrationWizardResourceManager ??=
                Services.Get<IMigrationWizardResourceManager>(true));
      }
    }

    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);
      SubscribeToReportChanges(MigrationReportWorkItem);
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration"]
            =
            CreateMigrationDocumentsConfiguration();
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics"]
            = MigrationReportWorkItem
                .Report
                .DocumentChangedStatistics;
    }

    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      Guard.ArgumentNotNull(migrationReport, "migrationReport");
      base.OnMigrationReportChanged(migrationReport);
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics"]
            = migrationReport
                .DocumentChangedStatistics;
    }

    private MigrationDocumentsConfiguration CreateMigrationDocumentsConfiguration()
    {
      string headline =
          MigrationWizardResourceManager
              .Get<string>("OverviewMigrationChangedDocumentsText");
      string topHintFormat = MigrationWizardResourceManager
                    .Get<string>("MigrationChangedDocumentsViewTopHintText");
      // The hint resource is used as a composite format string whose {0} placeholder receives the
      // changed-document count. For example, a count of 7 replaces {0} with 7. The count is
      // formatted with the invariant culture whatever the user's locale is.
      string topHint
          = string.Format(CultureInfo.InvariantCulture, topHintFormat,
                          MigrationReportWorkItem.Report.DocumentChangedStatistics.All);
      return new MigrationDocumentsConfiguration()
      {
          HeadlineText                 = headline,
          TopHintText                  = topHint,
          ErrorDetailsViewConfiguration=CreateErrorDetailsViewConfiguration(),
          MigrationErrorsContent       = TextsManager.GetMigrationErrorsContent()
      };
    }

    private ErrorDetailsViewConfiguration CreateErrorDetailsViewConfiguration()
    {
      // Excluded documents are shown, and each row gets a button keyed
      // "OpenChangedIndexDataDocuments". The row icon and the execute-action button stay hidden.
      return new ErrorDetailsViewConfiguration()
      {
          ShowExcludedDocuments=true,
          RowItemButtonKey     = "OpenChangedIndexDataDocuments",
          RowItemIconVisible   = false,
          ExecuteActionButtonVisible=false
      };
    }
  }
}
