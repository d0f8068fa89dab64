/*
 * Holds the migration report and also refreshes it periodically with a thread-pool timer. Each
 * GetReport call records the fetch time, and the timer callback uses that time to decide whether
 * to refresh.
 */
using System;
using System.Threading;
using PeldeRel.ExtensionTypes;
using Torderel.Framework.Diagnostics;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics.Tracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationReportWorkItem : ReportBaseWorkItem<MigrationReport>
  {
    private readonly Timer _updateTimer;
    private DateTime _lastReportUpdate;

    [InjectionConstructor]
    public MigrationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
          : base(messagingManager)
    {
      var parameter = (object) null;
      var from = TimeSpan.FromMinutes(1.0);
      var timerInterval = TimeSpan.FromSeconds(20.0);
      // The first tick comes after one minute and then every 20 seconds. The callback runs on a
      // thread-pool thread.
      _updateTimer = new Timer(OnUpdateTimer, parameter, from, timerInterval);
    }

    protected override string MessageTopic
    {
      get => "LAN:/torderel/dms/migration/state/update";
    }

    public void SaveConfirmation(ConfirmationState confirmationState)
    {
      CommunicationWorkItem.SaveConfirmation(confirmationState);
      UpdateReport();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        _updateTimer?.Dispose();
      base.Dispose(disposing);
    }

    protected override MigrationReport GetReport()
    {
      _lastReportUpdate = DateTime.Now;
      return CommunicationWorkItem.GetMigrationReport();
    }

    private void OnUpdateTimer(object parameter)
    {
      // Example: a last fetch 30 seconds ago gives a TotalMinutes value of 0.5, so this tick is
      // skipped. A last fetch 90 seconds ago gives 1.5, so the report is refreshed.
      if (DateTime.Now.Subtract(_lastReportUpdate).TotalMinutes < 1)
        return;
      try
      {
        UpdateReport();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      { }
    }
  }
}
