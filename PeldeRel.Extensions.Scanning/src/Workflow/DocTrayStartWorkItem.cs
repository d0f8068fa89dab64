/*
 * Starts the document tray application, optionally in scan mode and for given firm, company and
 * location numbers. RunDocTrayAsApplication stores the options and runs the work item. When the
 * run starts, the work item first asks the app launcher over the service bus; only if that does
 * not report success does it start the executable directly from the installed component's folder.
 * Both paths read the same stored options, so these must be set before the run.
 */
namespace PeldeRel.Extensions.Scanning.Workflow
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;

    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Environment;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ServiceBus;
    using Torderel.Framework.ServiceBus.Contracts;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(IDocTrayStartWorkItem))]
    public sealed class DocTrayStartWorkItem : UIWorkItem, IDocTrayStartWorkItem
    {
        private IEnvironmentManager environmentManager;
        private ITorderelServiceBus torderelServiceBus;

        /// <summary>
        /// The service is looked up from the work item's services on first use and cached in the
        /// field afterwards; the bus property below works the same way.
        /// </summary>
        private IEnvironmentManager EnvironmentManager
        {
            get
            {
                return this.environmentManager ?? (this.environmentManager = this.Services.Get<IEnvironmentManager>(true));
            }
        }

        private ITorderelServiceBus TorderelServiceBus
        {
            get
            {
                return this.torderelServiceBus ?? (this.torderelServiceBus = this.Services.Get<ITorderelServiceBus>(true));
            }
        }

        private bool StartWithScanModus { get; set; }

        /// <summary>
        /// Null means the number is left out of the app launcher request; the direct process start
        /// ignores all three numbers.
        /// </summary>
        private int? FirmNumber { get; set; }

        private int? CompanyNumber { get; set; }

        private int? LocationNumber { get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                base.OnRunStarted();

                // By default we try to start the document tray over the applauncher. If this doesn't work
                // we will try it over process start. So we are xcopy capable
                if (!this.StartUseApplauncher())
                {
                    this.StartAsProcess();
                }
            }
        }

        public void RunDocTrayAsApplication(bool startWithScanModus, int? firmNumber, int? companyNumber, int? locationNumber)
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                // Stored before base.Run so that the start logic in OnRunStarted sees the values
                // of this call.
                this.StartWithScanModus = startWithScanModus;
                this.FirmNumber = firmNumber;
                this.CompanyNumber = companyNumber;
                this.LocationNumber = locationNumber;
                base.Run();
            }
        }

        private void StartAsProcess()
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                string workingDirectory = this.GetDokumentenkorbApplicationPath();
                string scanModuleFile = workingDirectory != null ? Path.Combine(workingDirectory, "Dokumentenkorb.exe") : "Dokumentenkorb.exe";
                var startInfo = new ProcessStartInfo(scanModuleFile);
                startInfo.WorkingDirectory = workingDirectory;

                if (this.StartWithScanModus)
                {
                    // The same switch the app launcher path sends as AdditionalInfo, so both ways
                    // open the tray in scan mode.
                    startInfo.Arguments = "/ScanStart=1";
                }

                Process.Start(startInfo);
            }
        }

        private string GetDokumentenkorbApplicationPath()
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                const string applicationComponentId = "K0005210";
                var applicationComponent = this.EnvironmentManager.GetComponent(applicationComponentId);
                // Returns the component's program folder only if the component exists and is
                // successfully installed; otherwise it returns null.
                if (applicationComponent != null && applicationComponent.IsSuccessfullyInstalled())
                {
                    return applicationComponent.ProgPath;
                }

                return null;
            }
        }

        private bool StartUseApplauncher()
        {
            using (Tracer.TraceMethod(Level.Info, PeldeRel.Extensions.Scanning.Namespace.TraceCategory, this))
            {
                const string applicationComponentId = "K0005210";

                // The request targets component K0005210 with a single target productivity whose
                // start info names the tray program.
                var vgsInfo = new VGSInfo();
                vgsInfo.Productivity = new InitialProductivity();
                vgsInfo.Productivity.CompId = applicationComponentId;

                var targetProductivity = new TargetProductivity("710")
                    {
                        CompId = applicationComponentId,
                        StartInfo = "Dokumentenkorb"
                    };

                vgsInfo.Productivity.TargetProductivities.Add(targetProductivity);

                IDictionary<string, string> applauncherParameter = new Dictionary<string, string>();
                if (this.StartWithScanModus)
                {
                    applauncherParameter.Add("AdditionalInfo", "/ScanStart=1");
                }

                // The dictionary is assigned by reference, so the entries added below still reach
                // the request.
                vgsInfo.Parameters = applauncherParameter;

                if (this.CompanyNumber.HasValue)
                {
                    // InvariantCulture keeps the number text free of culture-specific formatting;
                    // a company or location of 0 is still sent.
                    applauncherParameter.Add("EnterpriseNumber", this.CompanyNumber.Value.ToString(CultureInfo.InvariantCulture));
                }

                if (this.LocationNumber.HasValue)
                {
                    applauncherParameter.Add("BranchNumber", this.LocationNumber.Value.ToString(CultureInfo.InvariantCulture));
                }

                // A firm number of 0 is treated as absent. For example, firm 0, company 5,
                // location null and scan mode give only AdditionalInfo "/ScanStart=1" and
                // EnterpriseNumber "5".
                if (this.FirmNumber.HasValue && this.FirmNumber != 0)
                {
                    applauncherParameter.Add("ClientNumber", this.FirmNumber.Value.ToString(CultureInfo.InvariantCulture));
                }

                // Blocks until the launcher acknowledges; any message type other than Success
                // returns false, and OnRunStarted then falls back to StartAsProcess.
                Acknowledgement answer = this.TorderelServiceBus.ExecuteProcessSynchron(typeof(AppLauncherWorkItem).ToString(), vgsInfo);
                return answer.MessageType == AcknowledgeType.Success;
            }
        }
    }
}
