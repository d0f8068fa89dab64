/*
 * Runs a single-instance console job that serializes master data syncs across users through a lock
 * entry in the server's config dictionary. Main guards the session with a named mutex, registers a
 * console control handler and runs the application. Its Start loads the matching data plug-in,
 * waits while another user's lock is fresh, writes its own lock, runs the sync and releases the
 * lock. The lock entry is the state all steps share: MatchingDataSyncIsRunning decides from it
 * whether another sync is active, and UnlockMatchingDataSync consults it so that only an own or
 * expired lock is deleted. Command-line arguments pick which tables are refilled, emptied or
 * updated; without any, MANDANT is refilled and INSTITUTION updated.
 */
using PeldeRel.Pea.MatchingData.Business;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Pea.MatchingData.Interface;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

namespace PeldeRel.Pea.MatchingData.Console
{
    /// <summary>
    /// Codes of the console control events that a handler registered with SetConsoleCtrlHandler
    /// receives; the values follow the Windows console API, which defines no events 3 and 4.
    /// </summary>
    public enum CtrlType
    {
        CTRL_C_EVENT = 0,
        CTRL_BREAK_EVENT = 1,
        CTRL_CLOSE_EVENT = 2,
        CTRL_LOGOFF_EVENT = 5,
        CTRL_SHUTDOWN_EVENT = 6
    }

    class Program : Application<WorkItem>
    {
        /// <summary>
        /// Positions within the pipe-separated lock entry machine|user|timestamp written by
        /// LockMatchingDataSync; position 0, the machine name, is never checked.
        /// </summary>
        private const int LockFieldUsername = 1;
        private const int LockFieldTimeStamp = 2;
        private string[] args;
        /// <summary>
        /// Outcome of the last table operation, kept only to pass to WriteLog.
        /// </summary>
        private RefillState refillState;
        /// <summary>
        /// Static so that the static ConsoleHandler can reach the running instance and release its
        /// lock.
        /// </summary>
        private static Program program;
        private IDiagnosticServices diagnosticService;

        [DllImport("Kernel32")]
        static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);
        delegate bool EventHandler(CtrlType sig);

        /// <summary>
        /// Held in a static field so the delegate handed to native code stays reachable and is not
        /// collected while Windows may still call it.
        /// </summary>
        private static EventHandler consoleWindowHandler;

        /// <summary>
        /// Resolved lazily through the client helper; any missing link in the chain yields null,
        /// and because null is not cached, every access retries the lookup.
        /// </summary>
        private IDiagnosticServices DiagnosticService
        {
            get
            {
                if (this.diagnosticService == null)
                {
                    this.diagnosticService = this.RootWorkItem?.Services?.Get<IClientHelper>(true)?.GetDiagnosticService();
                }
                return this.diagnosticService;
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            bool createdNew;
            // The Local prefix scopes the mutex to the current session; if it already exists,
            // another instance runs in this session and this one exits without output.
            using (Mutex mutexApp = new Mutex(false, @"Local\PeldeRel.Pea.MatchingData.Console", out createdNew))
            {
                if (createdNew == false)
                {
                    return;
                }

                Program app = new Program();
                app.ConfigurationProfile = new AppConfigProfile();
                program = app;
                // Registered before Run so that Ctrl+C, closing the window, logoff or shutdown
                // still release the lock.
                consoleWindowHandler += new EventHandler(Program.ConsoleHandler);
                SetConsoleCtrlHandler(consoleWindowHandler, true);
                try
                {
                    program.args = args;
                    program.Run();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.GetType().Name);
                    System.Console.WriteLine(ex.Message);
                    System.Console.WriteLine(ex.StackTrace);
                }
            }
        }

        protected override void Start()
        {
            try
            {
                System.Console.WriteLine(@"////////////////////////////////////////");
                System.Console.WriteLine(@"// TORDEREL DMS PEA STAMMDATENUEBERNAHME //");
                System.Console.WriteLine(@"////////////////////////////////////////");
                System.Console.WriteLine();
                System.Console.WriteLine(@"HINWEIS: Brechen Sie die Stammdatenübernahme auf keinen Fall ab,");
                System.Console.WriteLine(@"         sonst können für eine Stunde keine weiteren Stammdaten mehr übernommen werden!");
                InitializeMatchingDataPlugin();

                // Returns early when no diagnostic service exists or another user still holds the
                // lock after 30 minutes; the finally block still runs, but UnlockMatchingDataSync
                // then leaves the other user's lock in place.
                if (!MatchingDataSyncCanBeExecuted())
                {
                    return;
                }

                LockMatchingDataSync();
                RunMatchingDataSync();
                UnlockMatchingDataSync();
            }
            catch (Exception ex)
            {
                Tracer.Error("PeldeRel.MatchingData.Console", ex);
            }
            finally
            {
                // Runs on success, failure and early return alike; after a normal unlock the entry
                // is already gone, so this call finds nothing running and issues the delete once
                // more.
                UnlockMatchingDataSync();
            }
        }

        public void LockMatchingDataSync()
        {
            // Example: machine PC1 and user alice give PC1|alice|<UTC time>; the time is
            // formatted in the culture-independent round-trip format and read back in
            // MatchingDataSyncIsRunning.
            string lockEntry = $"{Environment.MachineName}|{Environment.UserName}|{DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)}";
            this.DiagnosticService.SetConfigDictionaryValue(ConfigDictionaryKey.FocusMatickLockTimestamp, lockEntry);
        }

        public void UnlockMatchingDataSync()
        {
            // Only an empty, own or expired lock is removed; a fresh lock of another user or an
            // unreadable entry stays in place.
            if (MatchingDataSyncIsRunning())
            {
                return;
            }

            this.DiagnosticService?.DeleteConfigDictionaryEntry(ConfigDictionaryKey.FocusMatickLockTimestamp);
        }

        private static bool ConsoleHandler(CtrlType signal)
        {
            bool result;
            switch (signal)
            {
                case CtrlType.CTRL_C_EVENT:
                case CtrlType.CTRL_BREAK_EVENT:
                case CtrlType.CTRL_CLOSE_EVENT:
                case CtrlType.CTRL_LOGOFF_EVENT:
                case CtrlType.CTRL_SHUTDOWN_EVENT:
                    // Returning false passes the event on to the next handler, so the default
                    // handling, ending the process, still follows after the unlock below.
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }

            program?.UnlockMatchingDataSync();
            return result;
        }

        private bool MatchingDataSyncCanBeExecuted()
        {
            bool printWaitingTextOnce = false;
            if (this.DiagnosticService == null)
            {
                return false;
            }

            // The condition is checked before each wait, so a free lock costs no sleep; at most 30
            // one-minute waits, then one final check below.
            for (int i = 30; MatchingDataSyncIsRunning() && i > 0; i--)
            {
                PrintWaitingText(ref printWaitingTextOnce);
                Thread.Sleep(TimeSpan.FromMinutes(1));
            }

            System.Console.WriteLine();
            if (MatchingDataSyncIsRunning())
            {
                Tracer.Error("PeldeRel.MatchingData.Console", "There was no free time slot within 30 minutes to sync matching data");
                return false;
            }

            return true;
        }

        /// <summary>
        /// A malformed entry or one without a readable timestamp counts as running and blocks every
        /// sync until removed; an own lock or one older than an hour does not.
        /// </summary>
        private bool MatchingDataSyncIsRunning()
        {
            string lockEntry = this.DiagnosticService?.GetConfigDictionaryValue(ConfigDictionaryKey.FocusMatickLockTimestamp);
            if (string.IsNullOrEmpty(lockEntry))
            {
                return false;
            }

            string[] lockEntryValues = lockEntry.Split('|');

            if (lockEntryValues.Length < 3)
            {
                Tracer.Error("PeldeRel.MatchingData.Console", "No valid Lock-Entry-Values in CONFIG_DICTIONARY on PEA-DB.");
                return true;
            }

            // Wenn zeitstempel nicht valide ist, keine Befüllung der Tabelle zur Vermeidung von blockaden in ordnung 1 und 2.
            if (!DateTime.TryParseExact(lockEntryValues[LockFieldTimeStamp], "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime configDictionaryDate)
                && !DateTime.TryParse(lockEntryValues[LockFieldTimeStamp], out configDictionaryDate))
            {
                Tracer.Error("PeldeRel.MatchingData.Console", "Lock-Entry TimeStamp was invalid, keep existing Lock on PEA-DB.");
                return true;
            }

            // Example: with entry PC1|alice|10:00, user bob is blocked at 10:30 but not at 11:05;
            // alice is never blocked by it, on any machine.
            if (lockEntryValues[LockFieldUsername] != Environment.UserName && configDictionaryDate.ToUniversalTime().AddHours(1) > DateTime.UtcNow)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prints the notice once per wait and then one # per minute waited.
        /// </summary>
        private static void PrintWaitingText(ref bool alreadyWaiting)
        {
            if (!alreadyWaiting)
            {
                System.Console.WriteLine();
                System.Console.Write(@">>> Es läuft bereits eine Stammdatenübernahme, deswegen wird nun für maximal 30 Minunten gewartet. ");
                alreadyWaiting = true;
            }
            System.Console.Write(@"#");
        }

        private void RunMatchingDataSync()
        {
            IMatchingDbManager matchingDbManager = this.RootWorkItem.Services.Get<IMatchingDbManager>();
            // Each argument has the form TABLE;mode and is handled in order; modes other than
            // refill, delete and update are skipped without a message.
            if (this.args.Length != 0)
            {
                foreach (string item in args)
                {
                    KeyValuePair<string, List<string>> runModeAndTable = GetArgumentCommandModeWithTables(item);

                    if (runModeAndTable.Key == "refill")
                    {
                        RefillingTable(matchingDbManager, runModeAndTable.Value);
                    }
                    else if (runModeAndTable.Key == "delete")
                    {
                        DeleteTable(matchingDbManager, runModeAndTable.Value);
                    }

                    else if (runModeAndTable.Key == "update" && runModeAndTable.Value[0] == "MANDANT")
                    {
                        // Update applies only when the table is exactly MANDANT, compared
                        // case-sensitively; update for any other table does nothing.
                        UpdateClientTable(matchingDbManager);
                    }
                }
            }
            else
            {
                // Without arguments MANDANT is refilled with saveOld true, then INSTITUTION is
                // handled with saveOld false.
                RefillingTable(matchingDbManager, new List<string> { "MANDANT" });
                System.Console.WriteLine();
                UpdateInstitutionTable(matchingDbManager);
            }
        }

        private KeyValuePair<string, List<string>> GetArgumentCommandModeWithTables(string argumentCommand)
        {
            // Example: MANDANT;Update gives mode update and table MANDANT, a bare INSTITUTION
            // gives refill; parts after the second are ignored and the table name keeps its case.
            string[] tableAndMod = argumentCommand.Split(';');
            string mode = "refill";
            if (tableAndMod.Length > 1)
            {
                mode = tableAndMod[1].ToLower();
            }
            return new KeyValuePair<string, List<string>>(mode, new List<string> { tableAndMod[0] });
        }

        private void UpdateClientTable(IMatchingDbManager matchingDbManager)
        {
            this.WriteLog(RefillState.Started, "Aktualisieren der Tabelle MANDANT");
            this.refillState = matchingDbManager.UpdateClientTable(reinitializeMatchingServer: true);
            this.WriteLog(this.refillState, "Aktualisierung");
        }

        private void DeleteTable(IMatchingDbManager matchingDbManager, List<string> tables)
        {
            this.WriteLog(RefillState.Started, "Leeren der Tabelle " + tables[0]);
            this.refillState = matchingDbManager.DeleteContent(tables, reinitializeMatchingServer: true);
            this.WriteLog(this.refillState, "Leeren");
        }

        private void RefillingTable(IMatchingDbManager matchingDbManager, List<string> tables)
        {
            this.WriteLog(RefillState.Started, "Neubefüllung der Tabelle " + tables[0]);
            this.refillState = matchingDbManager.HandleDataByTables(refill: true, tables: tables, reinitializeMatchingServer: true);
            this.WriteLog(this.refillState, "Neubefüllungs");
        }

        private void UpdateInstitutionTable(IMatchingDbManager matchingDbManager)
        {
            this.WriteLog(RefillState.Started, "Aktualisierung der Tabelle INSTITUTION");
            this.refillState = matchingDbManager.HandleDataByTables(refill: false, tables: new List<string> { "INSTITUTION" }, reinitializeMatchingServer: true);
            this.WriteLog(this.refillState, "Aktualisierungs");
        }

        private void InitializeMatchingDataPlugin()
        {
            // Runs first in Start, so if loading fails no lock has been written yet.
            IPlugInManager plugInManager = this.RootWorkItem.Services.Get<IPlugInManager>();
            Guard.ArgumentNotNull(plugInManager, "plugInManager");
            plugInManager.LoadPlugIn("PeldeRel.Pea.MatchingData");
            plugInManager.ActivatePlugIns();
        }

        private void WriteLog(RefillState state, string process)
        {
            // PartlySucceded and unknown states print nothing; SucceededFollowingFailure reports
            // success plus a note that the document analysis service must be restarted before the
            // new data is used.
            switch (state)
            {
                case RefillState.Started:
                    System.Console.WriteLine($@"Starte {process} {DateTime.Now}.");
                    break;

                case RefillState.Succeeded:
                    System.Console.WriteLine($@"{process}-Vorgang {DateTime.Now} erfolgreich abgeschlossen.");
                    break;

                case RefillState.Failed:
                    System.Console.WriteLine(@"Während des " + process + @"-Vorganges ist ein Fehler aufgetreten.");
                    break;

                case RefillState.SucceededFollowingFailure:
                    System.Console.WriteLine($@"{process}-Vorgang {DateTime.Now} erfolgreich abgeschlossen.");
                    System.Console.WriteLine();
                    System.Console.WriteLine(@"ACHTUNG: Fehler bei der Reinitialisierung.");
                    System.Console.WriteLine(@"Die aktualisierten Stammdaten stehen Ihnen erst zur Verfügung, wenn Sie den Dienst 'TORDEREL Dokumentenanalyse' am DMS-Server neu gestartet haben.");
                    break;

                case RefillState.PartlySucceded:
                default:
                    break;
            }
        }
    }
}
