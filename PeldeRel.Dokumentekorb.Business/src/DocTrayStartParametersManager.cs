/*
 * The tray's start parameters (written for the tray from its callers, 047's shell work item and 018's tray start): the
 * app launcher's target productivity and parameters, as the shell work item hands them over. ScanStart tells whether
 * the tray was started for scanning: "/ScanStart=1" as the launcher's AdditionalInfo or on the command line (the scan
 * add-on's two ways of starting the tray).
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceBus.Contracts;

    [Service(typeof(IDocTrayStartParametersManager))]
    public sealed class DocTrayStartParametersManager : IDocTrayStartParametersManager
    {
        private const string ScanStartSwitch = "/ScanStart=1";

        public TargetProductivity TargetProductivity { get; private set; }

        public IDictionary<string, string> Parameters { get; private set; } = new Dictionary<string, string>();

        public bool ScanStart
            => (this.Parameters.TryGetValue("AdditionalInfo", out var info) && string.Equals(info, ScanStartSwitch, StringComparison.OrdinalIgnoreCase))
               || Environment.GetCommandLineArgs().Any(a => string.Equals(a, ScanStartSwitch, StringComparison.OrdinalIgnoreCase));

        public void Init(TargetProductivity targetProductivity, Dictionary<string, string> parameters)
        {
            this.TargetProductivity = targetProductivity;
            this.Parameters = parameters ?? new Dictionary<string, string>();
        }
    }
}
