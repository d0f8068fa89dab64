/*
 * Provides one lazily created, logged-in Saperion Application that the exporter shares. The first
 * read of SapApp puts the DMS program directory, found through the system manager, in front of the
 * process PATH. Only after that does it construct the Application and log in, so this order must
 * be kept. Later reads return the cached instance. If creating the Application or logging in
 * fails, the process ends; when the server cannot be reached, a .fatalerror file is also written.
 */
#define EXPORT
#undef DEBUG

using System;
using System.IO;
using System.Text;
using Com.Saperion.UBI;
using PeldeRel.ExtensionTypes;


namespace PeldeRel.Migration.ExportDocuments
{
    internal static class SaperionAccess
    {
        /// <summary>
        /// Passed as the logon type to Login together with an empty user and password, so the
        /// session runs as the operating system user.
        /// </summary>
        private const int LogonTypeApiIndex = 16;    // OS user

        private static Application _sapApp;
        public static Application SapApp
        {
            // A null result from GetSapApp is not cached. A later read therefore repeats the whole
            // setup and prepends the program path to PATH again.
            get
            {
                if (_sapApp != null)
                {
                    return _sapApp;
                }

                try
                {
                    string dmsProgPath = GetDmsProgPath();
                    string path = Environment.GetEnvironmentVariable("PATH");
                    // Prepending makes PATH lookups find the DMS program directory before any
                    // other entry. This must happen before GetSapApp constructs the Application.
                    path = dmsProgPath + ";" + path;
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Console.Error.WriteLine("Error determining TORDEREL DMS program path: {0}", ex.Message);
                    Environment.Exit(1);
                }

                _sapApp = GetSapApp();
                return _sapApp;
            }
        }

        private static Application GetSapApp()
        {
            Application saperionApp = null;
            try
            {
                saperionApp = new Application();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                Console.Error.WriteLine("Error creating Saperion application");
                WriteFatalErrorLogFile("Der TORDEREL DMS classic Coreserver ist nicht erreichbar.");
                Environment.Exit(0);
            }

            try
            {
                saperionApp.Login("", "", LogonTypeApiIndex, 1);
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                Console.Error.WriteLine("Error when logging into Saperion using OS user");
                Environment.Exit(1);
            }

            // Errors are switched off after login. The user name check then decides success: an
            // empty name makes this method return null instead of an Application.
            saperionApp.SetErrorsEnabled(false);

            if (string.IsNullOrEmpty(saperionApp.GetUserName()))
            {
                return null;
            }

            return saperionApp;
        }

        public static void WriteFatalErrorLogFile(string reason)
        {
            // The file is named after the XML input file without its directory or extension. It is
            // created relative to the current directory and opened for appending, so repeated
            // fatal errors add up in one file.
            string filenameNoExtension = Path.GetFileNameWithoutExtension(GlobalProperties.XmlInputFilename);
            using (StreamWriter sw = new StreamWriter(filenameNoExtension + ".fatalerror", true, Encoding.Default))
            {
                sw.WriteLine(reason);
            }
        }

        private static string GetDmsProgPath()
        {
            string dmsProgPath = string.Empty;
            // The first component id is tried first. If it yields null or empty, the second one is
            // used, and an empty result from both is returned as it is.
            dmsProgPath = GlobalServices.SystemManager.GetProgPathForComponentId("K0000150");
            // Not ProgPath => try backup ProgPath
            if (string.IsNullOrEmpty(dmsProgPath))
            {
                dmsProgPath = GlobalServices.SystemManager.GetProgPathForComponentId("K0000128");
            }
            return dmsProgPath;
        }
    }
}
