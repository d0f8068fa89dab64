/*
 * Runs PDF invoices through a loaded service-bus plug-in and prints timing and result details to
 * the console. Main reads the command-line switches into static fields, then builds the
 * application and runs it. Start loads the plug-in and asks for any settings not given as
 * arguments. It then executes one reused operation per file per pass, taking the files from the
 * AppData ZUGFeRD folder or from a list file read by ReadFilesFromDefintion. In copy mode, each
 * listed file is copied into that folder before analysis and the copy is deleted afterwards.
 */
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.TestClient.Operations;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Torderel.ZUGFeRD.TestConsole.Tracing;

namespace Torderel.ZUGFeRD.TestConsole
{
    /// <summary>
    /// Main program for test console
    /// </summary>
    class Program : Application<WorkItem>
    {
        /// <summary>
        /// Defines whether the test console is called with one or more arguments
        /// </summary>
        private static bool appArgsAvailable = false;
        /// <summary>
        /// Defines the amount of executions, default is 1
        /// </summary>
        private static int amountOfExcecutions = 1;

        /// <summary>
        /// Defines whether in case of argument call of application
        /// - the basic information tracing is enabled
        /// </summary>
        private static bool enableInformationTrace = false;

        /// <summary>
        /// Defines whether in case of argument call of application
        /// - show all details about analysis results
        /// </summary>
        private static bool enableShowDetails = false;

        /// <summary>
        /// Defines whether in case of argument call of application
        /// - show the criteria history about parts of the companies analysis
        /// </summary>
        private static bool enableCriteriaHistory = false;

        /// <summary>
        /// Optional file to define files to be analyzed by Test Client
        /// Sample location of definition file is: \Users\MyUser\AppData\Roaming\ZUGFeRD\Torderel.ZUGFeRD.TestConsole.Files.Config
        /// </summary>
        private static string inputDefinition = "Torderel.ZUGFeRD.TestConsole.Files.Config";

        /// <summary>
        /// Defines whether in case of argument call of application
        /// - processing should figure out invoices by task defined source folder
        /// </summary>
        private static bool useDefinitionFile = false;

        /// <summary>
        /// Defines whether in case of argument call of application
        /// - processing should be done like before but the files will be copied to input data stream folder before analysis
        /// - afterwards the source files could be deleted
        /// </summary>
        private static bool useCopyAndDelete = false;

        /// <summary>
        /// Zugferd console application.
        /// </summary>
        /// <param name="args">
        /// [INPUTFILES ]
        /// or
        /// [0-999999] [true | false ] [true | false ] [true | false]
        /// or
        /// [0-999999] [true | false ] [true | false ] [true | false] /fileset
        /// or
        /// /fileset
        /// or
        /// /?
        /// </param>
        /// <remarks>
        /// When input definition file is used, the following arguments are ignored!
        /// </remarks>
        static void Main(string[] args)
        {
            // The banner is printed before the arguments are checked, so it also appears for the
            // help text and for parse errors.
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.WriteLine("==============================");
            Console.WriteLine("==== ZUGFeRD Test Console ====");
            Console.WriteLine("==============================");
            Console.WriteLine();
            // A false result (help shown or bad arguments) ends the program before any
            // infrastructure or plug-in is loaded.
            if (!SetupTestConsole(args))
            {
                return;
            }

            Program program = new Program();

            // The configuration profile has to be assigned before Run, because the root work
            // item's services used in Start come from the running application.
            program.ConfigurationProfile = new AppConfigProfile();

            program.Run();
        }

        /// <summary>
        /// Initalize test console with arguments
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private static bool SetupTestConsole(string[] args)
        {
            // With no arguments, every static field keeps its default and appArgsAvailable stays
            // false, so Start asks for every setting interactively.
            if (args.Length != 0)
            {
                // The help switch is recognised only as the first argument. Returning false makes
                // Main exit without processing anything.
                if (args[0] == "/?")
                {
                    Console.WriteLine("Torderel.ZUGFeRD.TestConsole.exe [0-999999] [true|false] [true|false] | /fileset | /copyfileset| /?");
                    Console.WriteLine("[0-999999] defines the amount of executions");
                    Console.WriteLine("The _first_ [true|false] enables the information tracing");
                    Console.WriteLine("the _second_ [true|false] enables the result tracing");
                    Console.WriteLine("/fileset uses a input file with defined Test-Documents");
                    Console.WriteLine("/copyfileset uses a input file with defined Test-Documents, but pdfs are copied into ZUGFeRD TestConsole analysis folder");
                    Console.WriteLine("/? Shows this help)");

                    Console.ForegroundColor = ConsoleColor.DarkGray;                    
                    
                    return false;
                }

                /* Set conditions only before parsing arguments, otherwise they will be overwritten */
                if (args.Length == 1 || args.Length == 4 || args.Length == 5)
                {
                    // Contains compares whole elements, so "/copyfileset" and "/fileset" never
                    // match each other. The switch is looked for only when there is exactly one
                    // argument, four or five.
                    if (args.Contains("/copyfileset"))
                    {
                        useDefinitionFile = true;
                        useCopyAndDelete = true;
                    }
                }

                if (args.Length == 1 || args.Length == 4 || args.Length == 5)
                {
                    // Both switch checks run before the parse block below. That block only touches
                    // the count and trace fields, so it cannot reset these two flags.
                    if (args.Contains("/fileset"))
                    {
                        useDefinitionFile = true;
                    }
                }

                // The parse block reads fixed positions 0 to 3. For example, "10 true false true"
                // gives 10 passes, tracing on, details off and history on. bool.Parse accepts
                // "true" or "True".
                if (args.Length > 2)
                {
                    try
                    {
                        // This flag is set before parsing. If any parse fails, false is returned,
                        // so Main stops and the flag is never used.
                        appArgsAvailable = true;
                        // int.Parse accepts a negative value here, and Start's loop then runs zero
                        // passes.
                        amountOfExcecutions = int.Parse(args[0]);
                        enableInformationTrace = bool.Parse(args[1]);
                        enableShowDetails = bool.Parse(args[2]);
                        enableCriteriaHistory = args.Length > 3 ? bool.Parse(args[3]) : false;
                    }
                    catch
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine(" ... at least 1 of 4 arguments could not be parsed");
                        Console.WriteLine(" ... call: Torderel.ZUGFeRD.TestConsole.exe [0-999999 true|false true|false] | /fileset | /?");
                        Console.WriteLine();
                        Console.ForegroundColor = ConsoleColor.DarkGray;

                        return false;
                    }
                }
            }
            // Reached with a lone "/fileset" or "/copyfileset", for example. That mode still uses
            // the interactive prompts, because appArgsAvailable stays false for fewer than three
            // arguments.
            return true;
        }

        /// <summary>
        /// Starting Zugferd application.
        /// </summary>
        protected override void Start()
        {
            // Timing uses a pair of calls: PrepareTrace returns an id, and DoTrace with that id
            // records the elapsed step under the given label.
            IBenchmarkTraceService benchmarkTraces = RootWorkItem.Services.Get<IBenchmarkTraceService>();
            bool enableShowResults = false;
            // This local hides the static field of the same name, which is why the static value is
            // read later as Program.enableCriteriaHistory.
            bool enableCriteriaHistory = false;

            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("-----------------------------");
            Console.WriteLine("Load infrastructure");
            Console.WriteLine("-----------------------------");
            Guid gc_id1 = benchmarkTraces.PrepareTrace();
            // Both services come from the root work item's service collection. The crosscut
            // service later executes the operation, and the plug-in manager loads the component.
            var serviceBus = RootWorkItem.Services.Get<Framework.ServiceBus.Crosscut.ICrosscutService>();
            var pluginManager = RootWorkItem.Services.Get<Framework.PlugInModel.IPlugInManager>();
            benchmarkTraces.DoTrace(gc_id1, "Load via Service Collection");
            Console.WriteLine();

            Console.WriteLine("-----------------------------");
            Console.WriteLine("Load ZUGFeRD Component plugin");
            Console.WriteLine("-----------------------------");
            // The plug-in is loaded by name and then activated inside one timed scope. This has to
            // happen before serviceBus.Execute is called below.
            using (benchmarkTraces.TraceScope("Load via PlugIn Manager"))
            {
                pluginManager.LoadPlugIn("Torderel.ZUGFeRD.ServiceBus");
                pluginManager.ActivatePlugIns();
            }
            Console.WriteLine();

            // This folder is the PDF source in folder mode and the copy target in copy mode. The
            // list file read by ReadFilesFromDefintion also lives here.
            string dataIOPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZUGFeRD";

            // Create data input _folder ifi not exist
            if (!Directory.Exists(dataIOPath))
            {
                Directory.CreateDirectory(dataIOPath);
            }

            // Only the header differs between the modes here. The file list itself is built
            // further down.
            if (useDefinitionFile == true)
            {
                Console.WriteLine("-----------------------------");
                Console.WriteLine("Usage of PDF fileset");
                Console.WriteLine("-----------------------------");
            }
            else
            {
                Console.WriteLine("-----------------------------");
                Console.WriteLine("PDF source path");
                Console.WriteLine("-----------------------------");
                Console.WriteLine(dataIOPath);
            }

            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine();
            long testCount;

            if (!appArgsAvailable)
            {
                Console.Write("=> Number of executions: ");
                // When TryParse fails, it leaves 0, which the next check turns into 1. So "abc" or
                // an empty line gives one pass, and "5" gives five. A negative entry such as "-3"
                // is kept and results in no passes.
                long.TryParse(Console.ReadLine(), out testCount);
                if (testCount == 0)
                {
                    testCount = 1;
                }
            }
            else
            {
                // In argument mode there is no fallback from 0 to 1, so a count of 0 runs no
                // files.
                testCount = amountOfExcecutions;
            }

            if (!appArgsAvailable)
            {
                Console.Write("=> Enable information tracing (j/n): ");

                // ReadKey returns on the first key press, and ConsoleKey.J matches both "j" and
                // "J". Any other key leaves the trace manager settings unchanged.
                ConsoleKeyInfo key = Console.ReadKey();
                if (key.Key == ConsoleKey.J)
                {
                    Framework.Diagnostics.Tracer.TraceManager.TracingEnabled = true;
                    Framework.Diagnostics.Tracer.TraceManager.TraceLevel = Framework.Diagnostics.Level.All;
                }
            }
            else
            {
                // In argument mode, tracing is switched on or off explicitly from the second
                // argument, with the level always set to All.
                Framework.Diagnostics.Tracer.TraceManager.TracingEnabled = enableInformationTrace;
                Framework.Diagnostics.Tracer.TraceManager.TraceLevel = Framework.Diagnostics.Level.All;
            }

            if (!appArgsAvailable)
            {
                Console.WriteLine();
                Console.Write("=> Show result details (j/n): ");
                ConsoleKeyInfo key = Console.ReadKey();
                if (key.Key == ConsoleKey.J)
                {
                    enableShowResults = true;
                }
            }
            else
            {
                enableShowResults = enableShowDetails;
            }

            // The history question is asked only when details were chosen. Otherwise the static
            // field is used, which is still false in interactive mode because only argument
            // parsing sets it.
            if (!appArgsAvailable && enableShowResults)
            {
                Console.WriteLine();
                Console.Write("=> Show search criteria history (j/n): ");

                ConsoleKeyInfo key = Console.ReadKey();
                if (key.Key == ConsoleKey.J)
                {
                    enableCriteriaHistory = true;
                }
            }
            else
            {
                enableCriteriaHistory = Program.enableCriteriaHistory;
            }

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("----------------------");
            Console.WriteLine("Call ZUGFeRD {0} times", testCount);
            Console.WriteLine("----------------------");


            string[] files;

            if (!useDefinitionFile)
            {
                // Takes every file directly in the folder, without subfolders and without
                // filtering by extension.
                files = Directory.GetFiles(dataIOPath, "*.*");
            }
            else
            {
                // Returns the non-comment lines of the list file as paths, or an empty array if
                // that file cannot be read.
                files = ReadFilesFromDefintion();
            }

            // Neither source returns null. An empty set only prints this message, and the loops
            // below then do nothing.
            if (files?.Length == 0)
            {
                Console.WriteLine("Path {0} does not contain any files!", dataIOPath);
            }

            // One operation object is shared by all executions; only its InputInfo is replaced for
            // each file.
            FullOperation operation = new FullOperation();

            // Each pass runs every file once. For example, 3 passes over 2 files gives 6
            // executions and 6 timing lines.
            for (int count = 0; count < testCount; count++)
            {
                foreach (string s in files)
                {
                    // Initialize filepath with source filename
                    string filepathIndataProvider = s;

                    // Copy data into data provider folder before analysis
                    if (useCopyAndDelete && useDefinitionFile)
                    {
                        try
                        {
                            filepathIndataProvider = Path.Combine(dataIOPath, Path.GetFileName(s));
                            // File.Copy without overwrite throws when the target already exists,
                            // for example when the listed file is already in the folder. The file
                            // is then skipped for this pass.
                            File.Copy(s, filepathIndataProvider);
                        }
                        catch
                        {
                            Console.WriteLine(" ... file {0} could not be copied, file will be skipped ", s);
                            continue;
                        }
                    }

                    Console.ForegroundColor = ConsoleColor.Green;
                    Torderel.ZUGFeRD.Interface.ServiceBus.InputInfo inputInfo = new Torderel.ZUGFeRD.Interface.ServiceBus.InputInfo();
                    inputInfo.Filename = filepathIndataProvider;
                    // A fresh InputInfo is assigned for each file, so the shared operation always
                    // carries the path of the current file, or of its copy.
                    operation.InputInfo = inputInfo;

                    // The trace covers only the Execute call, not the copy step or the printing of
                    // results.
                    gc_id1 = benchmarkTraces.PrepareTrace();
                    var result = serviceBus.Execute(operation);
                    benchmarkTraces.DoTrace(gc_id1, "Execute {0}", Path.GetFileName(filepathIndataProvider));
                    if (enableShowResults)
                    {
                        Console.ForegroundColor = ConsoleColor.DarkCyan;
                        // Cast requires every entry in Results to be a Result. Only the first
                        // invoice is taken, and null means the results held none.
                        var invoiceResult = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.Invoice).Select(obj => obj as Interface.BusinessObjects.Invoice).FirstOrDefault();
                        var resultInfo = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.InvoiceInfo).Select(obj => obj as Interface.BusinessObjects.InvoiceInfo).FirstOrDefault();
                        if (resultInfo != null)
                        {
                            Console.WriteLine("Version: {0}", resultInfo.Version);
                            Console.WriteLine("ResultType: {0}", resultInfo.ResultType);
                            Console.WriteLine("ResultMessage: {0}", resultInfo.ResultMessage);
                            // An Information result type gets only a hint here; the details of
                            // that result are not printed.
                            if (resultInfo.ResultType == Torderel.Framework.ServiceBus.Crosscut.ResultType.Information)
                            {
                                Console.WriteLine("Have a look in the log file!");
                            }
                        }
                        if (invoiceResult != null)
                        {
                            Console.WriteLine("Test invoice: {0}", invoiceResult.IsTestInvoice);
                            Console.WriteLine("Invoice Number: {0}", invoiceResult.Number);
                            Console.WriteLine("Invoice Number (Formatted): {0}", invoiceResult.NumberFormatted);
                            // The amount lines are printed only when the invoice carries an
                            // amount.
                            if (invoiceResult.Amount != null)
                            {
                                Console.WriteLine("Invoice Amount: {0}", invoiceResult.Amount.Value);
                                Console.WriteLine("Invoice Amount (Formatted): {0}", invoiceResult.AmountFormatted.Value);
                            }
                            else
                            {
                                Console.WriteLine("No invoice amount");
                            }
                            Console.WriteLine("Invoice currency: {0}", invoiceResult.Currency);
                            Console.WriteLine("Invoice Date: {0}", invoiceResult.InvoiceDate);
                            Console.WriteLine("Invoice Date (Formatted): {0}", invoiceResult.InvoiceDateFormatted);
                            Console.WriteLine("Occurrence Date: {0}", invoiceResult.OccurenceDate);
                            if (invoiceResult.Seller != null && invoiceResult.Seller.TaxRegistrations != null)
                            {
                                foreach (var taxRegistration in invoiceResult.Seller.TaxRegistrations)
                                {
                                    Console.WriteLine("Tax Registration (Seller): {0}", taxRegistration.Value);
                                }
                            }
                            if (invoiceResult.Buyer != null && invoiceResult.Buyer.TaxRegistrations != null)
                            {
                                foreach (var taxRegistration in invoiceResult.Buyer.TaxRegistrations)
                                {
                                    Console.WriteLine("Tax Registration (Buyer): {0}", taxRegistration.Value);
                                }
                            }
                            if (invoiceResult.PaymentTerms != null)
                            {
                                Console.WriteLine("Payment date: {0}", invoiceResult.PaymentTerms.PaymentDate);
                                Console.WriteLine("Payment note: {0}", invoiceResult.PaymentTerms.PaymentNote);
                            }
                        }

                        Console.ForegroundColor = ConsoleColor.Cyan;


                        // Only the first company in the results is shown, as the final match.
                        var companyResult = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.Company).Select(obj => obj as Interface.BusinessObjects.Company).FirstOrDefault();

                        if (companyResult != null)
                        {
                            Console.WriteLine("-------------------------------------Final match----------------------------------------");
                            Console.WriteLine("Company GUID: {0}", companyResult.Guid);
                            Console.WriteLine("Company Name: {0}", companyResult.Name);
                            Console.WriteLine("Company Number: {0}", companyResult.Number.ToString(CultureInfo.InvariantCulture));
                            Console.WriteLine("----------------------------------------------------------------------------------------\n");

                        }

                        // The history is only reachable inside the details block, so it needs
                        // details enabled as well.
                        if (enableCriteriaHistory)
                        {
                            ShowCriteriaHistory(result);
                        }
                        var legalCheckResult = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.LegalCheckResult).Select(obj => obj as Interface.BusinessObjects.LegalCheckResult).FirstOrDefault();
                        if (legalCheckResult != null)
                        {
                            // Shown only when the results contain a legal check object.
                            Console.WriteLine("Legal check (§14): {0}", legalCheckResult.CheckPassed);
                        }
                        // This is the same first InvoiceInfo lookup as resultInfo above, used here
                        // to print its InfoText after all the other details.
                        var resultXRechnung = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.InvoiceInfo).Select(obj => obj as Interface.BusinessObjects.InvoiceInfo).FirstOrDefault();
                        if (resultXRechnung != null)
                        {
                            Console.WriteLine(resultXRechnung.InfoText);
                        }

                        Console.WriteLine();
                    }

                    try
                    {
                        // useCopyAndDelete is only ever set together with useDefinitionFile, so
                        // the path deleted here is the copy made above and never the listed source
                        // file. Removing the copy lets the next pass copy the file again without
                        // hitting an existing target. Any delete failure is ignored.
                        if (useCopyAndDelete)
                        {
                            File.Delete(filepathIndataProvider);
                        }
                    }
                    catch
                    {
                    }
                }
                Console.WriteLine();
            }


            Console.ForegroundColor = ConsoleColor.DarkGray;
            gc_id1 = benchmarkTraces.PrepareTrace();
            benchmarkTraces.DoTrace(gc_id1, "End of processing.");

            // In interactive mode, the program waits for Enter so that the output stays visible.
            // Argument mode ends immediately.
            if (!appArgsAvailable)
            {
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Show criteria history information about company number search and company name search
        /// </summary>
        /// <param name="result">Operation result from take-over logic</param>
        private static void ShowCriteriaHistory(Framework.ServiceBus.Crosscut.OperationResult result)
        {
            // The query keeps the order of Results and is evaluated while the foreach loop runs.
            var histories = result.Results.Cast<Framework.ServiceBus.Crosscut.Result>().Where(obj => obj is Interface.BusinessObjects.SuccessfulSearchCriteria).Select(obj => obj as Interface.BusinessObjects.SuccessfulSearchCriteria);
            // The caller's colour is saved here and restored at the end, so the output that
            // follows keeps its colour.
            var value = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.DarkCyan;

            foreach (var history in histories)
            {
                // A green arrow marks a criterion that found exactly one company, meaning that
                // criterion alone identified a unique company.
                string markCompanyUnique = history.CompaniesFound.Count == 1 ? "==> " : string.Empty;
                Console.ForegroundColor = ConsoleColor.Green;
                Console.Write(markCompanyUnique);
                Console.ForegroundColor = ConsoleColor.DarkCyan;

                Console.Write("{0}-Criteria", history.CriteriaType.ToString());
                Console.WriteLine(" Companies found:");

                foreach (var company in history.CompaniesFound)
                {
                    Console.WriteLine("     Company GUID: {0}", company.Guid);
                    Console.WriteLine("     Company Name: {0}", company.Name);
                    Console.WriteLine("     Company Number: {0} \n", company.Number.ToString(CultureInfo.InvariantCulture));
                }
            }
            Console.ForegroundColor = value;
        }

        /// <summary>
        /// Builds the file list for both fileset modes.
        /// </summary>
        private string[] ReadFilesFromDefintion()
        {
            var readList = new System.Collections.Generic.List<string>();
            try
            {
                // The list file is always read from the AppData ZUGFeRD folder, under the file
                // name held in inputDefinition.
                using (StreamReader sr = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZUGFeRD\\" + inputDefinition))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines starting with "#" are comments. Every other line, including blank
                        // ones, is kept as it stands as a path.
                        if (!line.StartsWith("#"))
                            readList.Add(line);
                    }
                    sr.Close();
                }
            }
            catch
            {
                // Any open or read failure is reported here. Lines read before the failure are
                // kept, so the result may be partial or empty.
                Console.WriteLine(" ... input definition file {0} could not be loaded or read", inputDefinition);
            }
                
            // Never null; an unreadable list file gives an empty array.
            return readList.ToArray();
        }
    }
}
