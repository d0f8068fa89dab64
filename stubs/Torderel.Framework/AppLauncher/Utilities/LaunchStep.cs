// Stand-in for the app launcher's launch step, the step its process work item ends with: it starts the program of the
// request's (VGSInfo) first target productivity as the launcher does: it writes the launcher entry <AppID>.txt (the
// productivity and the request's parameters, as AppLauncherWorkItem reads it) and starts <StartInfo>.exe from the
// component's program folder (IEnvironmentManager) with "-applauncher <AppID>" (under Mono through mono).
namespace Torderel.Framework.AppLauncher.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Torderel.Framework.AppLauncher.Model;
    using Torderel.Framework.Environment;
    using Torderel.Framework.ServiceBus;
    using Torderel.Framework.ServiceBus.Contracts;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public class LaunchStep : IProcessStep
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public IProcessStep Next { get; set; }

        public void Execute(object data)
        {
            var request = (VGSInfo)data;
            var target = request.Productivity.TargetProductivities.First();
            var folder = this.WorkItem.Services.Get<IEnvironmentManager>(true).GetComponent(target.CompId)?.ProgPath
                ?? throw new InvalidOperationException("The component " + target.CompId + " is not installed.");
            var info = new ApplicationInfo { AppID = Guid.NewGuid(), Productivity = new InitialProductivity(), StartParameters = new StartParameters() };
            info.Productivity.TargetProductivities.Add(target);
            foreach (var parameter in request.Parameters ?? new Dictionary<string, string>())
            {
                info.StartParameters.Parameters[parameter.Key] = parameter.Value;
            }

            this.WorkItem.WorkItems.AddNew<AppLauncherWorkItem>().UpdateApplicationInfo(info);
            var exe = Path.Combine(folder, target.StartInfo + ".exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "-applauncher " + info.AppID) { WorkingDirectory = folder, UseShellExecute = false });
        }
    }
}
