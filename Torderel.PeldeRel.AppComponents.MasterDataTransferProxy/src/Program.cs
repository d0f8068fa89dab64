/*
 * Starts the installed master-data import program from that component's own folder and forwards
 * this process's command-line arguments to it. Main builds a Program, whose constructor sets the
 * configuration profile, and then calls Run. The overridden Start asks
 * GetAppComponentsApplicationPath for the folder, which it gets through the lazily fetched
 * environment manager. Each stage runs inside a recorder scope. Any exception that reaches Main is
 * recorded and shown to the user.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.WorkItemModel;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace Torderel.PeldeRel.AppComponents.MasterDataTransfer
{
    public class Program : Application<WorkItem>
    {
        private IEnvironmentManager environmentManager = null;
        private IEnvironmentManager EnvironmentManager
        {
            get
            {
                // The manager is fetched from the root work item's services on first access and
                // cached in the field; a null result is not cached, so the lookup runs again next
                // time.
                return environmentManager ?? (environmentManager = RootWorkItem.Services.Get<IEnvironmentManager>(true));
            }
        }

        public Program()
        {
            var opCode = OPCode.FromUInt32(1016250628);
            using (DmsRecorder.RecordScope(Reasons.Environment, opCode))
            {
                ConfigurationProfile = new AppConfigProfile();
            }
        }

        [STAThread]
        static void Main()
        {
            var opCode = OPCode.FromUInt32(1016250632);
            using (DmsRecorder.RecordScope(Reasons.Environment, opCode, Environment.CommandLine))
            {
                try
                {
                    new Program().Run();
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.Environment, opCode, Namespace.TraceCategory, exception);
                    ExceptionInfo.ShowException("TORDEREL DMS classic Stammdatenübernahme - Proxy", exception);
                }
            }
        }

        protected override void Start()
        {
            var opCode = OPCode.FromUInt32(1016250636);
            using (DmsRecorder.RecordScope(Reasons.Environment, opCode))
            {
                string path = GetAppComponentsApplicationPath();
                if (path == null)
                {
                    // A missing component and a failed installation both arrive here as null, and
                    // this exception is recorded and shown by Main's handler.
                    throw new DirectoryNotFoundException("Program path of component K0005198 not found!");
                }
                string filename = Path.Combine(path, "MasterDataTransfer.exe");
                // Element 0 is this launcher's own path, so only the caller's arguments are
                // forwarded, quoted where needed and joined by single spaces.
                var args = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(QuoteArgument));
                Process.Start(new ProcessStartInfo(filename)
                {
                    WorkingDirectory = path,
                    Arguments = args
                });
            }
        }

        private static string QuoteArgument(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return arg;
            }
            string escaped = Regex.Replace(arg, @"(\\*)""", @"$1$1\""");
            return "\"" + Regex.Replace(escaped, @"(\\+)$", @"$1$1") + "\"";
        }

        private string GetAppComponentsApplicationPath()
        {
            var component = EnvironmentManager.GetComponent("K0005198");
            // Null is returned unless the component exists and reports a successful installation.
            if (component != null && component.IsSuccessfullyInstalled())
            {
                return component.ProgPath;
            }
            return null;
        }
    }
}
