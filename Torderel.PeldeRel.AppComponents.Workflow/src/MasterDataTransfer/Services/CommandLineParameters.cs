/*
 * Turns the process's argument array into a set of switches that decide whether a batch run
 * happens and what it transfers. The constructor drops null and empty entries and then looks at
 * the element at index 1: "?" asks for help, "/BATCH" selects the older keyword mode, and anything
 * else falls through to the slash switches, which are searched for anywhere in the array. All
 * decisions are made once in the constructor and logged through a recorder scope. Callers only
 * read the resulting properties afterwards.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.Services
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    ///     Parameters of command line
    /// </summary>
    internal sealed class CommandLineParameters
    {
        /// <summary>
        ///     True, if it is a dirty transfer and need to run as batch (known as windows service).
        ///     False, if it is called with parameters / or - it should run as console app.
        /// </summary>
        public bool RunBatch { get; set; }

        /// <summary>
        ///     True, if the help should be shown.
        /// </summary>
        public bool ShowHelp { get; set; }

        /// <summary>
        ///     True, if all objects should be transfered. Overwrites some other parameters!
        /// </summary>
        public bool Complete { get; set; }

        /// <summary>
        ///     True, if only the active objects should be transfered. Overwrites some other parameters!
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        ///     The asset year for trial balance.
        /// </summary>
        public string AssetYear { get; set; }

        /// <summary>
        ///     True, if the changed objects should be transfered.
        /// </summary>
        public bool Changed { get; set; }

        /// <summary>
        ///     True, if the FUB objects should be transfered.
        /// </summary>
        public bool Fub { get; set; }

        /// <summary>
        ///     True, if the Phantasy objects should be transfered.
        /// </summary>
        public bool Phantasy { get; set; }

        /// <summary>
        ///     True, if the changed Phantasy objects should be transfered.
        /// </summary>
        public bool PhantasyChanged { get; set; }

        /// <summary>
        ///     True, if all clients with status MDCS_11 should be transfered.
        /// </summary>
        public bool ActiveClients { get; set; }

        /// <summary>
        ///     True, if all orders with status MDCS_11 should be transfered.
        /// </summary>
        public bool ActiveOrders { get; set; }

        /// <summary>
        ///     True, if all kis order criteria with status MDCS_11 should be transfered.
        /// </summary>
        public bool ActiveKis { get; set; }

        #region For Batch Mode Live Mandanten

        /// <summary>
        ///     True, if Sbr2 clients should be transfered.
        /// </summary>
        public bool ClientsNew { get; set; }

        /// <summary>
        ///     True, if PFBs should be transfered.
        /// </summary>
        public bool PfbNew { get; set; }

        /// <summary>
        ///     True, if Sbr2 orders should be transfered.
        /// </summary>
        public bool OrdersNew { get; set; }

        /// <summary>
        ///     True, if Sbr2 changed orders should be transfered.
        /// </summary>
        public bool ChangedOrdersNew { get; set; }

        /// <summary>
        ///     True, if Sbr2 case file should be transfered.
        /// </summary>
        public bool CaseFilesNew { get; set; }

        /// <summary>
        ///     True, if Sbr2 changed case file should be transfered.
        /// </summary>
        public bool ChangedCaseFilesNew { get; set; }

        #endregion

        /// <summary>
        /// Leaves every flag false and AssetYear null, which is the same state the parsing
        /// constructor leaves when it finds no usable arguments.
        /// </summary>
        internal CommandLineParameters() { }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CommandLineParameters" /> class.
        /// </summary>
        /// <param name="commandLineArgs"></param>
        internal CommandLineParameters(string[] commandLineArgs)
        {
            // Every log line of the parse goes into this scope, and the using block still disposes
            // it on each early return below.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.InitializationSequence, OpCodes.CommandLineParametersModule.Constructor, null, Namespace.TraceCategory, this))
            {
                // A null or empty array returns at once, so RunBatch, ShowHelp and every transfer
                // flag stay false.
                if (commandLineArgs == null || commandLineArgs.Length == 0)
                {
                    scope.RecordInformation("No command line!");
                    return;
                }

                // Null and empty entries are removed first, so the indexes below count only
                // non-empty arguments; for example { "x", "", "/AKTEN" } becomes { "x", "/AKTEN"
                // }, which puts "/AKTEN" at index 1.
                string[] arguments = commandLineArgs.Where(p => !string.IsNullOrEmpty(p)).ToArray();

                // Check first if there are even parameters
                if (arguments.Any() == false || arguments.Count() == 1)
                {
                    // Only index 1 and above count as parameters, so a single remaining entry is
                    // never parsed; a lone "/AKTEN" therefore produces no flags.
                    scope.RecordInformation("No command line parameters were passed.");
                    return;
                }

                // Check for help question mark
                if (arguments[1].Equals("?"))
                {
                    // The comparison is ordinal and exact, so only a bare "?" at index 1 shows
                    // help, and returning here ignores every other argument.
                    this.ShowHelp = true;
                    scope.RecordInformation("Command line parameter '{0}' is set to show the command line help.", arguments[1]);
                    return;
                }

                // Old Mode of the MDTS. This has issues with the parameters.
                // /BATCH GESAMT ALLEAKTIVENMANDANTEN ALLEAKTIVENAUFTRAEGE ALLEAKTIVENKISORDKRITERIEN ALLEAKTIVEN
                if (arguments[1].Equals("/BATCH", System.StringComparison.OrdinalIgnoreCase))
                {
        #region OldModeOfMDTSWithIssuesWithTheParameters
                    // Only the first keyword after "/BATCH" is logged; a third or later argument
                    // still takes part in the matching below without being logged.
                    scope.RecordInformation("Command line parameters are set: {0} {1}", arguments[1], arguments.Length > 2 ? arguments[2] : string.Empty);

                    // New batch run
                    this.RunBatch = true;

                    // Eval: BATCH [PARAMETER]
                    // /BATCH FUB | /BATCH PHANTASY_GEAENDERTE | /BATCH PHANTASY | /BATCH GEAENDERTE | /BATCH GESAMT | /BATCH ALLEAKTIVENMANDANTEN | /BATCH ALLEAKTIVENAUFTRAEGE | /BATCH ALLEAKTIVENKISORDKRITERIEN | /BATCH ALLEAKTIVEN
                    this.Fub = arguments.Any(p => p.Equals("FUB", System.StringComparison.OrdinalIgnoreCase));
                    // Each keyword must match a whole argument, ignoring case, and every argument
                    // is tested, including index 0 and "/BATCH" itself. So "PHANTASY_GEAENDERTE"
                    // sets PhantasyChanged but not Phantasy, and one call can set several
                    // keywords.
                    this.PhantasyChanged = arguments.Any(p => p.Equals("PHANTASY_GEAENDERTE", System.StringComparison.OrdinalIgnoreCase));
                    this.Phantasy = arguments.Any(p => p.Equals("PHANTASY", System.StringComparison.OrdinalIgnoreCase));
                    this.Changed = arguments.Any(p => p.Equals("GEAENDERTE", System.StringComparison.OrdinalIgnoreCase));
                    // GESAMT and ALLEAKTIVEN are set independently of the narrower keywords;
                    // nothing here clears the other flags when they are present.
                    this.Complete = arguments.Any(p => p.Equals("GESAMT", System.StringComparison.OrdinalIgnoreCase));
                    this.ActiveClients = arguments.Any(p => p.Equals("ALLEAKTIVENMANDANTEN", System.StringComparison.OrdinalIgnoreCase));
                    this.ActiveOrders = arguments.Any(p => p.Equals("ALLEAKTIVENAUFTRAEGE", System.StringComparison.OrdinalIgnoreCase));
                    this.ActiveKis = arguments.Any(p => p.Equals("ALLEAKTIVENKISORDKRITERIEN", System.StringComparison.OrdinalIgnoreCase));
                    this.Active = arguments.Any(p => p.Equals("ALLEAKTIVEN", System.StringComparison.OrdinalIgnoreCase));

                    // Accepts exactly four digits starting with 1 or 2, so "2019" matches while
                    // "3019", "219" and "20190" do not.
                    Regex regexAssetYear = new Regex("^[1-2][0-9]{3}$");
                    // The first matching argument wins, so "/BATCH GESAMT 2018 2019" gives
                    // AssetYear "2018"; without a match AssetYear stays null.
                    string assetYear = arguments.FirstOrDefault(p => regexAssetYear.IsMatch(p));
                    if (!string.IsNullOrEmpty(assetYear))
                    {
                        this.AssetYear = assetYear;
                    }

                    // Returning here means the slash switches below are never checked in this
                    // mode, so "/BATCH /AKTEN" sets RunBatch but not CaseFilesNew.
                    return;
        #endregion
                }

                // From here each slash switch is tested on its own and may appear at any position.
                // Every match also sets RunBatch; if none matches, RunBatch stays false.
                if (arguments.Any(p => p.Equals("/MANDANTEN", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/MANDANTEN' is set");
                    this.ClientsNew = true;
                    this.RunBatch = true;
                }

                if (arguments.Any(p => p.Equals("/PFB", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/PFB' is set");
                    this.PfbNew = true;
                    this.RunBatch = true;
                }

                if (arguments.Any(p => p.Equals("/AUFTRAEGE", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/AUFTRAEGE' is set");
                    this.OrdersNew = true;
                    this.RunBatch = true;
                }

                // The "_GEAENDERT" switches need their own exact token, so "/AUFTRAEGE_GEAENDERT"
                // does not also set OrdersNew.
                if (arguments.Any(p => p.Equals("/AUFTRAEGE_GEAENDERT", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/AUFTRAEGE_GEAENDERT' is set");
                    this.ChangedOrdersNew = true;
                    this.RunBatch = true;
                }

                if (arguments.Any(p => p.Equals("/AKTEN", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/AKTEN' is set");
                    this.CaseFilesNew = true;
                    this.RunBatch = true;
                }

                if (arguments.Any(p => p.Equals("/AKTEN_GEAENDERT", System.StringComparison.OrdinalIgnoreCase)))
                {
                    scope.RecordInformation("Command line parameter '/AKTEN_GEAENDERT' is set");
                    this.ChangedCaseFilesNew = true;
                    this.RunBatch = true;
                }
            }
        }
    }
}
