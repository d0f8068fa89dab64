/*
 * Opens a rights administration page through the app launcher, but only when a process named
 * Arbeitsplatz runs in the current session. Otherwise a message box asks the user to start it. The
 * launch request is built and sent on a separate task, so Execute returns without waiting for it.
 * The parameter is not used.
 */
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Contracts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenBrvActionExecuter : ActionExecuterBase
    {
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            if (CurrentProcessStarted())
            {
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
            else
            {
                MessageBox.Show("Starten Sie den TORDEREL Arbeitsplatz, um die TORDEREL Rechteverwaltung zu öffnen.", "Aufruf der TORDEREL Rechteverwaltung");
            }

        }

        /// <summary>
        /// Checks both the process name and the session id, so an instance running in another
        /// Windows session on the same machine does not count.
        /// </summary>
        static bool CurrentProcessStarted()
        {
            return Process.GetProcessesByName("Arbeitsplatz").Any(process => process.SessionId == CurrentProcessInfo.SessionId);
        }

        /// <summary>
        /// Gets the service bus and the AppLauncherWorkItem from the parent's services. It sends a
        /// request whose parameters name the policy administration content page as the type catalog
        /// key. The launcher work item's string form is passed as ExecuteProcess's first argument.
        /// </summary>
        static void StartUseApplauncher(WorkItem parentWorkItem)
        {
            var wcfBus = parentWorkItem.Services.Get<ITorderelServiceBus>();
            var appLauncherWorkItem = parentWorkItem.Services.Get<AppLauncherWorkItem>();
            var request = new VGSInfo()
            {
                Productivity = new InitialProductivity()
                {
                    CompId = "K0005100",
                    ProgramNumber = "791",
                    TargetProductivities = 
                    {
                        new TargetProductivity("10000")
                        {
                            CompId = "K0005000",
                            StartInfo = "DAP"
                        }
                    }
                },
                Parameters = new Dictionary<string, string>
                {
                    { "Torderel.Framework.AppLauncher.TypeCatalogKey", "Torderel.Security.AccessManagement.PolicyAdministration.ContentPage" }
                }
            };

            wcfBus.ExecuteProcess(appLauncherWorkItem.ToString(), request);
        }
    }
}
