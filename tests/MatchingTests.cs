/*
 * Runs master-data matching end to end and in parts. RecognitionServerStandIn and SqlServerStandIn
 * are started once for MatchingTests, and the PEA schema is created on the SQL side. Console tests
 * launch the console as a child process whose environment points at both servers, then check the
 * database tables and the lines the recognition server recorded. Manager wires MatchingDbManager
 * to Moq mocks, Controller wires MatchingDbController to the PEA database, and DialogDriver drives
 * modal dialogs through Application.Idle. The remaining tests round-trip the plug-in's data
 * classes through XML, and TestRun raises the thread-pool minimum once, before any test of the
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using PeldeRel.Pea.MatchingData.Business;
using PeldeRel.Pea.MatchingData.Data;
using PeldeRel.Pea.PlugIn.Sdd.Business;
using PeldeRel.Pea.PlugIn.Sdd.Interface;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ClientHelperPlugIn;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.Data.ClientInterfaces;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// Starts the recognition server stand-in (stubs/RecognitionServer) on a free loopback port; its output lines are the
    /// requests it recorded. Dispose stops it.
    /// </summary>
    public sealed class RecognitionServerStandIn : IDisposable {
        /// <summary>
        /// The child process; its standard output carries first a readiness line, then one line for
        /// each recorded request.
        /// </summary>
        private readonly Process _process;
        /// <summary>
        /// Shared by the reader thread, which appends, and by Recorded, which copies; both lock on
        /// the list itself.
        /// </summary>
        private readonly List<string> _lines = new List<string>();
        /// <summary>
        /// The port chosen in the constructor and handed to the child as -port.
        /// </summary>
        public int Port { get; }

        private RecognitionServerStandIn() {
            // Port 0 makes the OS pick a free loopback port; the listener is stopped again at once
            // so the child can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The built executable inside this checkout, located by Program below.
            var path = Program("stubs/RecognitionServer", "RecognitionServer.exe");
            // The type "Mono.Runtime" exists only under Mono; there the executable runs through
            // the mono launcher, with its path quoted in front of the arguments.
            var mono = Type.GetType("Mono.Runtime") != null;
            var args = "-port " + Port;
            _process = Process.Start(new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, RedirectStandardError = true
            });
            // Starts asynchronous reading of standard error, so the child cannot block on a full
            // error pipe that nobody reads.
            _process.BeginErrorReadLine();
            // Blocks until the child's first line; any line other than "listening on …", or the
            // end of output, means the server is not up, and construction fails.
            var line = _process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening on ")) throw new InvalidOperationException("RecognitionServer stand-in did not start: " + line);
            // Reads the remaining lines in the background; ReadLine returns null once the child's
            // output closes, which ends the loop, and IsBackground keeps this thread from holding
            // the test process open.
            new System.Threading.Thread(() => {
                string recorded;
                while ((recorded = _process.StandardOutput.ReadLine()) != null) lock (_lines) _lines.Add(recorded);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Construction blocks until the child reports that it is listening, so Port is usable as
        /// soon as this returns.
        /// </summary>
        public static RecognitionServerStandIn Start() => new RecognitionServerStandIn();

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while the reader thread
        /// keeps adding.
        /// </summary>
        public string[] Recorded { get { lock (_lines) return _lines.ToArray(); } }

        /// <summary>The lines recorded after the first <paramref name="since"/> once <paramref name="done"/> holds for them
        /// (the stand-in writes a request's line before it answers, but the line reaches this side a moment later), or
        /// after a minute.</summary>
        public string[] RecordedUntil(Func<string[], bool> done, int since = 0) {
            // Polls every 20 ms. With since = 5, only the lines from the sixth on are passed to
            // done. On timeout the lines so far are returned as they are, which leaves the
            // caller's asserts to fail.
            var deadline = DateTime.UtcNow.AddMinutes(1);
            var lines = Recorded.Skip(since).ToArray();
            while (!done(lines) && DateTime.UtcNow < deadline) {
                System.Threading.Thread.Sleep(20);
                lines = Recorded.Skip(since).ToArray();
            }
            return lines;
        }

        /// <summary>A program of this checkout: &lt;folder&gt;/bin/&lt;configuration&gt;/net48/&lt;exe&gt;.</summary>
        public static string Program(string folder, string exe) {
            // Takes the name of the base directory's parent as the build configuration, or Debug
            // if there is none. If the executable is missing under that configuration, the return
            // falls back to the Debug output.
            var configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent?.Name ?? "Debug";
            var path = Path.Combine(Root(), folder, "bin", configuration, "net48", exe);
            return File.Exists(path) ? path : Path.Combine(Root(), folder, "bin", "Debug", "net48", exe);
        }

        /// <summary>The checkout: the folder of Suite.sln above the tests.</summary>
        public static string Root() {
            // Walks up from the test output folder until a folder holds Suite.sln, and throws if
            // the file-system root is passed.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            if (dir == null) throw new FileNotFoundException("Suite.sln above " + AppDomain.CurrentDomain.BaseDirectory);
            return dir.FullName;
        }

        public void Dispose() {
            // Kills the child only while it is still running, then waits up to ten seconds for the
            // exit before releasing the handle.
            if (!_process.HasExited) { _process.Kill(); _process.WaitForExit(10000); }
            _process.Dispose();
        }
    }

    /// <summary>The test run's threads: Mono starts a thread-pool worker for each core only and adds more slowly, while
    /// the stand-in processes' output readers and the services' background runs each keep a worker waiting; on a machine
    /// of two cores a WCF call's first answer then found no worker for minutes. A worker per waiting part is given at once.</summary>
    [TestClass]
    public class TestRun {
        [AssemblyInitialize]
        public static void GiveTheThreadPoolWorkersForTheWaitingParts(TestContext context) {
            // Math.Max keeps any minimum already above 32; both the worker minimum and the I/O
            // completion minimum are raised.
            System.Threading.ThreadPool.GetMinThreads(out var workers, out var completionPorts);
            System.Threading.ThreadPool.SetMinThreads(Math.Max(workers, 32), Math.Max(completionPorts, 32));
        }
    }

    /// <summary>Master-data matching: 119's console, 001's matching DB manager, 009's controller.</summary>
    [TestClass]
    public class MatchingTests {
        /// <summary>
        /// Shared by all tests in the class; started in StartServers and stopped in StopServers.
        /// </summary>
        private static SqlServerStandIn _sql;
        private static RecognitionServerStandIn _recognition;

        [ClassInitialize]
        public static void StartServers(TestContext context) {
            // The schema is created only after both servers are up.
            _sql = SqlServerStandIn.Start();
            _recognition = RecognitionServerStandIn.Start();
            // The schema script lies below the checkout root, in the data project's Database
            // folder.
            var schema = File.ReadAllText(Path.Combine(RecognitionServerStandIn.Root(), "PeldeRel.Pea.MatchingData.Data", "Database", "PEA.sql"));
            using (var c = Open()) {
                // GO is a batch separator for SQL tools, not T-SQL, so the script is split on
                // lines holding only GO. Each batch that contains CREATE runs as its own command,
                // and the other batches are skipped.
                foreach (var batch in Regex.Split(schema, @"^GO\s*$", RegexOptions.Multiline).Where(b => b.Contains("CREATE")))
                    using (var command = new SqlCommand(batch, c)) command.ExecuteNonQuery();
            }
        }

        [ClassCleanup]
        public static void StopServers() {
            _recognition.Dispose();
            _sql.Dispose();
            _sql.DeleteData();
        }

        private static SqlConnection Open() {
            // Each helper opens a fresh connection to the PEA database and disposes it after a
            // single command.
            var c = new SqlConnection(_sql.ConnectionString("PEA"));
            c.Open();
            return c;
        }

        private static object Scalar(string sql) {
            using (var c = Open()) using (var command = new SqlCommand(sql, c)) return command.ExecuteScalar();
        }

        private static void Execute(string sql) {
            using (var c = Open()) using (var command = new SqlCommand(sql, c)) command.ExecuteNonQuery();
        }

        /// <summary>Runs 119's console from its output folder (with its app.config and Sdd data file) against the stand-ins.</summary>
        private static string RunConsole(string arguments) {
            var exe = RecognitionServerStandIn.Program("PeldeRel.Pea.MatchingData.Console", "PeldeRel.Pea.MatchingData.Console.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            // The same Mono handling as the recognition server's start: under Mono, the quoted exe
            // path goes in front of the arguments.
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + arguments) {
                UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe)
            };
            // Host and port joined by a comma, the SQL Server form for a non-default port; the
            // recognition port goes through its own variable.
            start.EnvironmentVariables["Torderel.Framework.SqlServer"] = "127.0.0.1," + _sql.Port;
            start.EnvironmentVariables["PeldeRel.Recognition.Port"] = _recognition.Port.ToString();
            // Lets Mono resolve Windows-style paths regardless of case and separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start)) {
                // Reading starts before the wait, so a full output pipe cannot stall the child
                // while this side waits for its exit.
                var output = process.StandardOutput.ReadToEndAsync();
                // 120000 ms is the two minutes in the message; after Kill the read completes, so
                // the failure shows what the console had printed.
                if (!process.WaitForExit(120000)) {
                    process.Kill();
                    Assert.Fail("The console did not end within two minutes: " + output.Result);
                }
                return output.Result;
            }
        }

        [TestMethod]
        public void Console_WithoutArguments_RefillsClientsAndUpdatesInstitutionsFromTheMasterData_PrintsTheCounts_AndHasThemReloaded() {
            // Both tables are emptied first, so every count below comes from this run alone.
            Execute("DELETE FROM smartfix.MANDANT; DELETE FROM smartfix.INSTITUTION");
            // The lines recorded by earlier tests are skipped through this index in RecordedUntil.
            var before = _recognition.Recorded.Length;

            var output = RunConsole("");

            StringAssert.Contains(output, "Number of inserted Recipients of Client: 3");
            StringAssert.Contains(output, "Number of inserted Recipients of Finanzamt: 3");
            StringAssert.Contains(output, "Aktualisierungs-Vorgang");
            // Any occurrence of that word fails the test, and the whole output is shown.
            Assert.IsFalse(output.Contains("Fehler"), output);
            // Two clients with three addresses; the inactive client is left out.
            Assert.AreEqual(3, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT")));
            Assert.AreEqual("Anna", Scalar("SELECT VORNAME FROM smartfix.MANDANT WHERE NUMMER = '10002'"));
            // The client's business phone and e-mail (usage COMMUNICATION) reach each of its rows.
            Assert.AreEqual(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT WHERE TELEFON = '0911 123456' AND EMAIL = 'info@baeckerei-huber.example'")));
            Assert.AreEqual("0911 3998-0", Scalar("SELECT TELEFON FROM smartfix.INSTITUTION WHERE INST_ID = '9241,DE' AND STRASSE_POSTFACH = 'Kirchenweg 10'"));
            Assert.AreEqual(4, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.INSTITUTION")));
            // Waits until the INSTITUTION reload arrives, then requires both reload requests among
            // the new lines, in either order.
            CollectionAssert.IsSubsetOf(new[] { "ReinitializeMatchingTable MANDANT", "ReinitializeMatchingTable INSTITUTION" }, _recognition.RecordedUntil(l => l.Contains("ReinitializeMatchingTable INSTITUTION"), before));
        }

        [TestMethod]
        public void Console_DeleteArgument_EmptiesTheTable_AndHasTheRecognitionServerReloadIt_UnderTheSyncLock() {
            Execute("DELETE FROM smartfix.MANDANT; DELETE FROM smartfix.INSTITUTION");
            // Seeds two clients and one institution, so emptying MANDANT must drop its count to 0
            // while INSTITUTION stays at 1.
            Execute("INSERT INTO smartfix.MANDANT (MANDANT_ID, NUMMER, IGNORE) VALUES ('a', '1', 'False'), ('b', '2', 'False')");
            Execute("INSERT INTO smartfix.INSTITUTION (INST_ID, NUMMER) VALUES ('i', '3')");
            var before = _recognition.Recorded.Length;

            // The argument is one table and one action separated by a semicolon, quoted so that it
            // reaches the console as a single argument.
            var output = RunConsole("\"MANDANT;delete\"");

            StringAssert.Contains(output, "Starte Leeren der Tabelle MANDANT");
            StringAssert.Contains(output, "Leeren-Vorgang");
            StringAssert.Contains(output, "erfolgreich abgeschlossen.");
            Assert.AreEqual(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT")));
            Assert.AreEqual(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.INSTITUTION")));
            var recorded = _recognition.RecordedUntil(l => l.Contains("DeleteConfigDictionaryEntry FocusMatickLockTimestamp"), before);
            // The lock value begins with machine and user separated by |, followed by a time;
            // matching the prefix only ignores the time.
            var locked = Array.FindIndex(recorded, l => l.StartsWith("SetConfigDictionaryValue FocusMatickLockTimestamp " + Environment.MachineName + "|" + Environment.UserName + "|"));
            var reloaded = Array.IndexOf(recorded, "ReinitializeMatchingTable MANDANT");
            var unlocked = Array.IndexOf(recorded, "DeleteConfigDictionaryEntry FocusMatickLockTimestamp");
            // The indices must rise: lock set, then reload, then lock removed. A missing line
            // gives -1 and fails the check, and the message lists every recorded line.
            Assert.IsTrue(locked >= 0 && reloaded > locked && unlocked > reloaded, string.Join("\n", recorded));
        }

        [TestMethod]
        public void Console_UpdateArgument_RewritesOnlyTheClientsLastWrittenBeforeToday() {
            Execute("DELETE FROM smartfix.MANDANT");
            // 10001 was written now and 10002 a day ago, so an update pass rewrites only 10002 and
            // takes its ORT from the master data, while 10001 keeps its seeded value.
            Execute("INSERT INTO smartfix.MANDANT (MANDANT_ID, NUMMER, ORT, IGNORE, LASTUPDATE) VALUES "
                + "('6f1c2a10-0000-4000-8000-000000000001', '10001', 'Heute', 'False', GETDATE()), "
                + "('6f1c2a10-0000-4000-8000-000000000002', '10002', 'Gestern', 'False', dateadd(day, -1, GETDATE()))");

            var output = RunConsole("\"MANDANT;update\"");

            // One client rewritten by the update pass.
            StringAssert.Contains(output, "Number of inserted Recipients of Client: 1");
            Assert.AreEqual("Erlangen", Scalar("SELECT ORT FROM smartfix.MANDANT WHERE NUMMER = '10002'"));
            Assert.AreEqual("Heute", Scalar("SELECT ORT FROM smartfix.MANDANT WHERE NUMMER = '10001'"));
        }

        [TestMethod]
        public void Console_TakesOverAnotherUsersLockOlderThanAnHour_WithoutWaiting() {
            // The port is set only while the client helper builds the diagnostic service, and is
            // cleared in finally so it cannot leak into later tests.
            Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", _recognition.Port.ToString());
            IDiagnosticServices diagnostic;
            try {
                diagnostic = new ClientHelper(new WorkItem()).GetDiagnosticService("127.0.0.1");
            } finally {
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
            }
            // A lock held by another machine and user, with a time two hours back, beyond the hour
            // after which the console takes it over.
            diagnostic.SetConfigDictionaryValue(ConfigDictionaryKey.FocusMatickLockTimestamp, "otherpc|someoneelse|" + DateTime.Now.AddHours(-2));
            var before = _recognition.Recorded.Length;

            var output = RunConsole("\"INSTITUTION;delete\"");

            // The console must go on with its work rather than print this message and stop.
            Assert.IsFalse(output.Contains("Es läuft bereits eine Stammdatenübernahme"), output);
            StringAssert.Contains(output, "Leeren-Vorgang");
            // The console's own lock, recognised by this machine and user as its prefix.
            Func<string, bool> ownLock = l => l.StartsWith("SetConfigDictionaryValue FocusMatickLockTimestamp " + Environment.MachineName + "|" + Environment.UserName + "|");
            Assert.IsTrue(_recognition.RecordedUntil(r => r.Any(ownLock), before).Any(ownLock));
            // After the console ends the lock entry is gone, so the other user's stale lock was
            // not put back either.
            Assert.IsNull(diagnostic.GetConfigDictionaryValue(ConfigDictionaryKey.FocusMatickLockTimestamp));
        }

        [TestMethod]
        public void UpdateObjectByGuid_ReplacesTheClientsRowsFromTheMasterData_AndKeepsItOnTheExclusionList() {
            const string client = "6f1c2a10-0000-4000-8000-000000000001";
            Execute("DELETE FROM smartfix.MANDANT");
            // The client row starts with IGNORE True and a city the master data does not give; the
            // other row must stay untouched.
            Execute("INSERT INTO smartfix.MANDANT (MANDANT_ID, NUMMER, ORT, IGNORE) VALUES ('" + client + "', '10001', 'Altstadt', 'True'), ('other', '20000', 'Fürth', 'False')");
            // The data file, the SQL Server address and the recognition port go through the
            // environment while the plug-in loads and works, and they are cleared in finally.
            var settings = new Dictionary<string, string> {
                { "Sdd.DataFile", Path.Combine(RecognitionServerStandIn.Root(), "PeldeRel.Pea.MatchingData.Console", "Sdd.Data.xml") },
                { "Torderel.Framework.SqlServer", "127.0.0.1," + _sql.Port },
                { "PeldeRel.Recognition.Port", _recognition.Port.ToString() } };
            foreach (var setting in settings) Environment.SetEnvironmentVariable(setting.Key, setting.Value);
            try {
                // The caller's part (053's SmartfixManager): the plug-in's manager from the work item, the Sdd client as services.
                var root = new WorkItem();
                root.Services.AddNew(typeof(FileRequestHandler), typeof(IRequestHandler));
                root.Services.AddNew(typeof(RequestHelper), typeof(IRequestHelper));
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Pea.MatchingData");

                Assert.IsTrue(root.Services.Get<IMatchingDbManager>(true).UpdateObjectByGuid("MANDANT", new Guid(client)));
            } finally {
                foreach (var setting in settings) Environment.SetEnvironmentVariable(setting.Key, null);
            }

            // Two fresh rows for the client, with the master-data city and IGNORE still True,
            // replace the single seeded row.
            Assert.AreEqual(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT WHERE MANDANT_ID = '" + client + "' AND ORT = 'Nürnberg' AND IGNORE = 'True'")));
            Assert.AreEqual(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT WHERE ORT = 'Altstadt'")));
            Assert.AreEqual("False", Scalar("SELECT IGNORE FROM smartfix.MANDANT WHERE MANDANT_ID = 'other'"));
        }

        // 001: the matching DB manager over its collaborators.

        private sealed class Manager {
            /// <summary>
            /// The mocks around one MatchingDbManager; each test adjusts them before calling
            /// Target.
            /// </summary>
            public readonly Mock<ISddManager> Sdd = new Mock<ISddManager>();
            public readonly Mock<IMatchingDbController> Db = new Mock<IMatchingDbController>();
            public readonly Mock<IClientHelper> ClientHelper = new Mock<IClientHelper>();
            public readonly Mock<IDiagnosticServices> Diagnostic = new Mock<IDiagnosticServices>();
            /// <summary>
            /// Each Information call, formatted with its arguments into the finished line.
            /// </summary>
            public readonly List<string> Output = new List<string>();
            /// <summary>
            /// The size of each collection passed to WriteToMatchingDb for the client domain, in
            /// call order.
            /// </summary>
            public readonly List<int> Writes = new List<int>();
            public readonly MatchingDbManager Target;

            public Manager(params ISddObject[] clients) {
                var output = new Mock<IOutputHelper>();
                output.Setup(o => o.Information(It.IsAny<string>(), It.IsAny<object[]>())).Callback((string f, object[] a) => Output.Add(string.Format(f, a)));
                // The factory lambda gives every call a new empty collection rather than one
                // shared instance.
                Sdd.Setup(s => s.NewSddObjectCollection()).Returns(() => new SddObjectCollection(null));
                // Only this exact call is set up, for the client domain with DateTime.MinValue; it
                // builds a fresh collection of the given clients each time.
                Sdd.Setup(s => s.GetSddObjectCollection((int)EnumDomains.Client, DateTime.MinValue)).Returns(() => Collection(clients));
                // One excluded client; the tests check that exactly this list is written back
                // through SetClientsOnExclusionList.
                Db.Setup(d => d.GetClientsOnExclusionList()).Returns(new List<string> { "excluded" });
                // After each write, InsertedRows reads twice that write's count, so a total summed
                // over batches of 100, 100 and 50 comes to 200 + 200 + 100 = 500.
                Db.Setup(d => d.WriteToMatchingDb(EnumDomains.Client, It.IsAny<ISddObjectCollection>(), It.IsAny<bool>()))
                    .Callback((EnumDomains d, ISddObjectCollection c, bool r) => { Writes.Add(c.Count); Db.Setup(x => x.InsertedRows).Returns(2 * c.Count); });
                ClientHelper.Setup(h => h.GetDiagnosticService()).Returns(Diagnostic.Object);
                // Reloads succeed unless a test overrides this for a table.
                Diagnostic.Setup(s => s.ReinitializeMatchingTable(It.IsAny<string>())).Returns(true);
                Target = new MatchingDbManager(Sdd.Object, Db.Object, ClientHelper.Object, output.Object);
            }
        }

        /// <summary>
        /// Adds the items in the given order to a new SddObjectCollection.
        /// </summary>
        private static ISddObjectCollection Collection(IEnumerable<ISddObject> items) {
            var collection = new SddObjectCollection(null);
            foreach (var item in items) collection.Add(item);
            return collection;
        }

        /// <summary>
        /// Number is "1" followed by the id's length, so "c7" gives "12".
        /// </summary>
        private static ISddObject Client(string id, bool active = true) =>
            new SddObject(null) { Id = id, IsActive = active, Number = "1" + id.Length, Name = id };

        [TestMethod]
        public void Refill_WritesTheActiveClientsInBatchesOfHundred_CountsTheRows_AndRestoresTheExclusionList() {
            // 250 active clients plus one inactive one; only the active 250 reach the writes.
            var clients = Enumerable.Range(0, 250).Select(i => Client("c" + i)).Concat(new[] { Client("inactive", false) }).ToArray();
            var m = new Manager(clients);

            var state = m.Target.HandleDataByTables(refill: true, tables: new List<string> { "MANDANT" }, reinitializeMatchingServer: true);

            Assert.AreEqual(RefillState.Succeeded, state);
            // 250 clients split into batches of at most 100 give 100, 100 and 50.
            CollectionAssert.AreEqual(new[] { 100, 100, 50 }, m.Writes);
            m.Db.Verify(d => d.ResetClientTable(), Times.Once());
            m.Db.Verify(d => d.WriteToMatchingDb(EnumDomains.Client, It.IsAny<ISddObjectCollection>(), true), Times.Exactly(3));
            // Each batch's InsertedRows is twice its size: 200 + 200 + 100 = 500.
            CollectionAssert.Contains(m.Output, "Number of inserted Recipients of Client: 500");
            m.Db.Verify(d => d.SetClientsOnExclusionList(It.Is<List<string>>(l => l.Single() == "excluded")), Times.Once());
            m.Diagnostic.Verify(s => s.ReinitializeMatchingTable("MANDANT"), Times.Once());
        }

        [TestMethod]
        public void Refill_WhenAWriteFails_ReturnsFailed_SkipsTheReload_AndStillRestoresTheExclusionList() {
            var m = new Manager(Client("c1"));
            // In Moq the later matching setup wins, so refill writes throw here instead of running
            // the constructor's callback.
            m.Db.Setup(d => d.WriteToMatchingDb(EnumDomains.Client, It.IsAny<ISddObjectCollection>(), true)).Throws(new InvalidOperationException("disk full"));

            var state = m.Target.HandleDataByTables(refill: true, tables: new List<string> { "MANDANT" }, reinitializeMatchingServer: true);

            Assert.AreEqual(RefillState.Failed, state);
            // The exclusion list is written back even after the failed write.
            m.Db.Verify(d => d.SetClientsOnExclusionList(It.Is<List<string>>(l => l.Single() == "excluded")), Times.Once());
            m.Diagnostic.Verify(s => s.ReinitializeMatchingTable(It.IsAny<string>()), Times.Never());
        }

        [TestMethod]
        public void UpdateObjectByGuid_WhenTheWriteFails_StillRestoresTheExclusionList() {
            // No clients at all; the failing write alone drives this path.
            var m = new Manager();
            // Only writes with false throw here, and the test expects UpdateObjectByGuid's write
            // to be among them.
            m.Db.Setup(d => d.WriteToMatchingDb(EnumDomains.Client, It.IsAny<ISddObjectCollection>(), false)).Throws(new InvalidOperationException("disk full"));

            Assert.ThrowsException<InvalidOperationException>(() => m.Target.UpdateObjectByGuid("MANDANT", Guid.NewGuid()));

            m.Db.Verify(d => d.SetClientsOnExclusionList(It.Is<List<string>>(l => l.Single() == "excluded")), Times.Once());
        }

        [TestMethod]
        public void UpdateClientTable_WritesOnlyClientsTheDatabaseMarksUpdatable_OrDoesNotKnow() {
            // Replace('0', x) turns the empty Guid into ids made of all 1s, 2s and 3s. The mock
            // below knows 1 as updatable and 2 as not, and does not know 3, so 1 and 3 must be
            // written.
            var m = new Manager(Client(Guid.Empty.ToString().Replace('0', '1')), Client(Guid.Empty.ToString().Replace('0', '2')), Client(Guid.Empty.ToString().Replace('0', '3')));
            m.Db.Setup(d => d.GetClientsByIds(It.IsAny<List<string>>())).Returns(new Dictionary<Guid, bool> {
                { new Guid(Guid.Empty.ToString().Replace('0', '1')), true }, { new Guid(Guid.Empty.ToString().Replace('0', '2')), false } });
            // Stays null if no write happens, and the Select below then fails.
            ISddObjectCollection written = null;
            // Copies the items at the moment of the call, so the assertion sees what was passed,
            // whatever the manager does with its collection later.
            m.Db.Setup(d => d.WriteToMatchingDb(EnumDomains.Client, It.IsAny<ISddObjectCollection>(), false))
                .Callback((EnumDomains d, ISddObjectCollection c, bool r) => written = Collection(c.ToList()));

            // With the reload off, the diagnostic service plays no part.
            Assert.AreEqual(RefillState.Succeeded, m.Target.UpdateClientTable(reinitializeMatchingServer: false));

            // An update pass must not reset the table.
            m.Db.Verify(d => d.ResetClientTable(), Times.Never());
            CollectionAssert.AreEqual(new[] { Guid.Empty.ToString().Replace('0', '1'), Guid.Empty.ToString().Replace('0', '3') }, written.Select(c => c.Id).ToArray());
        }

        [TestMethod]
        public void Reload_StopsAtTheFirstTableTheServerRefuses_OrWithoutServer_AndReportsSucceededFollowingFailure() {
            var m = new Manager();
            // The first table's reload is refused, so the second table is never reloaded, although
            // both tables are reset.
            m.Diagnostic.Setup(s => s.ReinitializeMatchingTable("MANDANT")).Returns(false);
            Assert.AreEqual(RefillState.SucceededFollowingFailure, m.Target.DeleteContent(new List<string> { "MANDANT", "INSTITUTION" }, reinitializeMatchingServer: true));
            m.Db.Verify(d => d.ResetClientTable(), Times.Once());
            m.Db.Verify(d => d.ResetInstitutionTable(), Times.Once());
            m.Diagnostic.Verify(s => s.ReinitializeMatchingTable("INSTITUTION"), Times.Never());

            var withoutServer = new Manager();
            // The cast selects Moq's Returns overload for a value, where a bare null would be
            // ambiguous. Without a diagnostic service no reload can run, and the result is again
            // SucceededFollowingFailure.
            withoutServer.ClientHelper.Setup(h => h.GetDiagnosticService()).Returns((IDiagnosticServices)null);
            Assert.AreEqual(RefillState.SucceededFollowingFailure, withoutServer.Target.DeleteContent(new List<string> { "MANDANT" }, reinitializeMatchingServer: true));
        }

        // 009: the matching DB controller on the PEA database of the SQL Server stand-in.

        private static MatchingDbController Controller() {
            // The controller reaches the database only through these mocked connections, wrapped
            // in a DbConnectionManager.
            var connections = new Mock<IConnectionManager>();
            var connection = new Mock<ITorderelSqlConnection>();
            // The lambda yields a new, unopened SqlConnection on each access instead of one shared
            // connection.
            connection.Setup(c => c.Connection).Returns(() => new SqlConnection(_sql.ConnectionString("PEA")));
            // Every key reports as present; only the matching-data connection key returns the
            // mocked connection.
            connections.Setup(c => c.ContainsKey(It.IsAny<string>())).Returns(true);
            connections.Setup(c => c.Get("PeldeRel.Pea.MatchingData.Connection")).Returns(connection.Object);
            return new MatchingDbController(new DbConnectionManager(connections.Object));
        }

        /// <summary>
        /// One recipient with the client's id and one street address per city, all on the same
        /// street.
        /// </summary>
        private static ISddObject ClientWithAddresses(string id, string number, params string[] cities) {
            var client = new SddObject(null) { Id = id, Number = number, Name = "Mandant " + number, IsActive = true };
            var recipient = client.Recipients.AddNew();
            recipient.Id = id;
            recipient.CompanyDetail.Name = "Firma " + number;
            foreach (var city in cities) {
                var address = recipient.Addresses.AddNew();
                address.Type = EnumAddressType.Street;
                address.City = city;
                address.Street = "Hauptstr. 1";
            }
            return client;
        }

        [TestMethod]
        public void WriteClients_OneRowPerAddress_UpdateReplacesTheRows_TaxOfficeNumbersAreSkipped_AndTheExclusionListRoundTrips() {
            Execute("DELETE FROM smartfix.MANDANT");
            var controller = Controller();
            var id = Guid.NewGuid().ToString();

            // A refill with one client of two cities plus one numbered 1234567890; the two rows
            // counted are the first client's, so the second writes none.
            controller.WriteToMatchingDb(EnumDomains.Client, Collection(new[] { ClientWithAddresses(id, "100", "Nürnberg", "Fürth"), ClientWithAddresses("tax", "1234567890", "Amt") }), true);
            Assert.AreEqual(2, controller.InsertedRows);
            // An update write of the same client with one city replaces its two rows with one.
            controller.WriteToMatchingDb(EnumDomains.Client, Collection(new[] { ClientWithAddresses(id, "100", "Erlangen") }), false);

            Assert.AreEqual(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM smartfix.MANDANT")));
            Assert.AreEqual("Erlangen", Scalar("SELECT ORT FROM smartfix.MANDANT WHERE MANDANT_ID = '" + id + "'"));
            // The recipient's company name ends up in NACHNAME.
            Assert.AreEqual("Firma 100", Scalar("SELECT NACHNAME FROM smartfix.MANDANT"));

            // Marking the client and reading the list back returns just its id.
            controller.SetClientsOnExclusionList(new List<string> { id });
            CollectionAssert.AreEqual(new[] { id }, controller.GetClientsOnExclusionList());
            // Written today: not yet due for an update.
            Assert.IsFalse(controller.GetClientsByIds(new List<string> { id, "unknown" })[new Guid(id)]);
        }

        // 104: the Sdd plug-in's e-mail address dialogs, through their views (PeldeRel.Pea.PlugIn.Sdd.Presentation).

        /// <summary>
        /// Once the modal dialog holding a T is up, acts on that view as a user would; Dispose disposes the window.
        /// </summary>
        private sealed class DialogDriver<T> : IDisposable where T : System.Windows.Forms.Control {
            private readonly Action<T> _act;
            private System.Windows.Forms.Form _window;

            public DialogDriver(Action<T> act) {
                _act = act;
                System.Windows.Forms.Application.Idle += OnIdle;
            }

            /// <summary>
            /// Runs on every idle of the UI thread, including those of the modal dialog's own
            /// message loop; until a visible T sits in an open form, it returns without acting.
            /// </summary>
            private void OnIdle(object sender, EventArgs e) {
                var view = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                    .SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault(v => v.Visible);
                if (view == null) return;
                // Unsubscribes before acting, so the action runs once even if more idle events
                // follow.
                System.Windows.Forms.Application.Idle -= OnIdle;
                // The form is kept so Dispose can close it.
                _window = view.FindForm();
                _act(view);
            }

            public void Dispose() {
                // Also unsubscribes when the view never showed, and disposes the window only if
                // one was found.
                System.Windows.Forms.Application.Idle -= OnIdle;
                _window?.Dispose();
            }
        }

        /// <summary>
        /// Searches nested controls too; Single fails when the name matches no control or several.
        /// </summary>
        private static TControl Find<TControl>(System.Windows.Forms.Control view, string name) where TControl : System.Windows.Forms.Control =>
            (TControl)view.Controls.Find(name, true).Single();

        [TestMethod]
        public void MailSelectionDialog_ListsThePartnersAddresses_AndReturnsThePickedOnes() {
            var root = new Torderel.Framework.PresentationModel.UIWorkItem();
            var sdd = new Mock<ISddManager>();
            var partner = new SddObject(null) { Id = "p1", Name = "Huber" };
            // The mock fills the collection it is passed with two addresses rather than returning
            // them.
            sdd.Setup(s => s.GetMailAdresses(partner, It.IsAny<IMailInfoCollection>())).Callback((ISddObject p, IMailInfoCollection c) => {
                c.AddNew().Mail = "info@huber.example";
                c.AddNew().Mail = "buchhaltung@huber.example";
            });
            root.Services.Add(sdd.Object);
            root.Services.AddNew<SddBusinessObjectManager, ISddBusinessObjectManager>();
            // The dialog is shown through this child work item, with the mocked manager and the
            // business-object manager in the root's services.
            var dialog = root.WorkItems.AddNew<PeldeRel.Pea.PlugIn.Sdd.Workflow.SddWorkItem>();
            var listed = 0;

            IList<string> picked;
            // The driver acts once the dialog is up and clicks OK, which ends the modal call at
            // the end of this statement.
            using (new DialogDriver<PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionView>(view => {
                var grid = Find<System.Windows.Forms.DataGridView>(view, "gridMail");
                listed = grid.Rows.Count;
                grid.ClearSelection();
                // Only the second row is selected, so exactly the second address must come back.
                grid.Rows[1].Selected = true;
                Find<System.Windows.Forms.Button>(view, "buttonOk").PerformClick();
            })) picked = dialog.ShowMailSelectionDialog(partner);

            Assert.AreEqual(2, listed);
            CollectionAssert.AreEqual(new[] { "buchhaltung@huber.example" }, picked.ToArray());
        }

        [TestMethod]
        public void MailEditDialog_WritesTheNewAddressToTheMasterData_WhereTheNextReadFindsIt() {
            // A copy of the checked-in data file, so the dialog's write changes only this
            // temporary file, which is deleted in finally.
            var dataFile = Path.GetTempFileName();
            File.Copy(Path.Combine(RecognitionServerStandIn.Root(), "PeldeRel.Pea.MatchingData.Console", "Sdd.Data.xml"), dataFile, true);
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                // The host's part: the Sdd client as services, the plug-in loaded, its dialog work item from the work item manager.
                var root = new Torderel.Framework.PresentationModel.UIWorkItem();
                root.Services.AddNew(typeof(FileRequestHandler), typeof(IRequestHandler));
                root.Services.AddNew(typeof(RequestHelper), typeof(IRequestHelper));
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Pea.PlugIn.Sdd");
                var sdd = root.Services.Get<ISddManager>(true);
                // Reads one client from the copied data file by domain and id.
                var partner = sdd.GetSddObjectByGuid((int)EnumDomains.Client, "6f1c2a10-0000-4000-8000-000000000002").Single();
                // The dialog work item comes from the work item manager, as the host gets it.
                var dialog = root.Services.Get<IWorkItemManager>(true).GetWorkItem<ISddWorkItem>(root);

                string mail;
                using (new DialogDriver<PeldeRel.Pea.PlugIn.Sdd.Presentation.EditMailView>(view => {
                    Find<System.Windows.Forms.TextBox>(view, "textBoxMail").Text = "anna@schmidt.example";
                    // With this box checked, the dialog is expected to write the address to the
                    // master data, which the read through GetMailAdresses then confirms.
                    Find<System.Windows.Forms.CheckBox>(view, "checkBoxWriteToSdd").Checked = true;
                    Find<System.Windows.Forms.Button>(view, "buttonOk").PerformClick();
                })) mail = dialog.ShowMailEditDialog(partner);

                Assert.AreEqual("anna@schmidt.example", mail);
                var read = new MailInfoCollection();
                sdd.GetMailAdresses(partner, read);
                // Exactly one address remains after the write, the one just entered.
                CollectionAssert.AreEqual(new[] { "anna@schmidt.example" }, read.Select(m => m.Mail).ToArray());
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        [TestMethod]
        public void InstitutionAnswer_KeepsItsFbgRecords_AndWritesThemBack() {
            // One FIN record and one FBG record.
            var answer = System.Xml.Linq.XDocument.Parse("<Response><FIN Nr=\"9241\" Nation=\"DE\"><Bezeichnung1>Nürnberg-Nord</Bezeichnung1></FIN>"
                + "<FBG Nr=\"4711\" Nation=\"DE\"><Bezeichnung1>Finanzgericht Nürnberg</Bezeichnung1></FBG></Response>");

            var data = new XmlResponse(answer).Get<PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData>();

            // Both records land in InstListe, and the FBG record also in FbgListe.
            Assert.AreEqual(2, data.InstListe.Count);
            Assert.AreEqual("Finanzgericht Nürnberg", data.FbgListe.Single().Bezeichnung1);
            // Serializing back keeps the FBG element.
            StringAssert.Contains(data.ToXmlString(), "<FBG Nr=\"4711\"");
        }

        [TestMethod]
        public void InstitutionFlags_ShownAsJa_ReadBackAsSet() {
            var data = new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData();
            // Both flags are set as "1" and are expected back after the round trip as "Ja".
            data.InstListe.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.VSW { Nr = "1", Nation = "DE", DUE = "1" });
            data.InstListe.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.BGS { Nr = "2", Nation = "DE", DUE = "1" });

            // The round trip under test: serialize, then parse back.
            var back = PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData.FromXmlString(data.ToXmlString());

            Assert.AreEqual("Ja", ((PeldeRel.Pea.PlugIn.Sdd.Data.Inst.VSW)back.InstListe[0]).DUE);
            Assert.AreEqual("Ja", ((PeldeRel.Pea.PlugIn.Sdd.Data.Inst.BGS)back.InstListe[1]).DUE);
        }

        [TestMethod]
        public void HealthInsurerValidity_WrittenUnderOneCultureReadsBackUnderAnother_EmptyStaysEmpty() {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try {
                // Written under en-US and read under de-DE; the original culture is restored in
                // finally.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                var data = new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData();
                data.InstListe.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.KRK { Nr = "1", Nation = "DE", GueltigBis = "2024-02-01" });
                data.InstListe.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.GEM { Nr = "2", Nation = "DE", GewerbesteuerGueltigAb = "2024-02-01" });
                var xml = data.ToXmlString();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");

                // Read back in the day.month.year form, whatever the culture was at the time of
                // writing.
                Assert.AreEqual("01.02.2024", ((PeldeRel.Pea.PlugIn.Sdd.Data.Inst.KRK)PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData.FromXmlString(xml).InstListe[0]).GueltigBis);
                // An empty value stays empty instead of being turned into a date.
                Assert.AreEqual("", new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.KRK { GueltigBis = "" }.GueltigBis);
                Assert.AreEqual("01.02.2024", ((PeldeRel.Pea.PlugIn.Sdd.Data.Inst.GEM)PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData.FromXmlString(xml).InstListe[1]).GewerbesteuerGueltigAb);
            } finally {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [TestMethod]
        public void InstitutionStreetAssignments_ReadBackWithoutAnExtraEntry() {
            var data = new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData();
            data.ZuoListe.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.ZUO { Postleitzahl = "90402", Strassenmerkmal = "1",
                Strassenzuordnungen = new List<PeldeRel.Pea.PlugIn.Sdd.Data.Inst.ZUS> { new PeldeRel.Pea.PlugIn.Sdd.Data.Inst.ZUS { Strasse = "Königstraße" } } });

            var back = PeldeRel.Pea.PlugIn.Sdd.Data.Inst.InstitutionenBrowseData.FromXmlString(data.ToXmlString());

            // Single fails on any extra ZUO or ZUS entry after reading back.
            Assert.AreEqual("Königstraße", back.ZuoListe.Single().Strassenzuordnungen.Single().Strasse);
        }

        [TestMethod]
        public void RelationShortInformation_ItsPartnerCanBeCleared() {
            var relation = new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformation();
            relation.Kind = new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungKurzinformationKind();

            // Clearing Kind also clears Item.
            relation.Kind = null;

            Assert.IsNull(relation.Item);
        }

        [TestMethod]
        public void ClientList_ReplacingAClient_TellsTheBoundViews() {
            var clients = new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandantCollection();
            clients.Add(new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandant());
            var changed = new List<System.ComponentModel.ListChangedType>();
            clients.ListChanged += (sender, e) => changed.Add(e.ListChangedType);

            // Replacing an element through the indexer must raise exactly one ItemChanged and
            // nothing else.
            clients[0] = new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandant();

            CollectionAssert.AreEqual(new[] { System.ComponentModel.ListChangedType.ItemChanged }, changed);
        }

        [TestMethod]
        public void SddController_ReadsTheCustomersAndSuppliersOfTheGivenFirm_AlsoThoseWithoutAContact() {
            var dataFile = Path.GetTempFileName();
            // Two firms, 803 and 804, and one customer and one supplier that belong to firm 803,
            // neither with a contact.
            File.WriteAllText(dataFile, "<Sdd>"
                + "<Record Browsing=\"Mandant\" ID=\"6f1c2a10-0000-4000-8000-000000000803\"><Nummer>803</Nummer><Name>Firma 803</Name></Record>"
                + "<Record Browsing=\"Mandant\" ID=\"6f1c2a10-0000-4000-8000-000000000804\"><Nummer>804</Nummer><Name>Firma 804</Name></Record>"
                + "<Record Browsing=\"GeschaeftspartnerKunde\" ID=\"6f1c2a10-0000-4000-8000-000000000008\" FirmenID=\"6f1c2a10-0000-4000-8000-000000000803\"><Nummer>4711</Nummer></Record>"
                + "<Record Browsing=\"GeschaeftspartnerLieferant\" ID=\"6f1c2a10-0000-4000-8000-000000000009\" FirmenID=\"6f1c2a10-0000-4000-8000-000000000803\"><Nummer>4712</Nummer></Record>"
                + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var root = new Torderel.Framework.PresentationModel.UIWorkItem();
                root.Services.AddNew(typeof(FileRequestHandler), typeof(IRequestHandler));
                root.Services.AddNew(typeof(RequestHelper), typeof(IRequestHelper));
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Pea.PlugIn.Sdd");
                var controller = root.Services.Get<ISddController>(true);
                var customers = new SddObjectCollection(null);
                var suppliers = new SddObjectCollection(null);

                // Firm number 803 selects the records whose FirmenID is firm 803's id; true means
                // the fill succeeded.
                Assert.IsTrue(controller.FillSddObject((int)EnumDomains.Kunde, null, null, 803, DateTime.MinValue, customers));
                Assert.IsTrue(controller.FillSddObject((int)EnumDomains.Lieferant, null, null, 803, DateTime.MinValue, suppliers));

                // Exactly one customer and one supplier come back, each identified by its number.
                Assert.AreEqual("4711", customers.Single().Number);
                Assert.AreEqual("4712", suppliers.Single().Number);
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }
    }
}
