// Stand-in for the app launcher's work item in a started program (plug-in key "Torderel.Framework.AppLauncher"). The
// launcher keeps one entry per running program: here a file <AppID>.txt in the launcher folder (appSetting or
// environment variable "Torderel.Framework.AppLauncherFolder", default <temp>\AppLauncher) with the lines "PID=",
// "Handle=", "Productivity=<number>;<component>;<start info>" and "Parameter.<name>=<value>". A program started by the
// launcher ("-applauncher <AppID>") reads its entry as ApplicationInfo; UpdateApplicationInfo writes it.
namespace Torderel.Framework.AppLauncher.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Torderel.Framework.AppLauncher.Model;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ServiceBus.Contracts;
    using Torderel.Framework.WorkItemModel;

    [WorkItem("Torderel.Framework.AppLauncher.Utilities.AppLauncherWorkItem")]
    public class AppLauncherWorkItem : WorkItem, IAppLauncherWorkItem
    {
        private ApplicationInfo applicationInfo;

        public static string Folder
        {
            get
            {
                var folder = Tracer.Setting("Torderel.Framework.AppLauncherFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "AppLauncher") : folder;
            }
        }

        public ApplicationInfo ApplicationInfo => this.applicationInfo ?? (this.applicationInfo = ReadStartedEntry());

        public void UpdateApplicationInfo(ApplicationInfo info)
        {
            Guard.ArgumentNotNull(info, nameof(info));
            Directory.CreateDirectory(Folder);
            var lines = new List<string> { "PID=" + info.PID, "Handle=" + info.Handle.ToInt64() };
            lines.AddRange((info.Productivity?.TargetProductivities ?? new List<TargetProductivity>()).Select(t => "Productivity=" + t.ProgramNumber + ";" + t.CompId + ";" + t.StartInfo));
            lines.AddRange((info.StartParameters?.Parameters ?? new Dictionary<string, string>()).Select(p => "Parameter." + p.Key + "=" + p.Value));
            File.WriteAllLines(Path.Combine(Folder, info.AppID + ".txt"), lines);
            this.applicationInfo = info;
        }

        private static ApplicationInfo ReadStartedEntry()
        {
            var args = System.Environment.GetCommandLineArgs();
            var index = Array.FindIndex(args, a => string.Equals(a, "-applauncher", StringComparison.OrdinalIgnoreCase));
            if (index < 0 || index + 1 >= args.Length || !Guid.TryParse(args[index + 1], out var appId))
            {
                return null;
            }

            var file = Path.Combine(Folder, appId + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }

            var info = new ApplicationInfo { AppID = appId, Productivity = new InitialProductivity(), StartParameters = new StartParameters() };
            foreach (var line in File.ReadAllLines(file))
            {
                var split = line.IndexOf('=');
                if (split < 0)
                {
                    continue;
                }

                var name = line.Substring(0, split);
                var value = line.Substring(split + 1);
                if (name == "PID")
                {
                    info.PID = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (name == "Handle")
                {
                    info.Handle = new IntPtr(long.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (name == "Productivity")
                {
                    var parts = value.Split(';');
                    info.Productivity.TargetProductivities.Add(new TargetProductivity(parts[0]) { CompId = parts.ElementAtOrDefault(1), StartInfo = parts.ElementAtOrDefault(2) });
                }
                else if (name.StartsWith("Parameter.", StringComparison.Ordinal))
                {
                    info.StartParameters.Parameters[name.Substring("Parameter.".Length)] = value;
                }
            }

            return info;
        }
    }
}
