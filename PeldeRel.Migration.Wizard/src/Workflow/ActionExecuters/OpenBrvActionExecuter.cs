/*
 * Hands over to the desktop's rights administration by sending a process request over the service
 * bus. Execute first looks for a running Arbeitsplatz process in the current session. If none is
 * found, it shows a message asking the user to start the desktop and stops. Otherwise it builds
 * the request and sends it on a background task, so Execute returns without waiting for the
 * hand-over.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PeldeRel.ExtensionTypes;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Contracts;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class OpenBrvActionExecuter : Base.Workflow.ActionExecuters.ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      if (!CurrentProcessStarted())
      {
        MessageBox.Show("Starten Sie den TORDEREL Arbeitsplatz, um die TORDEREL Rechteverwaltung zu öffnen.", "Aufruf der TORDEREL Rechteverwaltung");
        return;
      }

      try
      {
        Task.Factory.StartNew(() =>
        {
          try
          {
            StartUseApplauncher(parentWorkItem);
          }
          catch (Exception ex) when (!ex.IsSystemException())
          {
            Tracer.Error("PeldeRel.Migration.Wizard", ex);
          }
        });
      }
      catch (Exception e) when (!e.IsSystemException())
      {
        Tracer.Error("PeldeRel.Migration.Wizard", e);
      }
    }

    private static bool CurrentProcessStarted()
    {
      // Only processes whose SessionId equals CurrentProcessInfo.SessionId count, so a desktop
      // running in another session does not allow the call.
      return Process.GetProcessesByName("Arbeitsplatz")
        .Any(process => process.SessionId == CurrentProcessInfo.SessionId);
    }

    private static void StartUseApplauncher(WorkItem parentWorkItem)
    {
      var bus = parentWorkItem.Services.Get<ITorderelServiceBus>();

      // The request carries fixed productivity and target identifiers plus a type catalog key that
      // names the content page to open; the app launcher work item's string form is the first
      // argument to ExecuteProcess.
      var appLauncherWorkItem = parentWorkItem.Services.Get<AppLauncherWorkItem>();
      var vgsInfo = new VGSInfo();
      vgsInfo.Productivity = new InitialProductivity();
      vgsInfo.Productivity.CompId = "K0005100";
      vgsInfo.Productivity.ProgramNumber = "791";
      var target = new TargetProductivity("10000");
      vgsInfo.Productivity.TargetProductivities.Add(target);
      target.CompId = "K0005000";
      target.StartInfo = "DAP";
      vgsInfo.Parameters = new System.Collections.Generic.Dictionary<string, string>()
        {
          { "Torderel.Framework.AppLauncher.TypeCatalogKey", "Torderel.Security.AccessManagement.PolicyAdministration.ContentPage" },
        };
      bus.ExecuteProcess(appLauncherWorkItem.ToString(), vgsInfo);
    }
  }
}
