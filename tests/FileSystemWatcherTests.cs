/*
 * Integration tests for the import-folder watcher: most start its executable as a separate
 * process, one hosts its plug-in inside the test process, and one calls a helper directly. Each
 * then watches the inbox, the watcher's trace file and the tray tables for the expected outcome.
 * StartSqlServer runs once per class and sets the static root, server and port that Program and
 * StartWatcher depend on, so it must come first. MakeFolders gives each test a fresh work folder
 * that holds the inbox, the trace file, the message bus folder and the database files. Every test
 * that starts a watcher stops it in a finally block, so a failed assertion does not leave the
 * process running.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Pea.FileSystemWatcher.Interface;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// The import-folder watcher PeldeRel.Pea.FileSystemWatcher.exe (056 with the plug-in 136), started from its exe
    /// against the SQL Server stand-in, which creates the tray database from 107's schema.
    /// </summary>
    [TestClass]
    public class FileSystemWatcherTests {
        /// <summary>
        /// Solution root, found by StartSqlServer; Program builds every executable path from it.
        /// </summary>
        private static string _root;
        /// <summary>
        /// One server for the whole class, shared by all tests; disposed in StopSqlServer.
        /// </summary>
        private static SqlServerStandIn _sqlServer;
        private static int _sqlPort;
        /// <summary>
        /// Per-test work folder, replaced by MakeFolders before each test.
        /// </summary>
        private string _work;

        private static string Program(string folder, string exe) {
            // The build configuration is read from the test's own output path: for a base
            // directory of bin/Release/net48/, the parent's name is "Release".
            var configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent?.Name ?? "Debug";
            var path = Path.Combine(_root, folder, "bin", configuration, "net48", exe);
            // Falls back to the Debug build when the executable is not in the matching
            // configuration's folder.
            return File.Exists(path) ? path : Path.Combine(_root, folder, "bin", "Debug", "net48", exe);
        }

        private static Process Start(string path, string args, Action<ProcessStartInfo> environment) {
            // Mono.Runtime exists only under Mono; there the executable is run through the mono
            // command, with its quoted path put before the arguments.
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) {
                UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(path)
            };
            // Set for every start, before the caller's settings, so a caller can still override
            // it.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The caller adds the environment variables the program reads its connections and
            // trace settings from.
            environment(start);
            return Process.Start(start);
        }

        /// <summary>The SQL Server stand-in, making new databases from 107's schema folder (DOCTRAY.sql).</summary>
        [ClassInitialize]
        public static void StartSqlServer(TestContext context) {
            // Walks up from the test's output folder until a folder containing Suite.sln is found;
            // reaching the top of the drive throws.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            _root = dir?.FullName ?? throw new FileNotFoundException("Suite.sln above " + AppDomain.CurrentDomain.BaseDirectory);
            // Databases the tests name are created from the SQL files in this schema folder.
            _sqlServer = SqlServerStandIn.Start(schemaDirectory: Path.Combine(_root, "PeldeRel.Pea.DocTrayData", "src", "Schema"));
            _sqlPort = _sqlServer.Port;
        }

        [ClassCleanup]
        public static void StopSqlServer() {
            // The server is shut down first, and only then are its data files deleted.
            _sqlServer.Dispose();
            _sqlServer.DeleteData();
        }

        [TestInitialize]
        public void MakeFolders() {
            // A new GUID per test, so tests never share an inbox, a trace file or a database file.
            _work = Path.Combine(Path.GetTempPath(), "fsw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_work, "in"));
        }

        private string Inbox => Path.Combine(_work, "in");

        private string TraceFile => Path.Combine(_work, "trace.log");

        /// <summary>Starts the watcher on the inbox, polling every second, with the tray database of this test.</summary>
        private Process StartWatcher(int sqlPort, string database, string more = "") => StartWatcher(sqlPort, database, Process.GetCurrentProcess().Id, more);

        /// <summary>As above, watched over by the given parent process (checked every second).</summary>
        private Process StartWatcher(int sqlPort, string database, int parentProcessId, string more) =>
            Start(Program("PeldeRel.Pea.FileSystemWatcher", "PeldeRel.Pea.FileSystemWatcher.exe"),
                "-observeddirectory:" + Inbox + " -databasefilename:" + Path.Combine(_work, database) + ".MDF -username:tester" +
                " -forcepolling:true -pollinginterval:1 -minfileagebeforeanalyzing:0 -waittimebetweendocuments:100 -analysefiletypes:.tif" +
                " -parentprocessid:" + parentProcessId + " -parentcheckinterval:1 " + more,
                s => {
                    // The watcher's only SQL connection setting; a port with no listener makes
                    // every store fail, which the failed-transfer test relies on.
                    s.EnvironmentVariables["Torderel.Framework.SqlServer"] = "127.0.0.1," + sqlPort;
                    s.EnvironmentVariables["Torderel.Framework.MessagingFolder"] = Path.Combine(_work, "bus");
                    // Tests read this file to see what the watcher did, through Trace and Ended.
                    s.EnvironmentVariables["Torderel.Framework.TraceFile"] = TraceFile;
                    s.EnvironmentVariables["Torderel.Framework.TraceLevel"] = "Information";
                });

        /// <summary>
        /// Polls the condition every 200 ms until it holds or the time is up. The condition is
        /// checked before the deadline, so it still passes if it holds on its last check. With 60
        /// seconds this comes to about 300 checks.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds) {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition()) {
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(200);
            }
            return true;
        }

        private static void Stop(Process watcher) {
            // Does nothing if the process has already ended; otherwise kills it and waits at most
            // 10 seconds for the exit.
            if (!watcher.HasExited) { watcher.Kill(); watcher.WaitForExit(10000); }
        }

        /// <summary>True once the watcher's Main has returned (Mono can take long to end the process after it).</summary>
        private bool Ended(Process watcher, int seconds) =>
            WaitFor(() => watcher.HasExited || (File.Exists(TraceFile) && Trace().Contains("< PeldeRel.Pea.FileSystemWatcher.Program.Main = ")), seconds);

        private string Trace() {
            // FileShare.ReadWrite lets the read succeed while the watcher still has the trace file
            // open for writing.
            using (var stream = new FileStream(TraceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream)) return reader.ReadToEnd();
        }

        [TestMethod]
        public void ArrivingFile_IsStoredInTheTrayDatabase_InAContainer_AndDeleted() {
            // DOCTRAY: the stand-in creates it from 107's schema file DOCTRAY.sql.
            var database = "DOCTRAY";
            // Starts the watcher as a separate process; the finally block below kills it even when
            // an assertion fails.
            var watcher = StartWatcher(_sqlPort, database);
            try {
                // Plain .txt is not among the analyse types passed to the watcher (.tif), so it is
                // only stored.
                File.WriteAllText(Path.Combine(Inbox, "letter.txt"), "hello tray");

                // The file's disappearance is the signal that the watcher took it; the message
                // says whether the process had already ended.
                Assert.IsTrue(WaitFor(() => !File.Exists(Path.Combine(Inbox, "letter.txt")), 60), "the file was not taken; the watcher " + (watcher.HasExited ? "ended" : "runs"));
                using (var connection = new SqlConnection(_sqlServer.ConnectionString(database))) {
                    connection.Open();
                    // Joins each document row to its container and its content row, so a single
                    // row carries everything to check.
                    var sql = "SELECT d.Name, d.Application, d.UserId, d.FileLength, c.Name, f.Content FROM TORDEREL.u_dot_Document d " +
                              "JOIN TORDEREL.u_dot_Container c ON c.Id = d.ContainerId JOIN TORDEREL.u_dot_FileContent f ON f.Id = d.FileContentId " +
                              "WHERE d.Name = 'letter'";
                    using (var reader = new SqlCommand(sql, connection).ExecuteReader()) {
                        Assert.IsTrue(reader.Read(), "no document row");
                        Assert.AreEqual("letter", reader.GetString(0));
                        // The stored name loses the extension, which lands in the Application
                        // column.
                        Assert.AreEqual(".txt", reader.GetString(1));
                        Assert.AreEqual("tester", reader.GetString(2));
                        // "hello tray" has 10 characters, which are 10 bytes in ASCII.
                        Assert.AreEqual(10, reader.GetInt32(3));
                        Assert.AreEqual("letter", reader.GetString(4));
                        CollectionAssert.AreEqual(System.Text.Encoding.ASCII.GetBytes("hello tray"), (byte[])reader[5]);
                        // A second row would mean the same file was stored twice.
                        Assert.IsFalse(reader.Read(), "more than one document row");
                    }
                }
            }
            finally {
                Stop(watcher);
            }
        }

        /// <summary>A subscriber of the tray's global event that the watcher raises per page stored with INDI data.</summary>
        public class TrayInformationSubscriber {
            /// <summary>
            /// A field rather than a property so that Interlocked.Increment can take it by ref;
            /// this keeps the count exact if the event is raised from more than one thread.
            /// </summary>
            public int Received;

            [EventSubscription("topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation")]
            public void OnNewDocTrayInformation(object sender, EventArgs e) => Interlocked.Increment(ref Received);
        }

        /// <summary>
        /// Runs the watcher's plug-in inside the test process, with the tray's host services mocked
        /// or loaded, instead of starting the executable.
        /// </summary>
        [TestMethod]
        public void InProcess_FileWithIndiData_IsStoredWithIt_AndAnnouncedToTheTray() {
            // The document tray's part as host: its import folders, the INDI importer configuration, the watcher's
            // settings; then the plug-ins by their keys and the watcher's work item from the work-item manager.
            var configuration = Path.Combine(_work, "configuration");
            Directory.CreateDirectory(configuration);
            // Enables a single importer, the XML importer, which reads the .indi file written
            // below.
            File.WriteAllText(Path.Combine(configuration, "PeldeRel.Indi.Interface.Data.xml"),
                "<ImporterConfiguration><Data><Importers><Importer key=\"PeldeRel.Indi.AutomationExtender.Data.XmlImporter\" enabled=\"true\" order=\"1\" /></Importers></Data></ImporterConfiguration>");
            File.WriteAllText(Path.Combine(configuration, "PeldeRel.Pea.FileSystemWatcher.PlugIn.xml"),
                "<ApplicationSettings><DatabaseFilename>" + Path.Combine(_work, "DOCTRAY.MDF") + "</DatabaseFilename></ApplicationSettings>");
            // These variables are set for the whole test process, so the finally block clears them
            // again for the tests that follow.
            Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", configuration);
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + _sqlPort);
            Environment.SetEnvironmentVariable("Torderel.Framework.MessagingFolder", Path.Combine(_work, "bus"));
            var root = new WorkItem();
            try {
                var folders = new Mock<IImportFolderManager>();
                // One import folder, the inbox, whose DeleteIndiFiles behaviour is what the later
                // check on invoice.indi expects.
                folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = Inbox, ImportBehavior = ImportBehavior.DeleteIndiFiles } });
                root.Services.Add(folders.Object);
                // Built through the work item so that its EventSubscription is wired to the event
                // the plug-in raises.
                var subscriber = root.Items.AddNew<TrayInformationSubscriber>();
                var plugIns = root.Services.Get<IPlugInManager>(true);
                plugIns.LoadPlugIn("PeldeRel.Indi.AutomationExtender");
                plugIns.LoadPlugIn("PeldeRel.Pea.FileSystemWatcher.PlugIn");
                var watcher = root.Services.Get<IWorkItemManager>(true).GetWorkItem<IFileSystemWatcherWorkItem>(root);

                // The .indi file shares its base name with invoice.txt and is written first, so it
                // is already present when the document is found.
                File.WriteAllText(Path.Combine(Inbox, "invoice.indi"), AnalyserDataManager.SerializeAnalyserData(new AnalyserData {
                    State = DocumentState.AnalysisCompleted,
                    Item = new List<AnalyserDataItem> { new AnalyserDataItem { Key = "Sender", Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = "ACME" } } } }
                }));
                File.WriteAllText(Path.Combine(Inbox, "invoice.txt"), "invoice");
                // ExcludedFileTypes keeps the .indi file from being imported as a document in its
                // own right.
                watcher.StartAsync(new FileSystemWatcherParameter {
                    ObservedDirectory = Inbox, UserName = "tester", ForcePolling = true, PollingInterval = 1, MinFileAgeInSeconds = 0,
                    WaitTimeBetweenDocuments = 100, MaxTriesBeforeBlacklisting = 10, IncludedFileTypes = "*.*", ExcludedFileTypes = ".indi",
                    AnalyseFileTypes = ".tif", StopFile = Path.Combine(Inbox, "StopFileSystemWatcher.flg")
                });
                try {
                    Assert.IsTrue(WaitFor(() => !File.Exists(Path.Combine(Inbox, "invoice.txt")), 60), "the file was not taken");
                }
                finally {
                    // Stopped in a finally block so the polling ends even when the wait fails; the
                    // checks below run after the stop.
                    watcher.Stop();
                }

                Assert.IsFalse(File.Exists(Path.Combine(Inbox, "invoice.indi")), "the INDI file was kept");
                // Exactly one announcement for the one page stored with INDI data.
                Assert.AreEqual(1, subscriber.Received);
                // This time the database is named by the MDF path from the plug-in's settings
                // file, not by a bare name.
                using (var connection = new SqlConnection(_sqlServer.ConnectionString(Path.Combine(_work, "DOCTRAY.MDF")))) {
                    connection.Open();
                    var analyserData = (string)new SqlCommand("SELECT AnalyzerData FROM TORDEREL.u_dot_Document WHERE Name = 'invoice'", connection).ExecuteScalar();
                    // The stored XML must read back with the state and the Sender value that were
                    // written into the .indi file.
                    var stored = AnalyserDataManager.DeserializeAnalyserData(analyserData, false);
                    Assert.AreEqual(DocumentState.AnalysisCompleted, stored.State);
                    Assert.AreEqual("ACME", stored.Item.Single(i => i.Key == "Sender").Alternative.Single().Value);
                }
            }
            finally {
                // Tears down the work-item tree, and with it the loaded plug-ins, before the
                // variables are cleared.
                root.Terminate();
                Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", null);
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                Environment.SetEnvironmentVariable("Torderel.Framework.MessagingFolder", null);
            }
        }

        /// <summary>
        /// Starts the watcher without -analysefiletypes and with a local recognition server that
        /// records every call it receives.
        /// </summary>
        [TestMethod]
        public void ArrivingPdf_IsStoredOnce_AndSentToTheRecognitionServer() {
            // The default analyse types (.tif;.tiff;.pdf); the tray's data path (K0005210) names the database to analyse.
            File.WriteAllText(Path.Combine(_work, "Components.xml"), "<components><component id=\"K0005210\"><dataCategory name=\"DATA\" active=\"" + _work + "\" /></component></components>");
            using (var recognition = RecognitionServerStandIn.Start()) {
                // No trace-level or analyse-type arguments here, unlike StartWatcher, so the
                // watcher's defaults apply.
                var watcher = Start(Program("PeldeRel.Pea.FileSystemWatcher", "PeldeRel.Pea.FileSystemWatcher.exe"),
                    "-observeddirectory:" + Inbox + " -databasefilename:" + Path.Combine(_work, "DOCTRAY.MDF") + " -username:tester -forcepolling:true -pollinginterval:1" +
                    " -minfileagebeforeanalyzing:0 -waittimebetweendocuments:100 -parentprocessid:" + Process.GetCurrentProcess().Id,
                    s => {
                        s.EnvironmentVariables["Torderel.Framework.SqlServer"] = "127.0.0.1," + _sqlPort;
                        s.EnvironmentVariables["Torderel.Framework.MessagingFolder"] = Path.Combine(_work, "bus");
                        s.EnvironmentVariables["Torderel.Framework.ComponentsFile"] = Path.Combine(_work, "Components.xml");
                        s.EnvironmentVariables["PeldeRel.Recognition.Server"] = "127.0.0.1";
                        s.EnvironmentVariables["PeldeRel.Recognition.Port"] = recognition.Port.ToString();
                        s.EnvironmentVariables["Torderel.Framework.TraceFile"] = TraceFile;
                        s.EnvironmentVariables["Torderel.Framework.TraceLevel"] = "Information";
                    });
                try {
                    File.WriteAllText(Path.Combine(Inbox, "bescheid.pdf"), "%PDF-1.4");

                    // On failure, the message includes up to five warning or error lines from the
                    // trace.
                    Assert.IsTrue(WaitFor(() => !File.Exists(Path.Combine(Inbox, "bescheid.pdf")), 60), "the PDF was not taken: " + (File.Exists(TraceFile) ? string.Join("\n", Trace().Split('\n').Where(l => l.Contains("Warning") || l.Contains("Error")).Take(5)) : "no trace"));
                    // Waits until the recognition server has recorded an AnalyseDocumentAsync
                    // call; Single then fails if more than one such call was recorded.
                    var line = recognition.RecordedUntil(r => r.Any(l => l.StartsWith("AnalyseDocumentAsync "))).Single(l => l.StartsWith("AnalyseDocumentAsync "));
                    // The call must name the database found through the Components.xml data path.
                    StringAssert.Contains(line, "DB: " + Path.Combine(_work, "DOCTRAY.MDF"));
                    using (var connection = new SqlConnection(_sqlServer.ConnectionString(Path.Combine(_work, "DOCTRAY.MDF")))) {
                        connection.Open();
                        // The recorded line has the form "AnalyseDocumentAsync <guid> ...", so the
                        // second space-separated token is the document's GUID.
                        var guid = line.Split(' ')[1];
                        // COUNT(*) comes back as a boxed int, and 1 equals it, so the check holds
                        // only for a single stored row.
                        Assert.AreEqual(1, new SqlCommand("SELECT COUNT(*) FROM TORDEREL.u_dot_Document WHERE Name = 'bescheid'", connection).ExecuteScalar());
                        // The document sent for analysis must be the same row that was stored.
                        Assert.AreEqual(guid, new SqlCommand("SELECT Guid FROM TORDEREL.u_dot_Document WHERE Name = 'bescheid'", connection).ExecuteScalar().ToString());
                    }
                }
                finally {
                    Stop(watcher);
                }
            }
        }

        [TestMethod]
        public void FileMasks_OfTheTray_LimitTheImportToTheirTypes() {
            // 053 starts the watcher with the import folder's masks joined by '&'.
            var watcher = StartWatcher(_sqlPort, "DOCTRAY", "-FileMasks:*.pdf&*.tif");
            try {
                File.WriteAllText(Path.Combine(Inbox, "letter.txt"), "hello tray");
                File.WriteAllText(Path.Combine(Inbox, "scan.pdf"), "%PDF-1.4");

                Assert.IsTrue(WaitFor(() => !File.Exists(Path.Combine(Inbox, "scan.pdf")), 60), "the PDF was not taken");
                // the watcher looks at the folder again (twice, so one whole look) after the PDF was taken
                var looks = Trace().Split(new[] { "Get files from" }, StringSplitOptions.None).Length;
                // Splitting on the marker gives one more part than there are occurrences. If the
                // trace holds 3 markers, looks is 4, and the wait needs at least 6 parts: 5
                // markers, or two new ones.
                Assert.IsTrue(WaitFor(() => Trace().Split(new[] { "Get files from" }, StringSplitOptions.None).Length > looks + 1, 60), "the watcher did not look again");
                // Only after a full poll since the PDF was taken does letter.txt still being there
                // show that it was skipped, not just not reached yet.
                Assert.IsTrue(File.Exists(Path.Combine(Inbox, "letter.txt")), "a file outside the masks was taken");
            }
            finally {
                Stop(watcher);
            }
        }

        [TestMethod]
        public void FewTriesBeforeBlacklisting_StillLetTheFileBeTaken() {
            // A low retry limit must not block a file that is stored on the first try.
            var watcher = StartWatcher(_sqlPort, "DOCTRAY", "-maxtriesbeforeblacklisting:3");
            try {
                File.WriteAllText(Path.Combine(Inbox, "letter.txt"), "hello tray");

                Assert.IsTrue(WaitFor(() => !File.Exists(Path.Combine(Inbox, "letter.txt")), 60), "the file was not taken");
            }
            finally {
                Stop(watcher);
            }
        }

        [TestMethod]
        public void AllTypes_WithNoExcludedTypes_AreImportable() {
            var file = Path.Combine(Inbox, "letter.txt");
            File.WriteAllText(file, "hello tray");

            // Calls the helper directly with no process started: only "*.*" is included and
            // ExcludedFileTypes is left unset.
            var importable = PeldeRel.Pea.FileSystemWatcher.PlugIn.Business.FileImportHelper.GetImportableFiles(new List<string> { file }, new FileSystemWatcherParameter { IncludedFileTypes = "*.*" });

            CollectionAssert.AreEqual(new[] { file }, importable);
        }

        [TestMethod]
        public void StopFlag_InTheWatchedFolder_EndsTheWatcher_AndIsDeleted() {
            var watcher = StartWatcher(_sqlPort, "TRAYSTOP");
            try {
                // Waits until polling has begun, so the flag is found by the running loop rather
                // than at start-up, which another test covers.
                Assert.IsTrue(WaitFor(() => File.Exists(TraceFile) && Trace().Contains("Get files from"), 60), "the watcher did not start polling");
                File.WriteAllText(Path.Combine(Inbox, "StopFileSystemWatcher.flg"), "");

                // Ended also accepts Main's return line in the trace, because under Mono the
                // process can take a long time to end afterwards.
                Assert.IsTrue(Ended(watcher, 30), "the watcher did not stop");
                // The watcher deletes the flag, so it does not stop the next start.
                Assert.IsFalse(File.Exists(Path.Combine(Inbox, "StopFileSystemWatcher.flg")));
            }
            finally {
                Stop(watcher);
            }
        }

        [TestMethod]
        public void EndedParentProcess_StopsTheWatcher() {
            // The parent: a process that ends while watched, reaped by the shell that started it (a child of the test
            // host, or an orphan here, would stay a zombie and so a process).
            Process watcher;
            // The shell prints the PID of a background sleep and then waits for it. That sleep
            // becomes the watcher's parent and ends after about 4 seconds, and the shell that
            // started it reaps it.
            using (var shell = Process.Start(new ProcessStartInfo("sh", "-c \"sleep 4 & echo $!; wait\"") { UseShellExecute = false, RedirectStandardOutput = true })) {
                watcher = StartWatcher(_sqlPort, "TRAYPARENT", int.Parse(shell.StandardOutput.ReadLine()), "");
                // Returns once the sleep has ended, so the parent the watcher watches is already
                // gone.
                shell.WaitForExit();
            }
            try {
                // With -parentcheckinterval:1, the watcher should notice the missing parent within
                // seconds.
                Assert.IsTrue(Ended(watcher, 30), "the watcher outlived its parent");
                // The trace must show the parent check ran, so the watcher did not end for some
                // other reason.
                StringAssert.Contains(Trace(), "Program.ParentObservationTimerElapsed(", "the watcher did not look for its parent");
            }
            finally {
                Stop(watcher);
            }
        }

        [TestMethod]
        public void FreshStopFlag_AtStartUp_PreventsTheStart_AndIsDeleted() {
            // The flag already exists before the process starts.
            File.WriteAllText(Path.Combine(Inbox, "StopFileSystemWatcher.flg"), "");
            var watcher = StartWatcher(_sqlPort, "TRAYSTART");
            try {
                Assert.IsTrue(Ended(watcher, 30), "the watcher started");
                Assert.IsFalse(File.Exists(Path.Combine(Inbox, "StopFileSystemWatcher.flg")));
                // The trace must show that the stop flag, and nothing else, ended the watcher.
                StringAssert.Contains(Trace(), "Stop FileSystemWatcher because stop flag was found");
            }
            finally {
                Stop(watcher);
            }
        }

        [TestMethod]
        public void FailedTransfer_KeepsTheFile_AndCountsItTowardsTheBlacklist() {
            // No SQL Server listens on this port: every store fails.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Port 0 makes the operating system pick a free port; the listener stops right away,
            // so nothing listens there afterwards.
            listener.Start();
            var deadPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // -waittimeafterfailure:100 makes the watcher retry quickly after each failed store.
            var watcher = StartWatcher(deadPort, "TRAYDEAD", "-waittimeafterfailure:100");
            try {
                File.WriteAllText(Path.Combine(Inbox, "letter.txt"), "hello tray");

                // Waits for the trace to show the failure was counted towards the blacklist.
                Assert.IsTrue(WaitFor(() => File.Exists(TraceFile) && Trace().Contains("Increase blacklist entry for"), 60), "no failure was counted");
                // A file that could not be stored must stay in the inbox for the next attempt.
                Assert.IsTrue(File.Exists(Path.Combine(Inbox, "letter.txt")), "the file was deleted though it was not stored");
                // A failed store must not end the watcher.
                Assert.IsFalse(watcher.HasExited, "the watcher ended");
            }
            finally {
                Stop(watcher);
            }
        }
    }
}
