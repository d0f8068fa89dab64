/*
 * Supplies the excluded-documents view with its settings and with the excluded-document statistics
 * of the migration report. On build-up it subscribes to the report work item and fills two State
 * entries. Each later report refreshes the statistics entry, and rebuilds the configuration only
 * when the excluded count has changed. The count used for the last configuration is kept in a
 * field so that the hint text can follow the report.
 */
using System.Globalization;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationExcludedDocumentsWorkItem : SmartPartWorkItemBase
  {
    private ITextsManager _textsManager;

    private IMigrationWizardResourceManager _migrationWizardResourceManager;

    /// <summary>
    /// Excluded count that the current configuration was built with. It is set only in
    /// CreateMigrationDocumentsConfiguration and compared in OnMigrationReportChanged.
    /// </summary>
    private int _excludedDocumentsCount;

    protected override string SmartPartKey
    {
      get => "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView";
    }

    private ITextsManager TextsManager
    {
      get
      {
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
                .DocumentExcludedStatistics;
    }

    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      Guard.ArgumentNotNull(migrationReport, "migrationReport");
      base.OnMigrationReportChanged(migrationReport);
      State["PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.DocumentErrorStatistics"]
            = migrationReport
                .DocumentExcludedStatistics;
      // The comparison reads the count from MigrationReportWorkItem.Report, not from the argument.
      // Example: the configuration was built with 12 and the next report still has 12, so only the
      // statistics entry changes. If the report has 15, the configuration is rebuilt, its hint
      // shows 15 and the field becomes 15.
      if (MigrationReportWorkItem.Report.DocumentExcludedStatistics.All
          == _excludedDocumentsCount)
        return;
      State[
          "PeldeRel.Migration.Wizard.Presentation.StateKeys.MigrationDocumentsView.MigrationDocumentsConfiguration"]
          =
          CreateMigrationDocumentsConfiguration();
    }

    private MigrationDocumentsConfiguration CreateMigrationDocumentsConfiguration()
    {
      string headline =
          MigrationWizardResourceManager
              .Get<string>("OverviewMigrationExcludedDocumentsText");
      string topHintFormat = MigrationWizardResourceManager
                    .Get<string>("MigrationExcludedDocumentsViewTopHintText");
      // The hint is formatted with the invariant culture. The same count is then recorded so that
      // the next report change can tell whether the hint is out of date.
      string topHint =
          string.Format(CultureInfo.InvariantCulture, topHintFormat,
                        MigrationReportWorkItem.Report.DocumentExcludedStatistics.All);
      _excludedDocumentsCount =
          MigrationReportWorkItem.Report.DocumentExcludedStatistics.All;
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
      // Same settings as the changed-documents view, except that the row button key is
      // "OpenDocumentExcludedList".
      return new ErrorDetailsViewConfiguration()
      {
          ShowExcludedDocuments=true,
          RowItemButtonKey     = "OpenDocumentExcludedList",
          RowItemIconVisible   = false,
          ExecuteActionButtonVisible=false
      };
    }
  }
}
