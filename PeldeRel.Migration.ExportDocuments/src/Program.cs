/*
 * Serves as the entry point: it checks the arguments, turns them into global settings and drives
 * one export run. Start requires the first argument to name an .xml file. It then initializes
 * GlobalServices with the root work item, calls SetGlobalFlags, builds the input path and package
 * number, and creates a MediaData folder beside the input file. Next it loads the individual field
 * mappings and hands control to PeldeRel for processing. _result carries the exit code: 0 on
 * success, 1 on a bad first argument or a caught error.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Interface;
using Torderel.Framework.ApplicationModel;

namespace PeldeRel.Migration.ExportDocuments
{
    /// <summary>
    /// Main export program for migration
    /// </summary>
    public class Program : Application<Torderel.Framework.WorkItemModel.WorkItem>
    {
        // Expected arguments:
        // 0: input xml filename (pathless)
        // 1: optional project, valid project names: I_BELEG, I_KAMMER, I_UNTERNEHMEN or "" (not present)

        // Options in strange unix syntax
        // "-NOANNOTATIONS" -> do not export anntotation properties (used for testing to keep files small)
        // "-NOMIGRATION"   -> export DDC info to transfer to target system
        // "-MAILRETRIEVE"  -> pull document from remote system (mail service)

        private static string[] _args;
        /// <summary>
        /// Start sets this value, and Main returns it once Run completes.
        /// </summary>
        private static int _result;

        [STAThread]
        public static int Main(string[] args)
        {
            _args = args;
            Program p = new Program
            {
                ConfigurationProfile = new Torderel.Framework.ConfigurationModel.AppConfigProfile(),
            };

            p.Run();
            return _result;
        }

        protected override void Start()
        {
            try
            {
                // The match is case-insensitive, so "pkg.XML" is accepted. Without a match the run
                // ends with code 1 before any service is touched.
                if ((_args.Length == 0) || !_args[0].EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    Console.Error.WriteLine("Please provide an XML input file as command line argument");
                    _result = 1;
                    return;
                }

                // Must come first, because later steps and the logger resolve services through the
                // work item.
                GlobalServices.Init(RootWorkItem);
                SetGlobalFlags();
                string xmlFileName = _args[0];
                // The name is joined to ImportPath. If the argument is already a rooted path,
                // Path.Combine returns it unchanged.
                GlobalProperties.XmlInputFilename = Path.Combine(GlobalProperties.ImportPath, xmlFileName);
                // The package number is parsed from the raw argument, not from the combined path.
                GlobalProperties.PaketNr = GetPaketNr(xmlFileName);

                CreateMediaDataDirectory(Path.GetDirectoryName(GlobalProperties.XmlInputFilename));

                // Must run before processing, because the default I_ARCHIV field list adds the
                // individual fields.
                IndividualFieldReader.ReadIndividualFieldsMapping();
                PeldeRel.ProcessXmlInputFile();

                // Logout runs on both the success path and the error path.
                PeldeRel.Logout();
                _result = 0;
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                Console.Error.WriteLine(e);
                PeldeRel.Logout();
                _result = 1;
            }
        }

        /// <summary>
        /// Order matters here. ImportPath and TimeOut get their defaults first, and the options
        /// loop can then override them. Every argument goes through the loop, including the file
        /// name and the project name. An option that appears twice keeps its last value.
        /// </summary>
        private static void SetGlobalFlags()
        {
            // Use current directory for import location
            GlobalProperties.ImportPath = Directory.GetCurrentDirectory();

            // First sets the project flags from the second argument
            GlobalProperties.IsBeleg = _args.ElementAtOrDefault(1)?.Equals("I_BELEG", StringComparison.InvariantCultureIgnoreCase) ?? false;
            // Each flag uses its own equality test against the same argument, so at most one
            // project flag becomes true. A missing second argument leaves all of them false.
            GlobalProperties.IsBo = _args.ElementAtOrDefault(1)?.Equals("I_KAMMER", StringComparison.InvariantCultureIgnoreCase) ?? false;
            GlobalProperties.IsUnternehmen = _args.ElementAtOrDefault(1)?.Equals("I_UNTERNEHMEN", StringComparison.InvariantCultureIgnoreCase) ?? false;

            GlobalProperties.TimeOut = 300000; /* Default timeout Five Minutes in millisecond*/

            // Then sets the other properties from the options
            foreach (string arg in _args) // each option is compared ignoring case; the import path keeps its case (a case-sensitive file system)
            {
                if (arg.Equals("-NOANNOTATIONS", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.ExportAnnotations = false;
                }

                if (arg.Equals("-MAILRETRIEVE", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.MailRetrieve = true;
                }

                if (arg.Equals("-NOREVISIONS", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.ExportRevisions = false;
                }

                // The value after "=" is read as ticks, for example
                // "-DELTAMIGRATIONTIME=637000000000000000".
                if (arg.StartsWith("-DELTAMIGRATIONTIME", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.DeltaExport = true;
                    GlobalProperties.DeltaExportDateTime = GetDeltaExportTime(arg);
                }

                if (arg.Equals("-NOMIGRATION", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.ExportMode = ExportMode.Export;
                }

                if (arg.Equals("-ELO", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.EloExport = true;
                }

                if (arg.StartsWith("-IGNOREERRORS", StringComparison.InvariantCultureIgnoreCase))
                {
                    GlobalProperties.IgnoreErrors = true;
                }

                if (arg.StartsWith("-IMPORTPATH", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A missing or blank value after "=" falls back to the current directory.
                    GlobalProperties.ImportPath = GetImportPath(arg) ?? Directory.GetCurrentDirectory();
                }

                if (arg.StartsWith("-TIMEOUT", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The value is given in minutes. "-TIMEOUT=10" gives 10 × 60000 = 600000 ms.
                    GlobalProperties.TimeOut = GetTimeOut(arg, 300000);
                }
            }
        }

        private static int GetTimeOut(string arg, int defaultTimeOut)
        {
            try
            {
                // If there is no "=", indexing [1] throws. Exceptions that pass the filter return
                // the default.
                return Convert.ToInt32(arg.Split('=')[1]) * 60000;
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                return defaultTimeOut;
            }
        }

        private static DateTime GetDeltaExportTime(string arg)
        {
            try
            {
                string scheduleTime = arg.Split('=')[1];
                // The number is parsed with current-culture rules as a tick count.
                return new DateTime(Int64.Parse(scheduleTime, CultureInfo.CurrentCulture));
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                // MinValue is returned when the ticks cannot be read.
                return DateTime.MinValue;
            }
        }

        private static string GetImportPath(string arg)
        {
            try
            {
                string path = arg.Split('=').ElementAt(1);
                // Whitespace after "=" counts as no value, so the caller falls back to its
                // default.
                return string.IsNullOrWhiteSpace(path) ? null : path;
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the digits before the first '-' in the file name. For example, "17-export.xml"
        /// gives "17", which gives 17. An empty name returns 0. A name without '-' makes Substring
        /// throw, and the catch returns 0 when the filter lets the exception through.
        /// </summary>
        private static int GetPaketNr(string filename)
        {
            try
            {
                string fileNameOnly = Path.GetFileName(filename);

                if (!string.IsNullOrEmpty(fileNameOnly))
                {
                    int length = fileNameOnly.IndexOf('-');

                    return Int32.Parse(fileNameOnly.Substring(0, length));
                }

                return 0;
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                return 0;
            }
        }

        private static void CreateMediaDataDirectory(string exportPath)
        {
            // Create exporting folder in process path if not exist
            string mediaDataDirPath = Path.Combine(exportPath, "MediaData");
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(mediaDataDirPath))
            {
                Directory.CreateDirectory(mediaDataDirPath);
            }
        }
    }
}
