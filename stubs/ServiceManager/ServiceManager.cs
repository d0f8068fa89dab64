// Stand-in for the vendor's service tool: "-action=install|uninstall|update|start|stop -svcname="N" [-svcstarttype=T]
// [-svcdispname="D"] [-user="U"] ...". Keeps one line per service (name, start type, state, user, display name) in
// services.txt beside the program (or the file the environment variable ServiceManager.File names) and appends each
// call to ServiceManager.log there.
namespace ServiceManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    public static class ServiceManager
    {
        public static int Main(string[] args)
        {
            // one option per argument: the runtime has split the command line and taken its quotes off
            // (-user="NT AUTHORITY\NetworkService" arrives as one argument with a blank in it)
            var options = args.Select(a => Regex.Match(a, "^-(\\w+)=(.*)$", RegexOptions.Singleline)).Where(m => m.Success)
                .GroupBy(m => m.Groups[1].Value.ToLowerInvariant()).ToDictionary(g => g.Key, g => g.First().Groups[2].Value.Trim('"'));
            if (!options.TryGetValue("action", out var action) || !options.TryGetValue("svcname", out var name))
            {
                Console.Error.WriteLine("usage: ServiceManager.exe -action=install|uninstall|update|start|stop -svcname=\"name\" [-svcstarttype=AUTO|DEMAND|DISABLED] [-user=...]");
                return 2;
            }

            var file = Environment.GetEnvironmentVariable("ServiceManager.File");
            file = string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt") : file;
            var services = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 5).ToDictionary(f => f[0], f => f, StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            services.TryGetValue(name, out var service);
            switch (action.ToLowerInvariant())
            {
                case "install":
                    service = new[] { name, Option(options, "svcstarttype", "AUTO"), "Stopped", Option(options, "user", "LocalSystem"), Option(options, "svcdispname", name) };
                    break;
                case "uninstall":
                    service = null;
                    services.Remove(name);
                    break;
                case "update":
                case "start":
                case "stop":
                    if (service == null)
                    {
                        Console.Error.WriteLine("The service " + name + " is not installed.");
                        return 1;
                    }

                    service[1] = Option(options, "svcstarttype", service[1]);
                    service[3] = Option(options, "user", service[3]);
                    service[2] = action.Equals("start", StringComparison.OrdinalIgnoreCase) ? "Running" : action.Equals("stop", StringComparison.OrdinalIgnoreCase) ? "Stopped" : service[2];
                    break;
                default:
                    Console.Error.WriteLine("Unknown action " + action);
                    return 2;
            }

            if (service != null)
            {
                services[name] = service;
            }

            // The state lives only in this text file and the log beside it; no Windows service is
            // created, removed, started or stopped, unlike the vendor's tool, which acts on real
            // services.
            File.WriteAllLines(file, services.Values.Select(s => string.Join("\t", s)));
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), "ServiceManager.log"), DateTime.Now.ToString("s") + " " + string.Join(" ", args) + Environment.NewLine);
            Console.WriteLine(action + " " + name + (service == null ? string.Empty : ": " + service[1] + ", " + service[2]));
            return 0;
        }

        private static string Option(IDictionary<string, string> options, string key, string fallback) =>
            options.TryGetValue(key, out var value) && value.Length > 0 ? value : fallback;
    }
}
