// PEA clients: the client base's licence check and PEA database access (053), the PEA database version
// check and upgrade in the app and for the data-adaption console over its COM interface (126).
namespace PeldeRel.Suite.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Moq;
    using PeldeRel.Pea.Client.Base.Business;
    using PeldeRel.Pea.Client.Base.Data;
    using PeldeRel.Pea.Client.Base.InternalInterface.Business;
    using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
    using PeldeRel.Pea.Client.Base.InternalInterface.Data;
    using PeldeRel.Pea.Client.Base.InternalInterface.Globals;
    using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
    using PeldeRel.Pea.Client.Base.Presentation;
    using PeldeRel.Pea.Client.Base.Workflow;
    using PeldeRel.Pea.Diag.Business;
    using PeldeRel.Pea.Diag.Workflow;
    using DiagStateKeys = PeldeRel.Pea.Diag.Globals.StateKeys;
    using PeldeRel.Pea.DtConfigComponent;
    using PeldeRel.Recognition;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;
    using Torderel.DataAdaption.Interop;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Sdd.UI.ClientInterfaces;

    /// <summary>
    /// The tests share one SQL Server database named PEA, one temporary folder and the process
    /// environment, set up once in Start and removed in Stop. Rows a test inserts are not deleted,
    /// so tests choose their own keys (fresh guids, distinct document type ids), or they empty the
    /// component version table before inserting the row they need.
    /// </summary>
    [TestClass]
    public class PeaClientTests
    {
        /// <summary>
        /// Started once per class on a directory inside folder. Execute opens every connection
        /// through its connection string for the PEA database, and the queue test passes the same
        /// string to the recognition server.
        /// </summary>
        private static SqlServerStandIn sql;
        /// <summary>
        /// Unique temporary root, named with a "pea-" prefix and a guid without dashes. It holds
        /// the data, config and prog folders, the XML files the framework reads and the SQL
        /// directory; Stop deletes it with all its content.
        /// </summary>
        private static string folder;
        /// <summary>
        /// DATA folder of the first component entry in Components.xml. Tests put PEA.mdf and
        /// version files here and pass it as the data path to the diagnostics and data-adaption
        /// code.
        /// </summary>
        private static string dataPath;

        /// <summary>
        /// Builds the folders and files first. Then it starts SQL Server and publishes its address
        /// and the two XML files through environment variables. It runs the database scripts last,
        /// because Execute needs the started server and its connection string.
        /// </summary>
        [ClassInitialize]
        public static void Start(TestContext context)
        {
            folder = Path.Combine(Path.GetTempPath(), "pea-" + Guid.NewGuid().ToString("N"));
            dataPath = Path.Combine(folder, "data");
            var configPath = Path.Combine(folder, "config");
            var progPath = Path.Combine(folder, "prog");
            Directory.CreateDirectory(dataPath);
            Directory.CreateDirectory(configPath);
            Directory.CreateDirectory(progPath);
            // Expected database version. The version tests see it as "12.3B 456" on the expected
            // side of the condition string, whatever version the component is given.
            File.WriteAllText(Path.Combine(configPath, "DBVersion.ver"), "12.3B (456)");
            File.WriteAllText(Path.Combine(progPath, "DimitraData.xml"), "<dimitra />");
            // Copy of the watcher project's own App.config. The file system watcher pages read its
            // shipped settings from it (the tests expect PollingInterval 30) and write their edits
            // into this copy, never into the source file.
            File.Copy(Path.Combine(Root(), "PeldeRel.Pea.FileSystemWatcher", "src", "App.config"), Path.Combine(progPath, "PeldeRel.Pea.FileSystemWatcher.exe.config"));
            // Three component entries: the first has progPath, configPath and a DATA folder at
            // dataPath, the second has only progPath, and the third has only a DATA folder at
            // folder/tray. The analyse tests pass the third id and expect the tray database path
            // to be built from its DATA folder.
            File.WriteAllText(Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0008031\" progPath=\"" + progPath + "\" configPath=\"" + configPath + "\">"
                + "<dataCategory name=\"DATA\" active=\"" + dataPath + "\" /></component>"
                + "<component id=\"K0008030\" progPath=\"" + progPath + "\" />"
                + "<component id=\"K0005210\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(folder, "tray") + "\" /></component></components>");
            // The configuration database file names the same config folder for the first
            // component, so both files lead to DBVersion.ver.
            File.WriteAllText(Path.Combine(folder, "ConfigDB.xml"), "<configDB><component id=\"K0008031\" configPath=\"" + configPath + "\" /></configDB>");

            sql = SqlServerStandIn.Start(Path.Combine(folder, "sql"));
            // "host,port" form, as SQL Server connection strings accept it, with the port the
            // started instance reports.
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sql.Port);
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(folder, "Components.xml"));
            Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", Path.Combine(folder, "ConfigDB.xml"));

            var root = Root();
            // The four scripts run in this order, each cut into GO batches by RunScript and
            // executed against the PEA database.
            RunScript(Path.Combine(root, "PeldeRel.Pea.MatchingData.Data", "Database", "PEA.sql"));
            RunScript(Path.Combine(root, "PeldeRel.Pea.Client.Base", "Database", "PEA.sql"));
            RunScript(Path.Combine(root, "PeldeRel", "Database", "PEA.sql"));
            RunScript(Path.Combine(root, "PeldeRel.Pea.Diag", "Database", "PEA.sql"));
        }

        // At the end of this class, not of the run: the settings it sets must not reach the other classes' tests.
        [ClassCleanup(ClassCleanupBehavior.EndOfClass)]
        public static void Stop()
        {
            // These are the three variables Start set; the tests clear the variables they set
            // themselves in their own finally blocks.
            foreach (var name in new[] { "Torderel.Framework.SqlServer", "Torderel.Framework.ComponentsFile", "Torderel.ConfigDB.File" })
            {
                Environment.SetEnvironmentVariable(name, null);
            }

            // sql was started on a directory under folder, so it is disposed before the recursive
            // delete removes folder.
            sql.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Walks up from the base directory of the test binaries to the first ancestor that holds
        /// Suite.sln; project scripts, config files and the tray executable are found from there.
        /// If no ancestor holds it, dir becomes null and reading FullName throws a
        /// NullReferenceException.
        /// </summary>
        private static string Root()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Suite.sln")))
            {
                dir = dir.Parent;
            }

            return dir.FullName;
        }

        /// <summary>
        /// Splits a script at lines holding only GO and trailing whitespace, matched
        /// case-sensitively, with Multiline making ^ and $ match at each line. It runs only the
        /// batches containing "CREATE", also case-sensitive, so batches such as a plain USE or
        /// INSERT are skipped.
        /// </summary>
        private static void RunScript(string file)
        {
            foreach (var batch in Regex.Split(File.ReadAllText(file), @"^GO\s*$", RegexOptions.Multiline).Where(b => b.Contains("CREATE")))
            {
                Execute(batch);
            }
        }

        private static void Execute(string statement, params object[] values)
        {
            using (var connection = new SqlConnection(sql.ConnectionString("PEA")))
            using (var command = new SqlCommand(statement, connection))
            {
                // Example: Execute("… VALUES (@p0, @p1)", guid, xml) binds guid to @p0 and xml to
                // @p1.
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }

                connection.Open();
                // A failing statement throws SqlException, which fails the calling test, or Start
                // and so the whole class.
                command.ExecuteNonQuery();
            }
        }

        // 053: the licence check stays in force; the framework's run-licence provider refuses K0000256.
        [TestMethod]
        public void LicenseManager_PeaIsNotAllowedWithoutK0000256_AndTheRunLicenceIsRefusedWithTheFrameworksMessage()
        {
            var workItem = new WorkItem();
            var manager = workItem.Services.AddNew<PeaLicenseManager, IPeaLicenseManager>();

            // No licence is available here, so both the check and the allocation fail.
            // FreeAllocatedPeaLicense is called after the failed allocation, and the test passes
            // only if that call does not throw.
            Assert.IsFalse(manager.IsPeaAllowed);
            Assert.IsFalse(manager.TryAllocatePeaLicense(out IMessageObject message));
            StringAssert.Contains(message.Text, "K0000256");
            manager.FreeAllocatedPeaLicense();
        }

        // 053: the assignment mapping of the settings page, kept in the PEA database through the typed DataSet.
        [TestMethod]
        public void AssignmentMappings_UserRowsAreWrittenAndReadBack_DefaultsServeUntilThen()
        {
            // Document type 7 and an order row for it. With no user mapping stored yet, the first
            // read returns this row's Art_ID as the mapping's single assignment guid.
            Execute("INSERT INTO smartfix.DOKTYP (Id, Bezeichnung, DisplayName, GroupId, IsBaseType) VALUES (7, 'Rechnung', 'Rechnung', 1, 0)");
            Execute("INSERT INTO smartfix.AUFTRAG (Doktyp_ID, Art, Art_ID, Origin) VALUES (7, 0, 'default-order', 0)");
            var workItem = new WorkItem();
            workItem.Services.AddNew<DbConnectionManager, IDbConnectionController>();
            var controller = workItem.Services.AddNew<AssignmentMappingController, IAssignmentMappingController>();

            var defaults = controller.GetMappings(false);
            Assert.AreEqual("default-order", defaults[7].Assignments.Values.Single().Guid);

            // SetMapping returns true when the entry is stored. The entry is given Type
            // ServiceType, and the read-back expects it typed Service.
            Assert.IsTrue(controller.SetMapping(7, new Assignment { Id = 0, Type = AssignmentMappingType.ServiceType, Guid = "user-service" }));
            var mappings = controller.GetMappings(false);
            var assignment = mappings[7].Assignments.Values.Single();
            Assert.AreEqual("user-service", assignment.Guid);
            Assert.AreEqual(AssignmentMappingType.Service, assignment.Type);
        }

        // 053: a document type's mapping control of the assignment settings page, showing a mapping with three entries, gets
        // the next mapping (as a reset of the mappings hands it over): the shown mapping keeps its entries untouched, no
        // change is reported for it, and the control shows only the new mapping's entry; a mapping without entries takes
        // the one the user picks.
        [TestMethod]
        public void AssignmentMappingControl_GivenTheNextMapping_LeavesTheShownMappingsEntriesAsTheyWere()
        {
            var root = new UIWorkItem();
            // Entry catalogue for the combo boxes: Guid, Name and ShortName columns, with rows g1
            // to g4, each named "Auftrag " plus its guid.
            var entries = new System.Data.DataTable();
            entries.Columns.Add("Guid");
            entries.Columns.Add("Name");
            entries.Columns.Add("ShortName");
            foreach (var guid in new[] { "g1", "g2", "g3", "g4" })
            {
                entries.Rows.Add(guid, "Auftrag " + guid, guid);
            }

            // Every entry belongs to document type 7 and has Type Assignment. The shown mapping
            // has keys 1 to 3; the next mapping has only key 1, holding g4.
            Assignment Entry(int id, string guid) => new Assignment { Id = id, Type = AssignmentMappingType.Assignment, Guid = guid, DokTypeId = 7 };
            var shown = new AssignmentMapping { DocTypeDescription = "Rechnung", Assignments = new Dictionary<int, Assignment> { { 1, Entry(1, "g1") }, { 2, Entry(2, "g2") }, { 3, Entry(3, "g3") } } };
            var next = new AssignmentMapping { DocTypeDescription = "Rechnung", Assignments = new Dictionary<int, Assignment> { { 1, Entry(1, "g4") } } };
            // The using disposes the form, and with it the control added to it.
            using (var form = new System.Windows.Forms.Form())
            {
                // The resource and skinning services come from a new UIWorkItem and are fetched
                // with true.
                var control = new DoctypeAssignmentMappingControl(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true), root.Services.Get<Torderel.Framework.PresentationModel.Skinning.ISkinningManager>(true))
                {
                    BindingSource = new System.Windows.Forms.BindingSource { DataSource = new { Column1Width = 152 } },
                    BindingSourceAssignmentEntries = new System.Windows.Forms.BindingSource { DataSource = entries },
                    BindingSourceServiceTypeEntries = new System.Windows.Forms.BindingSource { DataSource = new Dictionary<string, string> { { "s1", "Leistung" } } },
                    BindingSourceSourceTypes = new System.Windows.Forms.BindingSource { DataSource = new Dictionary<AssignmentMappingType, string> { { AssignmentMappingType.Assignment, "Auftrag" }, { AssignmentMappingType.ServiceType, "Leistung" } } }
                };
                form.Controls.Add(control);
                // The form is shown so the control and its child combo boxes have window handles
                // before the bindings are set up and a mapping is assigned.
                form.Show();
                control.InitializeBindings();
                control.AssignmentMapping = new System.Collections.Generic.KeyValuePair<int, AssignmentMapping>(7, shown);
                var reported = 0;
                // The handler is attached only after the shown mapping is assigned, so events from
                // that setup are not counted. It counts only events whose mapping is the very
                // shown instance, compared by reference.
                control.AssignmentChanged += (sender, e) => reported += e.Data.Value == shown ? 1 : 0;

                control.AssignmentMapping = new System.Collections.Generic.KeyValuePair<int, AssignmentMapping>(7, next);

                // The shown mapping keeps its three entries, in order g1, g2, g3.
                CollectionAssert.AreEqual(new[] { "g1", "g2", "g3" }, shown.Assignments.Values.Select(a => a.Guid).ToArray());
                Assert.AreEqual(0, reported);
                // Depth-first walk that yields every control below parent, each one before its
                // children.
                IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control parent) => parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
                // All combo boxes except comboBoxAssignmentArt, the type selector. Exactly one box
                // left, holding g4, means the three boxes of the shown mapping are gone.
                var boxes = All(control).OfType<Torderel.Framework.Windows.Controls.ExtendedGridComboBox>().Where(b => b.Name != "comboBoxAssignmentArt").ToArray();
                CollectionAssert.AreEqual(new object[] { "g4" }, boxes.Select(b => b.SelectedValue).ToArray());

                // A mapping without an entry dictionary gets one when the user picks an entry.
                var empty = new AssignmentMapping { DocTypeDescription = "Beleg" };
                // Mapping of document type 8 whose Assignments is left null.
                control.AssignmentMapping = new System.Collections.Generic.KeyValuePair<int, AssignmentMapping>(8, empty);
                // The type is chosen first in the type box, then the entry. boxes[0] is the entry
                // box found for the previous mapping, and the test relies on the control using
                // that box for this mapping too.
                All(control).OfType<Torderel.Framework.Windows.Controls.ExtendedGridComboBox>().Single(b => b.Name == "comboBoxAssignmentArt").SelectedValue = AssignmentMappingType.Assignment;
                boxes[0].SelectedValue = "g2";
                // The pick creates the dictionary with a single entry holding g2.
                Assert.AreEqual("g2", empty.Assignments.Values.Single().Guid);
            }
        }

        // 053: the settings page of excluded clients (a tab the tray's PEA settings work item runs, 003/039; the user's
        // rights come from there too): it lists the clients marked ignored, and a client deleted from the list is no
        // longer ignored once the settings are saved.
        [TestMethod]
        public void ExcludedListPage_ListsTheIgnoredClients_AndADeletedOneIsNoLongerIgnoredAfterSaving()
        {
            // Fresh guids on every run, so these rows never clash with rows already in the shared
            // MANDANT table. Both rows have IGNORE set to 'True', and each guid is passed in its
            // string form.
            var kept = Guid.NewGuid();
            var deleted = Guid.NewGuid();
            Execute("INSERT INTO smartfix.MANDANT (MANDANT_ID, MANDANT_NAME, NUMMER, IGNORE) VALUES (@p0, 'Kept', '1', 'True')", kept.ToString());
            Execute("INSERT INTO smartfix.MANDANT (MANDANT_ID, MANDANT_NAME, NUMMER, IGNORE) VALUES (@p0, 'Deleted', '2', 'True')", deleted.ToString());
            var root = new UIWorkItem();
            root.Services.AddNew<DbConnectionManager, IDbConnectionController>();
            root.Services.AddNew<ClientController, IClientController>();
            root.Services.AddNew<ClientManager, IClientManager>();
            var saveManager = root.Services.AddNew<PeaSaveManager, IPeaSaveManager>();
            // The rights mock allows every correspondence partner and settings changes, so the
            // page is not restricted. The presentation service mock has no setup, so its members
            // return Moq's defaults.
            var rights = new Mock<IPeaAuthorizationService>();
            rights.Setup(r => r.IsCorrespondencePartnerAllowed(It.IsAny<string>())).Returns(true);
            rights.Setup(r => r.IsUserAllowedToChangeSettings()).Returns(true);
            root.Services.Add(rights.Object);
            root.Services.Add(new Mock<IWindowPresentationService>().Object);

            var page = root.WorkItems.AddNew<PeaExcludedListWorkItem>();
            ((ISettingsWorkItemBase)page).Run();
            // Order-insensitive check that both ignored clients, and only these, are listed; it
            // relies on no other test inserting ignored clients.
            CollectionAssert.AreEquivalent(new[] { kept, deleted }, page.ExcludedClients.Select(c => c.Id).ToArray());
            Assert.IsInstanceOfType(page.SmartPart.PlatformObject, typeof(SettingsPeaExclusionListView));

            // Deleting only marks the page dirty and collects the client in ClientsToRemove. The
            // database changes when SaveExcludedClients runs with both lists.
            page.OnDeleteClientClicked(this, new DataEventArgs<List<Guid>>(new List<Guid> { deleted }));
            Assert.IsTrue(page.IsDirty);
            Assert.AreEqual(SettingsSaveError.None, saveManager.SaveExcludedClients(page.ExcludedClients, page.ClientsToRemove));

            // Read back from the database through the controller: only kept is still ignored.
            Assert.AreEqual(kept, root.Services.Get<IClientController>().GetIgnoredClients().Single().Id);
        }

        // 053: a tray document sent to recognition: the request names the tray database on the UNC path and the DDA steps,
        // and it counts as sent when the recognition server accepts it.
        [TestMethod]
        public void AnalyseManager_SendsTheTrayDocumentWithTheTrayDatabaseAndTheDdaSteps_AndTheServerAcceptsIt()
        {
            // The server is started first because its port is known only then. The using disposes
            // it after the finally has cleared the two variables.
            using (var recognition = RecognitionServerStandIn.Start())
            {
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Server", "127.0.0.1");
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", recognition.Port.ToString());
                try
                {
                    var workItem = new UIWorkItem();
                    var manager = workItem.Services.AddNew<PeaAnalyseManager, IPeaAnalyseManager>();
                    var guid = Guid.NewGuid();

                    // Extension check: an upper-case ".TIF" is accepted and ".docx" is not.
                    Assert.IsTrue(manager.IsDocumentAnalysable(".TIF"));
                    Assert.IsFalse(manager.IsDocumentAnalysable(".docx"));
                    Assert.IsTrue(manager.AnalyseDocument(new AnalyseParameter
                    {
                        ComponentId = "K0005210",
                        DataBaseName = "DOCTRAY.MDF",
                        DocumentMetaData = new DocumentMetaData { Guid = guid, UserId = "me" }
                    }));

                    // Waits until a recorded line starts with "AnalyseDocumentAsync " and this
                    // guid, then takes that line with Single, so exactly one such call is
                    // expected.
                    var line = recognition.RecordedUntil(r => r.Any(l => l.StartsWith("AnalyseDocumentAsync " + guid))).Single(l => l.StartsWith("AnalyseDocumentAsync " + guid));
                    // Expected request shape: one sync step that sets the waiting state in the
                    // tray database, then the four async steps joined by commas, in load, analyse,
                    // convert and save order.
                    StringAssert.Contains(line, "sync " + PeaSteps.SetWaitingStateInDoctrayDbStep + " async " + string.Join(",",
                        PeaSteps.LoadDocumentFromDoctrayDb, DdaSteps.AnalyseWithInsiders, PeaSteps.ConvertDdaResultToDoctrayResult, PeaSteps.SaveDoctrayResultToDoctrayDb));
                    // Worked path: the third component's DATA folder is folder/tray, and
                    // DataBaseName DOCTRAY.MDF is appended, giving folder/tray/DOCTRAY.MDF.
                    StringAssert.Contains(line, "DB: " + Path.Combine(folder, "tray", "DOCTRAY.MDF") + ", User: D_DOT_PGM");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PeldeRel.Recognition.Server", null);
                    Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
                }
            }
        }

        // 053: under a Turkish culture "I" lowers to a dotless "ı"; an upper-case ".TIF" is still analysable.
        [TestMethod]
        public void AnalyseManager_TakesAnUpperCaseTifExtension_UnderATurkishCulture()
        {
            // Saved so the finally can restore it. The culture belongs to the thread, and leaving
            // tr-TR set would change string handling in whatever runs on this thread next.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                var manager = new UIWorkItem().Services.AddNew<PeaAnalyseManager, IPeaAnalyseManager>();
                Assert.IsTrue(manager.IsDocumentAnalysable(".TIF"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // 051: the state a tray document shows (the tray extenders 101 and 122 ask the client helper): from the analyser
        // data the recognition wrote, with its error's text; without data, whether the document can be analysed.
        [TestMethod]
        public void ClientHelper_FillsTheDocumentStateFromTheAnalyserData_OrFromWhetherItCanBeAnalysed()
        {
            var root = new WorkItem();
            // The plug-in is loaded by its key; the client helper is then taken from the services
            // with true.
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
            var clientHelper = root.Services.Get<IClientHelper>(true);
            // Analyser data with state Error, error LoginFailed and no items, serialised through
            // the same manager the recognition uses.
            var failed = PeldeRel.Recognition.ServiceContracts.Business.AnalyserDataManager.SerializeAnalyserData(
                new AnalyserData { State = DocumentState.Error, Error = ErrorType.LoginFailed, Item = new List<AnalyserDataItem>() });

            var state = clientHelper.FillDocumentState(failed, true);
            Assert.AreEqual(DocumentState.Error, state.State);
            // The expected state text is "Error" followed by the error's name.
            Assert.AreEqual("ErrorLoginFailed", state.StateText);
            // Without data, the second argument decides: null with true gives AnalysisPossible,
            // and an empty string with false gives AnalysisNotPossible. The other two pairings are
            // not checked.
            Assert.AreEqual(DocumentState.AnalysisPossible, clientHelper.FillDocumentState(null, true).State);
            Assert.AreEqual(DocumentState.AnalysisNotPossible, clientHelper.FillDocumentState(string.Empty, false).State);
        }

        // 010/096: the diagnostics tool's service page (as its start PeldeRel.Pea.Diag runs it): the local PEA database
        // next to what the recognition server has active; the server stand-in runs without a Smartfix engine.
        [TestMethod]
        public void DiagnosticsServicePage_ReadsTheServersActiveConfiguration_NextToTheLocalDatabase()
        {
            // The four settings are cleared in the finally; the port setting is filled later, once
            // the server's port is known.
            var settings = new[] { "RecognitionServer.DataPath", "RecognitionServer.CentralConfigurationServer", "PeldeRel.Recognition.CentralConfigurationServer", "PeldeRel.Recognition.Port" };
            // dataPath is both the server's data path here and the DATA folder in Components.xml,
            // so the local path and the server's active path come from the same folder.
            Environment.SetEnvironmentVariable(settings[0], dataPath);
            // The two central configuration server names differ only in case, and CcsAreEqual is
            // expected true, so the page compares them without regard to case.
            Environment.SetEnvironmentVariable(settings[1], "ccs01");
            Environment.SetEnvironmentVariable(settings[2], "CCS01");
            try
            {
                using (var recognition = RecognitionServerStandIn.Start())
                {
                    Environment.SetEnvironmentVariable(settings[3], recognition.Port.ToString());
                    var root = new UIWorkItem();
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
                    root.Services.AddNew<ServiceAdminManager, IServiceAdminManager>();
                    var page = root.WorkItems.AddNew<ServiceAdminWorkItem>();
                    page.Run();
                    Assert.IsInstanceOfType(page.SmartPart.PlatformObject, typeof(PeldeRel.Pea.Diag.Presentation.ServiceAdminView));

                    page.ReadCurrentConfiguration("127.0.0.1");
                    // Worked value: dataPath with PEA.mdf appended.
                    Assert.AreEqual(Path.Combine(dataPath, "PEA.mdf"), page.State[DiagStateKeys.LocalDataPath]);
                    Assert.AreEqual(dataPath, page.State[DiagStateKeys.ActiveDdaDataPath]);
                    Assert.AreEqual(true, page.State[DiagStateKeys.CcsAreEqual]);
                    Assert.AreEqual(LifetimeStatus.SmartfixError.ToString(), page.State[DiagStateKeys.ActiveDdaLifetimeStatus]);
                }
            }
            finally
            {
                foreach (var name in settings)
                {
                    Environment.SetEnvironmentVariable(name, null);
                }
            }
        }

        // 010/096: the diagnostics tool's queue page (as PeldeRel.Pea.Diag registers it): a tray document sent to
        // recognition is in the server's queue, failed for want of an engine, and its result is read from the PEA database.
        [TestMethod]
        public void DiagnosticsQueuePage_ShowsTheAnalysedDocument_AndItsResult()
        {
            // The server's queue database is the class's PEA database, so the queue the server
            // writes is the QUEUE table that the diagnostics controllers read.
            Environment.SetEnvironmentVariable("RecognitionServer.QueueDatabase", sql.ConnectionString("PEA"));
            try
            {
                using (var recognition = RecognitionServerStandIn.Start())
                {
                    Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", recognition.Port.ToString());
                    var root = new UIWorkItem();
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
                    var guid = Guid.NewGuid();
                    // Same request as in the analyse test: the tray component, DOCTRAY.MDF and
                    // user "me".
                    Assert.IsTrue(root.Services.AddNew<PeaAnalyseManager, IPeaAnalyseManager>().AnalyseDocument(new AnalyseParameter
                    {
                        ComponentId = "K0005210", DataBaseName = "DOCTRAY.MDF", DocumentMetaData = new DocumentMetaData { Guid = guid, UserId = "me" }
                    }));
                    root.Services.AddNew<DDAManager, IDDAManager>();
                    root.Services.AddNew<PeldeRel.Pea.Diag.Data.DdaResultController, PeldeRel.Pea.Diag.Data.IDdaResultController>();
                    var page = root.WorkItems.AddNew<DdaQueueWorkItem>();
                    page.Run();

                    // Queue entries of user "me", the UserId of the request. The entry is picked
                    // by this test's guid because other tests add rows for the same user.
                    page.SetQueueEntries("me");
                    var entry = ((List<PeldeRel.Pea.Diag.Interfaces.BusinessObjects.ExtendedQueueEntry>)page.State[DiagStateKeys.QueueEntries]).Single(e => e.Guid == guid);
                    Assert.AreEqual(ErrorType.InsidersNotAvailable, entry.ErrorType);
                    // Puts the entry's result into State under AnalyseResult; its ResultXml
                    // deserialises to state Error.
                    page.GetAnalyseResult(guid);

                    var result = (AnalyseResult)page.State[DiagStateKeys.AnalyseResult];
                    Assert.AreEqual(ErrorType.InsidersNotAvailable, result.ErrorType);
                    Assert.AreEqual(DocumentState.Error, PeldeRel.Recognition.ServiceContracts.Business.AnalyserDataManager.DeserializeAnalyserData(result.ResultXml).State);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("RecognitionServer.QueueDatabase", null);
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
            }
        }

        // PeldeRel.Pea.Diag.exe (its start, with no recognition server answering): an entry chosen on the queue page before
        // the result page was ever opened shows its result there, another entry its own.
        [TestMethod]
        public void DiagnosticsTool_ResultPageShowsTheEntryChosenBeforeItWasFirstOpened()
        {
            // Two queue rows for user "me" with the same status values. Their results differ only
            // in State (Error for the first, Analysed for the second), so each check can tell
            // whose result is shown.
            var guids = new[] { Guid.NewGuid(), Guid.NewGuid() };
            for (var i = 0; i < 2; i++)
            {
                Execute("INSERT INTO smartfix.QUEUE (GUID, USERID, TIMESTAMP, LASTCHANGE, FAILEDATTEMPTS, PROGRESS, STATUS, ERRORTYPE, PRIORITY, RESULT) VALUES (@p0, 'me', GETDATE(), GETDATE(), 0, 4, 1, 0, 100, @p1)",
                    guids[i], "<AnalyserData version=\"3\"><State>" + (i == 0 ? "Error" : "Analysed") + "</State></AnalyserData>");
            }

            // Binding port 0 lets the system pick a free loopback port. The listener is stopped at
            // once, so nothing listens on the port handed to the tool.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", ((System.Net.IPEndPoint)free.LocalEndpoint).Port.ToString());
            free.Stop();
            // The tool's Main runs on its own thread, set to STA as Windows Forms requires, so
            // this thread stays free to poll.
            var tool = new System.Threading.Thread(() => PeldeRel.Pea.Diag.Program.Main(new string[0]));
            tool.SetApartmentState(System.Threading.ApartmentState.STA);
            tool.Start();
            System.Windows.Forms.Form form = null;
            // Polls every 500 ms, at most 120 times (about 60 seconds), for a visible open form
            // that holds a TabWorkspace.
            for (var i = 0; i < 120 && !(form?.Visible ?? false); i++)
            {
                System.Threading.Thread.Sleep(500);
                form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Controls.OfType<Torderel.Framework.Windows.Forms.TabWorkspace>().Any());
            }

            try
            {
                var pages = form.Controls.OfType<Torderel.Framework.Windows.Forms.TabWorkspace>().Single();
                // Runs on the tool's UI thread through Invoke, because the controls belong to that
                // thread. It chooses the entry on the queue view, then selects the tab titled
                // "Analyseergebnis" and returns the text of that page's RichTextBox.
                string Choose(Guid guid) => (string)form.Invoke(new Func<string>(() =>
                {
                    var tabs = pages.TabPages.Cast<System.Windows.Forms.TabPage>();
                    tabs.SelectMany(p => p.Controls.OfType<PeldeRel.Pea.Diag.Presentation.DdaQueueView>()).Single().DdaQueueController.UpdateAnalyseResult(guid);
                    pages.SelectedTab = tabs.Single(p => p.Text == "Analyseergebnis");
                    return pages.SelectedTab.Controls[0].Controls.OfType<System.Windows.Forms.RichTextBox>().Single().Text;
                }));

                // The first call chooses an entry before the result tab was ever selected; the
                // second checks that choosing another entry replaces the result shown.
                StringAssert.Contains(Choose(guids[0]), "<State>Error</State>");
                StringAssert.Contains(Choose(guids[1]), "<State>Analysed</State>");
            }
            finally
            {
                // The form is closed on its own thread, and Join waits for Main to return before
                // the port setting is cleared.
                form.Invoke(new Action(form.Close));
                tool.Join();
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
            }
        }

        // 010/096: the diagnostics tool's tracing page: the expert log is off at the start; tracing set with the expert
        // log on reaches the server, which reloads its engine with the log.
        [TestMethod]
        public void DiagnosticsTracingPage_SetsTheServersTracing_AndSwitchesTheExpertLogOn()
        {
            using (var recognition = RecognitionServerStandIn.Start())
            {
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", recognition.Port.ToString());
                try
                {
                    var root = new UIWorkItem();
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
                    root.Services.AddNew<DDAManager, IDDAManager>();
                    var page = root.WorkItems.AddNew<DiagnosticWorkItem>();
                    page.Run();
                    // ExpertLogActivated is false right after Run.
                    Assert.AreEqual(false, page.State[DiagStateKeys.ExpertLogActivated]);

                    // Tracing level "3" with two true flags; the recorded calls show that the
                    // second flag turns the expert log on.
                    page.SetTracing("3", true, true);

                    var recorded = recognition.RecordedUntil(r => r.Contains("ReinitializeSmartfix expert log True"));
                    // Exactly these two calls, in this order: the tracing is set before the engine
                    // is reinitialised with the expert log.
                    CollectionAssert.AreEqual(new[] { "SetTracing 3 True", "ReinitializeSmartfix expert log True" }, recorded);
                    Assert.AreEqual(true, page.State[DiagStateKeys.ExpertLogActivated]);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
                }
            }
        }

        // 010/096: the diagnostics tool's configuration page shows the recognition server's configuration table; an
        // edited value is written to the server and the page says it was saved.
        [TestMethod]
        public void DiagnosticsConfigurationPage_WritesAnEditedValueToTheServer()
        {
            using (var recognition = RecognitionServerStandIn.Start())
            {
                Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", recognition.Port.ToString());
                try
                {
                    var root = new UIWorkItem();
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
                    root.Services.AddNew<DDAManager, IDDAManager>();
                    var page = root.WorkItems.AddNew<DdaConfigWorkItem>();
                    page.Run();
                    var view = (PeldeRel.Pea.Diag.Presentation.DdaConfigView)page.SmartPart.PlatformObject;
                    // Configuration table held by the view's controller; eight rows are expected
                    // from the server.
                    var table = view.DdaConfigController.ConfigDictionary;
                    Assert.AreEqual(8, table.Rows.Count);

                    // Edits the row keyed MaxPort. GridDataChanged is then called directly, as the
                    // grid would call it after an edit, and the server records the key with the
                    // new value.
                    table.Select("Key = 'MaxPort'")[0]["Value"] = "9100";
                    view.DdaConfigController.GridDataChanged();

                    CollectionAssert.Contains(recognition.RecordedUntil(r => r.Contains("SetConfigDictionaryValue MaxPort 9100")), "SetConfigDictionaryValue MaxPort 9100");
                    Assert.AreEqual(true, page.State[DiagStateKeys.DdaConfigSaved]);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PeldeRel.Recognition.Port", null);
                }
            }
        }

        // 101: a recognised field of a tray page the viewer turned by 90 degrees: it moves and turns with the page (the
        // page after the turn is 600 wide).
        [TestMethod]
        public void RotationManager_TurnsARecognisedFieldWithItsPage()
        {
            // Field at (10, 20), 30 wide and 40 high.
            var geometry = new Geometry { Location = new GeometryLocation { X = 10, Y = 20 }, Size = new GeometrySize { Width = 30, Height = 40 } };

            // Worked turn by 90 degrees on a page 600 wide after the turn: X becomes 600 − 20 − 40
            // = 540, Y becomes the old X (10), and width and height swap to 40 and 30.
            new PeldeRel.Pea.Client.DocTray.Base.Business.RotationManager().RotateGeometry(geometry, 90, new System.Drawing.Size(600, 800));

            Assert.AreEqual(540, geometry.Location.X);
            Assert.AreEqual(10, geometry.Location.Y);
            Assert.AreEqual(40, geometry.Size.Width);
            Assert.AreEqual(30, geometry.Size.Height);
        }

        // 003: the classic DMS client's setup page: switching PEA on is cancelled with the licence manager's message, the
        // run licence K0000256 is refused.
        [TestMethod]
        public void ClassicSetupPage_SwitchingPeaOnIsCancelled_TheLicenceIsRefused()
        {
            var root = new UIWorkItem();
            root.Services.AddNew<PeaLicenseManager, IPeaLicenseManager>();
            // Loose mock that records Show for the Verify below.
            var messages = new Mock<IMessageManager>();
            root.Services.Add(messages.Object);
            var page = root.WorkItems.AddNew<PeldeRel.Pea.Client.DmsClassic.Workflow.PeaSetupWorkItem>();
            var switching = new System.ComponentModel.CancelEventArgs();

            // The handler is called directly with a fresh CancelEventArgs, whose Cancel starts
            // false.
            page.OnPeaEnablingChanging(this, switching);

            Assert.IsTrue(switching.Cancel);
            // Show must have been called with a null owner and a message naming the licence id.
            messages.Verify(m => m.Show(null, It.Is<IMessageObject>(o => o.Text.Contains("K0000256"))));
        }

        // 039: the new DMS's index mask asks the PEA extender for suggestions: the recognised year of assessment and
        // document number of a tray document's analyser data as "Indexing.*" values; of a key given twice the first counts.
        [TestMethod]
        public void DmsIndexMaskExtender_SuggestsTheRecognisedYearAndDocumentNumber()
        {
            var data = new AnalyserData { State = DocumentState.AnalysisCompleted, Item = new List<AnalyserDataItem>() };
            data.Item.Add(new AnalyserDataItem { Key = "IndexMask.YearOfAssessment", Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = "2023" } } });
            data.Item.Add(new AnalyserDataItem { Key = "IndexMask.DocumentNumber", Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = "17" } } });
            // A known key given twice: the first stays, as for any other key.
            data.Item.Add(new AnalyserDataItem { Key = "IndexMask.YearOfAssessment", Alternative = new List<AnalyserDataItemAlternative> { new AnalyserDataItemAlternative { Value = "2024" } } });
            var serialized = PeldeRel.Recognition.ServiceContracts.Business.AnalyserDataManager.SerializeAnalyserData(data);

            // Keys are re-prefixed, so "IndexMask.YearOfAssessment" comes back as
            // "Indexing.YearOfAssessment", and the value is the item's first alternative.
            var suggestions = new PeldeRel.Pea.Client.Dms.Business.DmsIndexMaskAutomationExtender().DeserializeAnalyzerData(serialized);

            Assert.AreEqual("2023", suggestions["Indexing.YearOfAssessment"].Value);
            Assert.AreEqual("17", suggestions["Indexing.DocumentNumber"].Value);
        }

        // 122: documents imported into the tray while Fred is off: a document it cannot analyse is marked so in the tray
        // database, an analysable one waits for the switch; the tray is told to refresh once the states are written.
        [TestMethod]
        public void FredExtender_ImportWhileOff_MarksTheUnanalysableDocument_AndRefreshesTheTray()
        {
            var root = new WorkItem();
            // The extender reads the active flag from the root's State under this key; false makes
            // it treat imports as switched off.
            root.State["PeldeRel.Fred.ClientBase.StateKeys.IsFredActive"] = false;
            // The tray manager mock records UpdateDocumentAnalyserData calls for the Verify
            // checks.
            var tray = new Mock<PeldeRel.Dokumentekorb.Public.Business.IPublicTrayManager>();
            root.Services.Add(tray.Object);
            // The invoice manager loads the OCR product's plug-ins, which are not here; a mock answers for the file types.
            var invoices = new Mock<PeldeRel.Fred.ClientBase.Interface.IInvoiceManager>();
            // Only ".pdf" returns true; any other extension gets Moq's default false, so the
            // ".docx" document counts as not analysable.
            invoices.Setup(m => m.IsDocumentAnalysable(".pdf")).Returns(true);
            root.Services.Add(invoices.Object);
            var extender = root.WorkItems.AddNew<PeldeRel.Fred.ClientBase.Workflow.FredAutomationExtender>();
            // Set by the refresh event; the test waits on it for up to one minute instead of
            // asserting at once, so the event may come from another thread.
            var refreshed = new System.Threading.ManualResetEventSlim();
            extender.NewTrayInformationReceived += (sender, e) => refreshed.Set();
            // Each document gets a new Guid, an AnalyzerData property that keeps whatever the
            // extender assigns, and the given extension as Application.
            Func<string, Mock<PeldeRel.Dokumentekorb.Public.ITrayDocument>> document = application =>
            {
                var d = new Mock<PeldeRel.Dokumentekorb.Public.ITrayDocument>();
                d.SetupProperty(x => x.Guid, Guid.NewGuid());
                d.SetupProperty(x => x.AnalyzerData);
                d.SetupGet(x => x.Application).Returns(application);
                return d;
            };
            var invoice = document(".pdf");
            var letter = document(".docx");

            extender.ProcessTrayDocuments(new[] { invoice.Object, letter.Object }, PeldeRel.Dokumentekorb.Public.ImportContext.DocTray);

            Assert.IsTrue(refreshed.Wait(TimeSpan.FromMinutes(1)));
            // Expected value built from AnalysisNotPossible and NoError. It must be set on the
            // document and written to the tray database under the document's guid.
            var notPossible = PeldeRel.Recognition.Business.DocumentStateManager.GenerateAnalyseResultState(DocumentState.AnalysisNotPossible, ErrorType.NoError);
            Assert.AreEqual(notPossible, letter.Object.AnalyzerData);
            tray.Verify(t => t.UpdateDocumentAnalyserData(letter.Object.Guid.Value, notPossible));
            // The analysable invoice keeps null analyser data and is never written; it is left to
            // wait for the switch.
            Assert.IsNull(invoice.Object.AnalyzerData);
            tray.Verify(t => t.UpdateDocumentAnalyserData(invoice.Object.Guid.Value, It.IsAny<string>()), Times.Never());
        }

        // 122: Fred switched on from the tray's toolbar is on again at the next start: the user's setting is written
        // when the tray shuts down and read by the next session's settings manager.
        [TestMethod]
        public void FredExtender_SwitchedOnBeforeShutDown_IsActiveOnTheNextStart()
        {
            // Settings folder inside folder, so Stop removes the stored user settings; the
            // variable itself is cleared in the finally.
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", Path.Combine(folder, "settings"));
            try
            {
                var root = new WorkItem();
                // Starts switched off, so the toolbar action switches it on.
                root.State["PeldeRel.Fred.ClientBase.StateKeys.IsFredActive"] = false;
                root.Services.AddNew<PeldeRel.Fred.ClientBase.Business.FredAutomationSettingsManager, PeldeRel.Fred.ClientBase.Interface.IFredAutomationSettingsManager>();
                var extender = root.WorkItems.AddNew<PeldeRel.Fred.ClientBase.Workflow.FredAutomationExtender>();

                extender.GetToolbarButtonSettings().DoAction();
                // OnApplicationShutDown writes the user setting. A new WorkItem with its own
                // settings manager then reads it, as the next session would.
                extender.OnApplicationShutDown();

                var next = new WorkItem();
                var settings = next.Services.AddNew<PeldeRel.Fred.ClientBase.Business.FredAutomationSettingsManager, PeldeRel.Fred.ClientBase.Interface.IFredAutomationSettingsManager>();
                Assert.IsTrue(settings.UserSettings.ActiveOnStartUp);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", null);
            }
        }

        // 122 in the tray: Dokumentenkorb.exe, as shipped, loads the Fred client by its plug-in key (047's App.config) and
        // its main work item creates the Fred extender from the entry-point setting; the extender asks the OCR product's
        // activation (not activated here) and runs switched off.
        [TestMethod]
        public void DokumentenkorbExe_CreatesTheFredExtenderOfItsConfiguration_StoppedByTheOcrActivation()
        {
            // The tray executable from the Debug net48 build output under the Suite.sln directory;
            // it has to be built before this test runs.
            var exe = Path.Combine(Root(), "PeldeRel.Dokumentekorb", "bin", "Debug", "net48", "Dokumentenkorb.exe");
            var log = Path.Combine(folder, "dko-fred.log");
            // Under the Mono runtime the executable is started through the mono command, with its
            // path as the first argument; otherwise it is started directly.
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new System.Diagnostics.ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "-splash:no")
            {
                UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe)
            };
            // UseShellExecute has to be false for these variables to reach the process.
            // MONO_IOMAP=all lets Mono resolve file paths whatever their case and separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Own settings folder, trace file and level Information, so the extender's start line
            // reaches the log the loop reads.
            start.EnvironmentVariables["Torderel.Framework.SettingsFolder"] = Path.Combine(folder, "dko-settings");
            start.EnvironmentVariables["Torderel.Framework.TraceFile"] = log;
            start.EnvironmentVariables["Torderel.Framework.TraceLevel"] = "Information";
            using (var tray = System.Diagnostics.Process.Start(start))
            {
                try
                {
                    // Polls every 500 ms, at most 240 times (about two minutes), until the log
                    // exists and mentions the automation extender.
                    for (var i = 0; i < 240 && !(File.Exists(log) && File.ReadAllText(log).Contains("Automation extender")); i++)
                    {
                        System.Threading.Thread.Sleep(500);
                    }

                    StringAssert.Contains(File.ReadAllText(log), "Automation extender FredAutomationExtender running, enabled: False");
                }
                finally
                {
                    // Killed if still running, whether the assertion passed or not.
                    if (!tray.HasExited)
                    {
                        tray.Kill();
                    }
                }
            }
        }

        // 010/096: the diagnostics tool's file system watcher page shows the watcher's settings; an edited value is
        // saved into the watcher's configuration file and the page says so.
        [TestMethod]
        public void DiagnosticsFileSystemWatcherPage_SavesAnEditedSettingIntoTheWatchersConfiguration()
        {
            var root = new UIWorkItem();
            root.Services.AddNew<FileSystemWatcherManager, IFileSystemWatcherManager>();
            var page = root.WorkItems.AddNew<FileSystemWatcherWorkItem>();
            page.Run();
            var view = (PeldeRel.Pea.Diag.Presentation.FileSystemWatcherView)page.SmartPart.PlatformObject;
            var settings = view.FileSystemWatcherController.FswSettings;
            // The 30 is read from the copied App.config; the test relies on no other test changing
            // this key in the shared copy.
            Assert.AreEqual("30", settings.Select("Key = 'PollingInterval'")[0]["Value"]);

            // The edit changes only the DataTable row. SettingsChanged, called as the grid would
            // call it, saves the table into the config file.
            settings.Select("Key = 'PollingInterval'")[0]["Value"] = "45";
            view.FileSystemWatcherController.SettingsChanged();

            Assert.AreEqual(true, page.State[DiagStateKeys.FswSettingsSaved]);
            // Reloaded from disk, so the check covers what was written and not the table in
            // memory.
            var file = System.Xml.Linq.XDocument.Load(Path.Combine(folder, "prog", "PeldeRel.Pea.FileSystemWatcher.exe.config"));
            Assert.AreEqual("45", file.Descendants("PollingInterval").Single().Value);
        }

        // 010/096: a value the file system watcher page's grid takes with Enter is saved, and the tool goes on (Mono's
        // grid moved on with a row the save had bound anew, and the exception ended the tool).
        [TestMethod]
        public void DiagnosticsFileSystemWatcherPage_SavesAValueConfirmedWithEnter()
        {
            var root = new UIWorkItem();
            root.Services.AddNew<FileSystemWatcherManager, IFileSystemWatcherManager>();
            var page = root.WorkItems.AddNew<FileSystemWatcherWorkItem>();
            page.Run();
            using (var form = new System.Windows.Forms.Form())
            {
                // The view is hosted on a shown form so the grid has a handle and accepts edits.
                form.Controls.Add((System.Windows.Forms.Control)page.SmartPart.PlatformObject);
                form.Show();
                var grid = form.Controls[0].Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                // The current cell is the Value column of the row whose Key is
                // MaxTriesBeforeBlacklisting; BeginEdit(true) selects the cell's text.
                grid.CurrentCell = grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single(r => (string)r.Cells["Key"].Value == "MaxTriesBeforeBlacklisting").Cells["Value"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "12";
                // ProcessDialogKey is protected, so it is invoked through reflection with Enter,
                // the path the grid uses for the key from the keyboard.
                typeof(System.Windows.Forms.DataGridView).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { System.Windows.Forms.Keys.Enter });
                // DoEvents runs the messages queued by the commit, so anything the grid posts is
                // handled before the asserts.
                System.Windows.Forms.Application.DoEvents();

                Assert.AreEqual(true, page.State[DiagStateKeys.FswSettingsSaved]);
                var file = System.Xml.Linq.XDocument.Load(Path.Combine(folder, "prog", "PeldeRel.Pea.FileSystemWatcher.exe.config"));
                Assert.AreEqual("12", file.Descendants("MaxTriesBeforeBlacklisting").Single().Value);
            }
        }

        // 010/096: the diagnostics tool's subject mapping page: a subject chosen for a document type is written to the
        // PEA database (an existing mapping is updated), and the automatic mapping maps an unmapped document type to
        // the DMS subject of its name. A group without document types does not hinder reading the mappings.
        [TestMethod]
        public void DiagnosticsSubjectMappingPage_WritesAChosenSubject_AndMapsAutomaticallyByName()
        {
            // Group 6 gets no document types; the mappings have to be read despite it.
            Execute("INSERT INTO smartfix.DOKTYP_GRUPPEN (Id, DisplayName, SortOrder) VALUES (5, 'Bank', 5)");
            Execute("INSERT INTO smartfix.DOKTYP_GRUPPEN (Id, DisplayName, SortOrder) VALUES (6, 'Leer', 6)");
            Execute("INSERT INTO smartfix.DOKTYP (Id, Bezeichnung, DisplayName, GroupId, IsBaseType) VALUES (21, 'Kontoauszug', 'Kontoauszug', 5, 0)");
            Execute("INSERT INTO smartfix.DOKTYP (Id, Bezeichnung, DisplayName, GroupId, IsBaseType) VALUES (22, 'Lieferschein', 'Lieferschein', 5, 0)");
            // Existing mapping for document type 21, so choosing a subject for it updates this row
            // instead of adding one.
            Execute("INSERT INTO smartfix.DOKTYP_BETREFFKNIGGE (Doktyp_ID, DMS_ID, MappingType) VALUES (21, 'old-subject', 1)");
            var root = new UIWorkItem();
            root.Services.AddNew<DbConnectionManager, IDbConnectionController>();
            root.Services.AddNew<SubjectMappingController, ISubjectMappingController>();
            root.Services.AddNew<PeaSubjectMappingManager, IPeaSubjectMappingManager>();
            // The DMS's subject catalogue (the DMS client's ISubjectEntriesManager reads it from the DMS).
            var subjects = new Mock<ISubjectEntriesManager>();
            // "Lieferschein" matches document type 22's name. No subject is named Kontoauszug, so
            // the automatic mapping has nothing to give document type 21.
            subjects.Setup(m => m.GetSubjectEntries()).Returns(new Dictionary<string, string> { { "s1", "Lieferschein" }, { "s2", "Bank" } });
            root.Services.Add(subjects.Object);
            // Registered beside the ISubjectMappingController of the imported namespaces; the
            // unqualified name in the final read-back resolves to that imported interface.
            root.Services.AddNew<PeldeRel.Pea.Diag.Data.SubjectMappingController, PeldeRel.Pea.Diag.Data.ISubjectMappingController>();
            root.Services.AddNew<SubjectMappingManager, ISubjectMappingManager>();
            var page = root.WorkItems.AddNew<SubjectMappingWorkItem>();
            page.Run();
            var view = (PeldeRel.Pea.Diag.Presentation.SubjectMappingView)page.SmartPart.PlatformObject;
            // The page keys mappings by document type name and holds the stored subject id.
            Assert.AreEqual("old-subject", view.SubjectMappingController.SubjectMappings["Kontoauszug"]);

            // Worked change: Kontoauszug (21) goes from old-subject to s2, and the page stores the
            // saved message.
            view.SubjectMappingController.MappingChanged("Kontoauszug", "s2");
            Assert.AreEqual(PeldeRel.Pea.Diag.Globals.MessageIds.SubjectMappingSaved, page.State[SubjectMappingWorkItem.SubjectMappingMessage]);
            // Automatic mapping: the unmapped Lieferschein (22) matches subject s1 by name.
            view.SubjectMappingController.TryAutoMapping();

            Assert.AreEqual(PeldeRel.Pea.Diag.Globals.MessageIds.SubjectAutoMappingFinished, page.State[SubjectMappingWorkItem.SubjectMappingMessage]);
            Assert.AreEqual("s1", view.SubjectMappingController.SubjectMappings["Lieferschein"]);
            // Read back from the database by document type id: 21 holds s2 and 22 holds s1.
            var stored = root.Services.Get<ISubjectMappingController>().GetSubjectMappings();
            Assert.AreEqual("s2", stored[21].Guid);
            Assert.AreEqual("s1", stored[22].Guid);
        }

        // 126: the app's check of the PEA database version (the client helper's CheckDbVersion, which the PEA clients ask
        // before they start) and its upgrade through the data-adaption tool.
        [TestMethod]
        public void CheckVersionManager_OlderDatabaseIsUpgraded_ThenItsVersionIsOk()
        {
            // An empty PEA.mdf is placed in the DATA folder before the check.
            File.WriteAllText(Path.Combine(dataPath, "PEA.mdf"), string.Empty);
            // The version table is emptied first, so the check sees only the row inserted here,
            // whatever other tests left behind.
            Execute("DELETE FROM TORDEREL.u_dgp_verwaltung_komponente");
            // Version 12.2 (7) is older than 12.3B (456) in DBVersion.ver, so the first check
            // fails.
            Execute("INSERT INTO TORDEREL.u_dgp_verwaltung_komponente (name, version, status) VALUES ('KERN_PEA', '12.2 (7)', 'FERTIG')");
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
            var clientHelper = root.Services.Get<IClientHelper>(true);

            Assert.IsFalse(clientHelper.CheckDbVersion());
            root.Services.Get<ICheckVersionManager>(true).UpdateDatabase();

            Assert.IsTrue(clientHelper.CheckDbVersion());
            // After the upgrade, a file named after the expected version is in the DATA folder.
            // Dimitra.log there holds the condition: the current version, then the expected one,
            // separated by a semicolon, with the parentheses around the build numbers dropped.
            Assert.IsTrue(File.Exists(Path.Combine(dataPath, "DBVersion 12.3B (456).trf")));
            StringAssert.Contains(File.ReadAllText(Path.Combine(dataPath, "Dimitra.log")), "condition '12.2 7;12.3B 456'");
            // Removed so it does not stay in the DATA folder that the other tests share.
            File.Delete(Path.Combine(dataPath, "DBVersion 12.3B (456).trf"));
        }

        // 126: the data-adaption console's calls over COM (initialize, getDPState, getDPRuntimeMinutes, destroy).
        [TestMethod]
        public void ConfigComponent_ReportsAnObsoleteDataPathToTheConsole_WithCurrentAndExpectedVersion()
        {
            var path = dataPath;
            // Same emptying as in the version check; the row written here reads version 12.1 (3).
            Execute("DELETE FROM TORDEREL.u_dgp_verwaltung_komponente");
            Execute("INSERT INTO TORDEREL.u_dgp_verwaltung_komponente (name, version, status) VALUES ('KERN_PEA', '12.1 (3)', 'FERTIG')");
            // Console here is the nested class below, which records every condition string.
            var console = new Console();
            IDvDTConfig component = new ConfigComponent();

            // The component is given "12.3" and "456", yet the expected side of the condition
            // reads "12.3B 456", the version in DBVersion.ver.
            component.initialize(console, "12.3", "456");
            // Both queries ask about dataPath on this machine, under the DATA category, with a
            // default DPLocation.
            var state = component.getDPState(Environment.MachineName, path, "DATA", default(DPLocation));
            var minutes = component.getDPRuntimeMinutes(Environment.MachineName, path, "DATA", default(DPLocation));
            // destroy is called before the asserts, closing the initialize, query, destroy
            // sequence the console follows.
            component.destroy();

            Assert.AreEqual(DPState.state_obsolete, state);
            CollectionAssert.AreEqual(new[] { "12.1 3;12.3B 456" }, console.Conditions);
            // The runtime estimate only has to lie between 1 and 4 minutes.
            Assert.IsTrue(minutes >= 1 && minutes <= 4);
        }

        /// <summary>
        /// Records each setConditionString call in order; inside PeaClientTests this name hides
        /// System.Console.
        /// </summary>
        private sealed class Console : IDvDTConsole
        {
            /// <summary>
            /// Grows by one entry per call and is never cleared, since each test creates its own
            /// instance.
            /// </summary>
            public List<string> Conditions { get; } = new List<string>();

            public void setConditionString(string wszConditionString) => this.Conditions.Add(wszConditionString);
        }
    }
}
