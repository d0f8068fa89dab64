using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Base.Data.DataAccess;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace PeldeRel.Suite.Tests
{
    /// <summary>
    /// The shared DMS layer: 005's data access through DmsDataModelAccessService, the service locator
    /// DmsServiceProvider and DmsDataModelConnectionManager, against the SQL Server stand-in (started here on a free
    /// port with its own data folder; the DMS configuration INI names the database path).
    /// </summary>
    [TestClass]
    public class SharedDmsTests
    {
        private const string DatabasePath = @"C:\TORDEREL\DATEN\DMS\DMSDB.mdf";
        private static Process _server;
        private static string _dataDirectory;
        private static int _port;

        [ClassInitialize]
        public static void StartServer(TestContext context)
        {
            _dataDirectory = Path.Combine(Path.GetTempPath(), "shareddms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dataDirectory);
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            var program = Path.Combine(dir.FullName, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe");
            var args = "-port 0 -data \"" + _dataDirectory + "\"";
            var mono = Type.GetType("Mono.Runtime") != null;
            _server = Process.Start(new ProcessStartInfo(mono ? "mono" : program, mono ? "\"" + program + "\" " + args : args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true,
                WorkingDirectory = Path.GetDirectoryName(program)
            });
            var line = _server.StandardOutput.ReadLine();
            _port = int.Parse(line.Substring("listening on 127.0.0.1,".Length).Split(' ')[0]);

            // The framework's connection manager points its connections at this server; the DMS configuration
            // (INI) names the DMS database.
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + _port);
            var ini = Path.Combine(_dataDirectory, "PeldeRel.ini");
            File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=" + DatabasePath + "\r\n");
            Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", ini);

            Execute(@"CREATE TABLE [dbo].[N_MANDANT_GRUPPE] ([MANDANT_GRUPPE_ACL] nvarchar(255) NULL, [MANDANT_GRUPPE] nvarchar(50) NULL,
                [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL)");
            Execute(@"INSERT INTO [dbo].[N_MANDANT_GRUPPE] ([MANDANT_GRUPPE_ACL], [MANDANT_GRUPPE], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                VALUES ('ALLE', 'Nord', '2024-05-06 07:08:09', 'ADMIN', 0, 'A1'), ('GF', 'Sued', '2024-05-06 07:08:09', 'ADMIN', 0, 'A2')");
            Execute(@"CREATE TABLE [dbo].[N_MANDANT] ([MANDANT_ID] nvarchar(10) NOT NULL, [MANDANT_GUID] nvarchar(128) NULL,
                [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(44) NULL,
                [MANDANT_ACL] nvarchar(255) NULL, [MANDANT_BEZ] nvarchar(100) NULL, [MANDANT_GRUPPE] nvarchar(50) NULL, [MANDANT_NR] nvarchar(20) NULL,
                [MANDANT_ORT] nvarchar(50) NULL, [MANDANT_PLZ] nvarchar(10) NULL, [MANDANT_STEUER] nvarchar(30) NULL, [MANDANT_STR] nvarchar(50) NULL,
                [MANDANT_VERANTW] nvarchar(50) NULL, [MANDANT_V_ABSCHLUSS] nvarchar(50) NULL, [MANDANT_V_ANLAGEN] nvarchar(50) NULL,
                [MANDANT_V_BESCHEID] nvarchar(50) NULL, [MANDANT_V_BW_BER] nvarchar(50) NULL, [MANDANT_V_FIBU] nvarchar(50) NULL,
                [MANDANT_V_LOHN] nvarchar(50) NULL, [MANDANT_V_NOTARIAT] nvarchar(50) NULL, [MANDANT_V_RECHT_BER] nvarchar(50) NULL,
                [MANDANT_V_STEUERN] nvarchar(50) NULL, [MANDANT_V_STE_BER] nvarchar(50) NULL, [MANDANT_V_WP] nvarchar(50) NULL,
                [MANDANT_USTID] nvarchar(30) NULL, [MANDANT_STATUS] nvarchar(10) NULL, [MANDANT_UNTERNEHMEN] nvarchar(50) NULL, [MANDANT_NL] nvarchar(50) NULL,
                [KZL_UNT_ID] int NULL, [KZL_UNT_NR] int NULL, [KZL_NL_ID] int NULL, [KZL_NL_NR] int NULL, [KZL_SG_ID] int NULL, [KZL_SG_NR] int NULL,
                [KZL_SG_BEZ] nvarchar(50) NULL, [MANDANT_PARTNER_NR] int NULL, [MANDANT_PARTNER_NAME] nvarchar(50) NULL,
                [MANDANT_EMAIL] nvarchar(100) NULL, [MANDANT_FAX] nvarchar(30) NULL)");
            Execute(@"INSERT INTO [dbo].[N_MANDANT] ([MANDANT_ID], [MANDANT_GUID], [SYSTIMESTAMP], [SYSMODIFYUSER])
                VALUES ('000004711', 'alt-1', '2024-05-06 07:08:09', 'ADMIN'), ('000004712', 'alt-2', '2024-05-06 07:08:09', 'ADMIN')");
            Execute(@"CREATE TABLE [dbo].[N_ARP_BEREICH] ([ARP_BEREICH_ID] int NOT NULL, [ARP_BEREICH_ACL] nvarchar(255) NULL, [ARP_BEREICH_BEZ] nvarchar(50) NULL,
                [ARP_BEREICH_BEZ_DMS] nvarchar(50) NULL, [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL)");
            Execute(@"CREATE TABLE [dbo].[N_ARP_ORDNER] ([ARP_ORDNER_ID] int NOT NULL, [ARP_ORDNER_ACL] nvarchar(255) NULL, [ARP_ORDNER_BEZ] nvarchar(50) NULL,
                [ARP_BEREICH_LINK] int NULL, [ARP_BEREICH_BEZ] nvarchar(50) NULL, [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL)");
            Execute(@"INSERT INTO [dbo].[N_ARP_BEREICH] ([ARP_BEREICH_ID], [ARP_BEREICH_ACL], [ARP_BEREICH_BEZ], [ARP_BEREICH_BEZ_DMS], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                VALUES (1, NULL, 'Steuern', 'Steuerakten', '2024-05-06 07:08:09', 'ADMIN', 0, 'B1'), (2, NULL, 'Lohn', 'Lohnakten', '2024-05-06 07:08:09', 'ADMIN', 0, 'B2')");
            Execute(@"INSERT INTO [dbo].[N_ARP_ORDNER] ([ARP_ORDNER_ID], [ARP_ORDNER_ACL], [ARP_ORDNER_BEZ], [ARP_BEREICH_LINK], [ARP_BEREICH_BEZ], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
                VALUES (10, NULL, 'Bescheide', 1, 'Steuern', '2024-05-06 07:08:09', 'ADMIN', 0, 'C1')");
        }

        [ClassCleanup]
        public static void StopServer()
        {
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
            Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", null);
            if (_server != null && !_server.HasExited)
            {
                _server.Kill();
                _server.WaitForExit(10000);
            }

            Directory.Delete(_dataDirectory, true);
        }

        private static object Execute(string sql)
        {
            var connectionString = "Data Source=127.0.0.1," + _port + ";Initial Catalog=" + DatabasePath + ";User ID=sa;Password=stand-in;Pooling=false";
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                {
                    return command.ExecuteScalar();
                }
            }
        }

        private static IDmsDataModelAccessService CreateAccessService()
        {
            var root = new WorkItem();
            root.Services.AddNew<DmsDataModelConnectionManager, IDmsDataModelConnectionManager>();
            return root.Services.AddNew<DmsDataModelAccessService, IDmsDataModelAccessService>();
        }

        [TestMethod]
        public void DataModelAccess_ReadsAndInsertsClientGroupsInTheDmsDatabase()
        {
            var access = CreateAccessService().AsDataModelAccess<IClientGroup>();

            var nord = access.Read(group => group.Name == "Nord").ToList();
            Assert.AreEqual(1, nord.Count);
            Assert.AreEqual("ALLE", nord[0].Acl);
            Assert.AreEqual("A1", nord[0].SysRowId);
            Assert.AreEqual(new DateTime(2024, 5, 6, 7, 8, 9), nord[0].SysTimeStamp);

            var west = DmsServiceProvider.GetDto<IClientGroup>();
            west.Name = "West";
            west.Acl = "W";
            west.SysModifyUser = "TEST";
            access.Insert(west);

            Assert.AreEqual("W", Execute("SELECT [MANDANT_GRUPPE_ACL] FROM [dbo].[N_MANDANT_GRUPPE] WHERE [MANDANT_GRUPPE] = 'West'"));
            Assert.AreEqual(west.SysRowId, Execute("SELECT [SYSROWID] FROM [dbo].[N_MANDANT_GRUPPE] WHERE [MANDANT_GRUPPE] = 'West'"));
        }

        [TestMethod]
        public void AreaCompositeService_DeletesOnlyAreasWithoutFolders()
        {
            var service = CreateAccessService();
            var areas = service.AsDataModelAccess<IArea>();

            var folders = service.AsDataModelAccess<IFolder>().Read(folder => folder.Area.Identifier == 1).ToList();
            Assert.AreEqual(1, folders.Count);
            Assert.AreEqual("Bescheide", folders[0].Name);
            Assert.AreEqual("Steuern", folders[0].Area.Name);

            Assert.ThrowsException<DmsDataAccessException>(() => areas.Delete(area => area.Identifier == 1));
            Assert.AreEqual(1, Convert.ToInt32(Execute("SELECT COUNT(*) FROM [dbo].[N_ARP_BEREICH] WHERE [ARP_BEREICH_ID] = 1")));

            Assert.AreEqual(1, areas.Delete(area => area.Identifier == 2));
            Assert.AreEqual(0, Convert.ToInt32(Execute("SELECT COUNT(*) FROM [dbo].[N_ARP_BEREICH] WHERE [ARP_BEREICH_ID] = 2")));
        }

        [TestMethod]
        public void AreaCompositeService_DeletesNothing_WhenNoAreaMatches()
        {
            var areas = CreateAccessService().AsDataModelAccess<IArea>();

            Assert.AreEqual(0, areas.Delete(area => area.Identifier == 99));
        }

        [TestMethod]
        public void DataModelAccess_SearchesTheTextOfContainsAsItIs()
        {
            var access = CreateAccessService().AsDataModelAccess<IClientGroup>();

            Assert.AreEqual("Sued", access.Read(group => group.Name.Contains("ue")).Single().Name);
            Assert.AreEqual(0, access.Read(group => group.Name.Contains("ue_")).Count());
        }

        [TestMethod]
        public void ClientConsistencyManager_ReplacesAllClientGuidsFromTheMappingXml()
        {
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Data");
            var manager = root.Services.Get<Torderel.PeldeRel.Shared.Base.Data.PlugIn.IClientDataConsistencyManager>(true);

            manager.UpdateAllClientGuids("<ArrayOfGuidIdMapping><GuidIdMapping><Id>000004711</Id><Guid>neu-1</Guid></GuidIdMapping></ArrayOfGuidIdMapping>", "TEST");

            Assert.AreEqual("neu-1", Execute("SELECT [MANDANT_GUID] FROM [dbo].[N_MANDANT] WHERE [MANDANT_ID] = '000004711'"));
            Assert.AreEqual(DBNull.Value, Execute("SELECT [MANDANT_GUID] FROM [dbo].[N_MANDANT] WHERE [MANDANT_ID] = '000004712'"));
            Assert.AreEqual("TEST", Execute("SELECT [SYSMODIFYUSER] FROM [dbo].[N_MANDANT] WHERE [MANDANT_ID] = '000004712'"));
        }

        [TestMethod]
        public void PersistenceService_FromItsPlugInKey_FindsTheClientGroupByName()
        {
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Business");

            var group = root.Services.Get<IClientGroupPersistenceService>(true).GetClientGroupByName("Sued");

            Assert.AreEqual("GF", group.Acl);
            Assert.AreEqual("A2", group.SysRowId);
        }

        [TestMethod]
        public void ConfigurationService_ReadsThePlaceholdersAgainAfterTheSystemRecordCouldNotBeRead()
        {
            var record = Moq.Mock.Of<ISysTorderel>(s => s.PlaceholderClientIdentifier == "P1" && s.PlaceholderClientName == "Platzhalter"
                && s.PlaceholderClientNumber == "99999" && s.PlaceholderOrderName == "Platzhalterauftrag" && s.PlaceholderOrderYearNumber == "2026 - 000001");
            var persistence = new Moq.Mock<ISysTorderelPersistenceService>();
            persistence.SetupSequence(p => p.GetSysTorderel())
                .Throws(new DmsBusinessException("Error while reading sysdatev.")).Throws(new DmsBusinessException("Error while reading sysdatev."))
                .Returns(record).Returns(record);
            var root = new WorkItem();
            root.Services.Add(persistence.Object);
            var service = new Torderel.PeldeRel.Shared.Business.ConfigurationService(root);

            Assert.ThrowsException<DmsBusinessException>(() => service.GetAdvocateDefaultClient());
            Assert.ThrowsException<DmsBusinessException>(() => service.GetAdvocateDefaultOrder());

            var client = service.GetAdvocateDefaultClient();
            Assert.AreEqual("P1 Platzhalter 99999", client.Identifier + " " + client.Name + " " + client.Number);
            Assert.AreEqual("Platzhalterauftrag", service.GetAdvocateDefaultOrder().Name);
        }

        [TestMethod]
        public void EnvironmentService_AnswersFromTheInstalledComponentsAndEditions()
        {
            var components = Path.Combine(_dataDirectory, "Components.xml");
            File.WriteAllText(components, "<components><component id=\"K0000009\" installed=\"true\"><dataCategory name=\"Data\" active=\"/daten/zmsd\">"
                + "<directory path=\"/daten/zmsd\" /></dataCategory></component><component id=\"K0005000\" installed=\"false\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try
            {
                var root = new WorkItem();
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Business");
                var environment = root.Services.Get<IEnvironmentService>(true);

                Assert.IsTrue(environment.IsZmsdMainKomponentInstalled());
                Assert.AreEqual("/daten/zmsd", environment.GetZmsdActiveDataPath());
                Assert.IsFalse(environment.IsEoInstalled());
                Assert.IsFalse(environment.NukoActive());
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }

        [TestMethod]
        public void ShellService_RunsTheHiddenMessageLoopAndHandsOnItsContextUntilClosed()
        {
            // Mono's Windows Forms keeps one UI thread per application domain, and other tests have made theirs here.
            var domain = AppDomain.CreateDomain("ShellService", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var run = (ShellServiceRun)domain.CreateInstanceAndUnwrap(typeof(ShellServiceRun).Assembly.FullName, typeof(ShellServiceRun).FullName);
                Assert.AreEqual(string.Empty, run.Run());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public sealed class ShellServiceRun : MarshalByRefObject
        {
            public string Run()
            {
                var root = new WorkItem();
                var shell = root.Services.AddNew<Torderel.PeldeRel.Shared.Presentation.DmsShellService, Torderel.PeldeRel.Shared.PrivateInterfaces.IDmsShellService>();
                System.Threading.SynchronizationContext handedOn = null;
                var loop = new System.Threading.Thread(() => shell.RunShell(context =>
                {
                    handedOn = context;
                    context.Post(state => shell.CloseShell(), null);
                }));
                loop.SetApartmentState(System.Threading.ApartmentState.STA);
                loop.Start();

                if (!loop.Join(30000)) return "the shell's message loop did not end after CloseShell";
                if (!(handedOn is System.Windows.Forms.WindowsFormsSynchronizationContext)) return "no Windows Forms context was handed on";
                return ReferenceEquals(handedOn, root.MainSynchronizationContext) ? string.Empty : "the root work item holds another context";
            }
        }

        private sealed class CapturingTraceListener : TraceListener
        {
            public readonly System.Text.StringBuilder Text = new System.Text.StringBuilder();

            public override void Write(string message) { lock (Text) Text.Append(message); }

            public override void WriteLine(string message) { lock (Text) Text.AppendLine(message); }
        }

        [TestMethod]
        public void DflAdapterPlugIn_RoutesRecorderScopesAndMessagesToTheFrameworkTracer()
        {
            var listener = new CapturingTraceListener();
            var tracing = Torderel.Framework.Diagnostics.Tracer.TraceManager;
            bool wasEnabled = tracing.TracingEnabled;
            var wasLevel = tracing.TraceLevel;
            var plugIn = new Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter.AdapterPlugInType();
            Trace.Listeners.Add(listener);
            tracing.TracingEnabled = true;
            tracing.TraceLevel = Torderel.Framework.Diagnostics.Level.Verbose;
            try
            {
                plugIn.Connect();
                var opCode = Torderel.PeldeRel.Shared.Interfaces.OpCodes.InfrastructureModule.DflEnvironmentAdapterConnect;
                using (var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Information, opCode))
                {
                    scope.SetScopeReturnValue(5);
                }

                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordWarning(
                    Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Warning, opCode, "Mandant {0} fehlt", 4711);
            }
            finally
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Environment &=
                    ~Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.RecorderEnvironment.DmsDfl;
                plugIn.Disconnect();
                tracing.TracingEnabled = wasEnabled;
                tracing.TraceLevel = wasLevel;
                Trace.Listeners.Remove(listener);
            }

            var text = listener.Text.ToString();
            StringAssert.Contains(text, ">> ENTER SharedDmsTests.DflAdapterPlugIn_RoutesRecorderScopesAndMessagesToTheFrameworkTracer");
            StringAssert.Contains(text, ">> EXIT: SharedDmsTests.DflAdapterPlugIn_RoutesRecorderScopesAndMessagesToTheFrameworkTracer(\"5\")");
            StringAssert.Contains(text, "Mandant 4711 fehlt");
        }

        [TestMethod]
        public void ProtocolComponent_WritesTheProtocolIntoTheUserConfigFolderOfTheInstalledDmsComponent()
        {
            var userConfig = Path.Combine(_dataDirectory, "SpDms");
            Directory.CreateDirectory(userConfig);
            var components = Path.Combine(_dataDirectory, "Components.xml");
            File.WriteAllText(components, "<components><component id=\"SpDms\" installed=\"true\" userConfigPath=\"" + userConfig + "\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try
            {
                using (var protocol = new Torderel.PeldeRel.Shared.Base.DmsProtocolComponent())
                {
                    protocol.InitializeProtocol("Migration");
                    protocol.WriteLine("Mandant 4711 übernommen");
                    var store = protocol.GetProtocolStoreInformation();

                    Assert.AreEqual(userConfig, store.Location);
                    StringAssert.StartsWith(store.Name, "Migration_");
                    protocol.Dispose();
                    var text = File.ReadAllText(Path.Combine(store.Location, store.Name));
                    StringAssert.Contains(text, "Application: Migration");
                    StringAssert.Contains(text, "| Mandant 4711 übernommen");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }
        [TestMethod]
        public void LawyerDataProvider_FromItsPlugInKey_ReadsTheUnitOfANumberFromTheMasterData()
        {
            var data = Path.Combine(_dataDirectory, "Sdd.Data.xml");
            File.WriteAllText(data, "<Records>"
                + "<Record Browsing=\"Referat\" ID=\"r1\"><Nr>7</Nr><Bezeichnung>Steuerrecht</Bezeichnung><Referat_GUID>0f0e0d0c-0000-4000-8000-000000000007</Referat_GUID></Record>"
                + "<Record Browsing=\"Referat\" ID=\"r2\"><Nr>8</Nr><Bezeichnung>Arbeitsrecht</Bezeichnung><Referat_GUID>0f0e0d0c-0000-4000-8000-000000000008</Referat_GUID></Record>"
                + "</Records>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", data);
            try
            {
                var root = new WorkItem();
                root.Services.AddNew(typeof(Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler), typeof(Torderel.Sdd.Data.ClientInterfaces.IRequestHandler));
                root.Services.AddNew(typeof(Torderel.Sdd.Data.ClientInterfaces.RequestHelper), typeof(Torderel.Sdd.Data.ClientInterfaces.IRequestHelper));
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Data.DataProvider");

                var unit = root.Services.Get<ILawyerDataProvider>(true).GetUnitByNumber(8);

                Assert.AreEqual("Arbeitsrecht", unit.Name);
                Assert.AreEqual("0f0e0d0c-0000-4000-8000-000000000008", unit.Guid);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
            }
        }

        [TestMethod]
        public void LueDataProvider_GivesEachClientOfTheLatestLawyerServiceOnce()
        {
            var data = Path.Combine(_dataDirectory, "Leistungen.xml");
            File.WriteAllText(data, "<Leistungen>"
                + "<Dienstleistung><MandantenID>6f1c2a10-0000-4000-8000-000000000001</MandantenID><ProgrammNummer>601</ProgrammNummer><AktuellsteLeistung>1</AktuellsteLeistung></Dienstleistung>"
                + "<Dienstleistung><MandantenID>6f1c2a10-0000-4000-8000-000000000001</MandantenID><ProgrammNummer>601</ProgrammNummer><AktuellsteLeistung>1</AktuellsteLeistung></Dienstleistung>"
                + "<Dienstleistung><MandantenID>6f1c2a10-0000-4000-8000-000000000002</MandantenID><ProgrammNummer>601</ProgrammNummer><AktuellsteLeistung>0</AktuellsteLeistung></Dienstleistung>"
                + "<Dienstleistung><MandantenID>6f1c2a10-0000-4000-8000-000000000003</MandantenID><ProgrammNummer>602</ProgrammNummer><AktuellsteLeistung>1</AktuellsteLeistung></Dienstleistung>"
                + "</Leistungen>");
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.LeistungenServer.DataFile", data);
            try
            {
                var root = new WorkItem();
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.Arbeitsplatz.LeistungenServer.ClientPlugIn");
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Data.DataProvider");

                var clients = root.Services.Get<ILueDataProvider>(true).GetClientGuidsHavingPerformanceLawyer().ToList();

                CollectionAssert.AreEqual(new[] { new Guid("6f1c2a10-0000-4000-8000-000000000001") }, clients);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.LeistungenServer.DataFile", null);
            }
        }

        [TestMethod]
        public void ApplicationManager_StartsItsOwnDflApplication_AndGivesItsServicesByKey()
        {
            // No host application runs in this process: the manager starts its DFL runner from the embedded configuration.
            Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication = null;
            Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem = null;
            var manager = DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.PrivateInterfaces.IApplicationManager>();
            try
            {
                bool continueSearch = true;
                var shell = manager.GetDflServiceFromKey("Torderel.PeldeRel.Shared.PrivateInterfaces.IDmsShellService", ref continueSearch);

                Assert.IsInstanceOfType(shell, typeof(Torderel.PeldeRel.Shared.Presentation.DmsShellService));
                Assert.IsTrue(continueSearch);
                var root = (WorkItem)Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem;
                Assert.AreEqual(1, root.WorkItems.FindByType<Torderel.Framework.PresentationModel.IShellWorkItem>().Count, "no shell work item");
                Assert.IsNotNull(root.Services.Get<Torderel.Framework.ActionModel.IActionSourceHost>(), "no action source host");
            }
            finally
            {
                manager.Terminate();
            }

            Assert.IsNull(Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication);
        }

        [TestMethod]
        public void DocumentLinkData_NamesADocumentWithoutDescriptionByItsPath()
        {
            // The DDMA server's document as the COM server would hand it over.
            var area = new Moq.Mock<TORDEREL.DMS.Interop.DVBSTDDDMA001.DvBereich>();
            var document = new Moq.Mock<TORDEREL.DMS.Interop.DVBSTDDDMA001.DvDMSDokument>();
            document.SetupGet(d => d.UniqueDokID).Returns("DOK-0815");
            document.SetupGet(d => d.Dokumentbeschreibung).Returns(string.Empty);
            document.SetupGet(d => d.Pfad).Returns(@"C:\DMS\0815.pdf");
            document.SetupGet(d => d.ObjektNummer).Returns("10001");
            document.SetupGet(d => d.lDokumentId).Returns(815);
            document.SetupGet(d => d.DMSBereichParam).Returns(area.Object);

            var link = new Torderel.Ddma.Links.Interface.DocumentLinkData(document.Object);

            Assert.AreEqual("DOK-0815", link.Identification);
            Assert.AreEqual(@"C:\DMS\0815.pdf", link.DisplayName);
            Assert.AreEqual("815", link.Parameters["DocumentId"]);
            Assert.AreEqual("DDMA_BER_UNDEFINED", link.Parameters["Bereich"]);
        }

        // 083 (TorriRio): its COM clients (old VB6 macros, Saperion mask scripts) are outside hosts. As COM would,
        // the example finds the class registered under a ProgId ([ProgId] on a type of the library), creates it and
        // calls it late-bound (dynamic stands for IDispatch).
        private static dynamic CreateByProgId(string progId)
        {
            Type[] types;
            try
            {
                types = typeof(Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass).Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(type => type != null).ToArray();
            }

            var coClass = types.Single(type => type.GetCustomAttributes(typeof(System.Runtime.InteropServices.ProgIdAttribute), false)
                .Cast<System.Runtime.InteropServices.ProgIdAttribute>().Any(attribute => attribute.Value == progId));
            return Activator.CreateInstance(coClass);
        }

        [TestMethod]
        public void TorriRioGlobalVars_ByProgId_StartDmsSyncLogsTheWindowsUserIntoTheSaperionClientWithTheClientContext()
        {
            // The Saperion client on PATH (its user list) knows the Windows user.
            var folder = Path.Combine(_dataDirectory, "saperion-client");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";GF" + Environment.NewLine);
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            var application = DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Saperion.ISaperionApplication>();
            try
            {
                var globalVars = CreateByProgId("TorriRio.CGlobalVars");
                short context = 3;
                string clientContext = "1000";

                Assert.IsTrue(globalVars.StartDMSSync(ref context, ref clientContext));

                dynamic dms = globalVars.m_objDMS;
                Assert.AreEqual(Environment.UserName, dms.UserName);
                Assert.AreEqual(1000, dms.SysClient);
            }
            finally
            {
                ((Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure.INativeObjectSupplier)application).ResetNativeObject();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [TestMethod]
        public void TorriRioGlobalVars_ByProgId_GivesNewRowIdsAndAnswersFileQueriesFromItsServices()
        {
            var globalVars = CreateByProgId("TorriRio.CGlobalVars");
            var file = Path.Combine(_dataDirectory, "vorlage.doc");
            File.WriteAllText(file, "x");

            string rowId = null;
            string returned = globalVars.GetNewSYSROWID(ref rowId);
            string secondId = null;
            globalVars.GetNewSYSROWID(ref secondId);
            object existing = file, missing = file + ".fehlt";

            Assert.AreEqual(returned, rowId);
            Assert.AreEqual(44, rowId.Length);
            StringAssert.EndsWith(rowId, "000000000000");
            Assert.AreNotEqual(rowId, secondId);
            Assert.IsTrue(globalVars.FileExists(ref existing));
            Assert.IsFalse(globalVars.FileExists(ref missing));
        }

        [TestMethod]
        public void TorriRioTools_ByProgId_GivesAGuidAndCutsLikeVbMid()
        {
            var tools = CreateByProgId("TorriRio.CTools");
            string guid = null;
            string source = "Steuerakte";
            int start = 3, length = 4, rest = -1;

            Assert.IsTrue(tools.GetGUID(ref guid));
            Assert.IsTrue(Guid.TryParse(guid, out _));
            Assert.AreEqual("euer", tools.MidEx(ref source, ref start, ref length));
            Assert.AreEqual("euerakte", tools.MidEx(ref source, ref start, ref rest));
        }

        [TestMethod]
        public void TorriRioGlobalVars_ByProgId_GivesTheCurrentTimeInTheSysTimeStampForm()
        {
            var globalVars = CreateByProgId("TorriRio.CGlobalVars");

            string stamp = globalVars.GiveDateFormatForSYSTIMESTAMP();

            var parsed = DateTime.ParseExact(stamp, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            Assert.IsTrue(Math.Abs((DateTime.Now - parsed).TotalMinutes) < 1);
        }

        [TestMethod]
        public void TorriRioFormatter_ByProgId_BringsClientAndOrderNumbersIntoTheDmsForm()
        {
            var formatter = CreateByProgId("TorriRio.CFormatter");
            string client = "MANDANT_ID", order = "AUFTRAG_AJ_NR", other = "BETREFF";
            string clientValue = "4711", orderValue = "2020/45", otherValue = "2020/45";

            Assert.AreEqual("000004711", formatter.FormatValue(ref client, ref clientValue));
            Assert.AreEqual("2020 - 000045", formatter.FormatValue(ref order, ref orderValue));
            Assert.AreEqual("2020/45", formatter.FormatValue(ref other, ref otherValue));
        }

        [TestMethod]
        public void TorriRioStammdaten_ByProgId_TakesTheCurrentMaskForItsDataPreset()
        {
            var masterData = CreateByProgId("TorriRio.CStammdaten");

            Assert.IsTrue(masterData.SetActSapMask(new object()));
            Assert.IsFalse(masterData.SetActSapMask(null));
        }

        [TestMethod]
        public void DdmaMasterDataTransferFacade_ByProgId_FindsOnlyClientsTheDmsHolds()
        {
            Execute(@"INSERT INTO [dbo].[N_MANDANT] ([MANDANT_ID], [MANDANT_NR], [MANDANT_BEZ], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID],
                [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR], [MANDANT_PARTNER_NR])
                VALUES ('000008150', '8150', 'Bäckerei Sommer', '2024-05-06 07:08:09', 'ADMIN', 0, 'D1', 0, 0, 0, 0, 0, 0, 0)");
            var ddma = CreateByProgId("Torderel.PeldeRel.DdmaMasterDataTransferService");

            Assert.IsTrue(ddma.GetClient("000008150"));
            Assert.IsFalse(ddma.GetClient("000009999"));
        }

        [TestMethod]
        public void TorriRioStammdaten_ByProgId_ImportMandantExAnswersThroughTheDownstreamArchivingTransfer()
        {
            Execute(@"INSERT INTO [dbo].[N_MANDANT] ([MANDANT_ID], [MANDANT_NR], [MANDANT_BEZ], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID],
                [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_ID], [KZL_NL_NR], [KZL_SG_ID], [KZL_SG_NR], [MANDANT_PARTNER_NR])
                VALUES ('000008160', '8160', 'Gärtnerei Winter', '2024-05-06 07:08:09', 'ADMIN', 0, 'D2', 0, 0, 0, 0, 0, 0, 0)");
            var masterData = CreateByProgId("TorriRio.CStammdaten");

            Assert.AreEqual(1, masterData.ImportMANDANTEx("000008160"));
            Assert.AreEqual(0, masterData.ImportMANDANTEx("000009998"));
        }

        [TestMethod]
        public void VbaCollection_ByProgId_TakesOneBasedIndexesAndEnumeratesWhatIsLeft()
        {
            var collection = CreateByProgId("Torderel.VBA.Collection");
            object none = Type.Missing;
            foreach (object item in new object[] { "Mandant", "Auftrag", "Akte" })
            {
                object value = item;
                collection.Add(ref value, ref none, ref none, ref none);
            }

            object second = 2, first = 1;
            Assert.AreEqual("Auftrag", collection.Item(ref second));
            collection.Remove(ref first);

            Assert.AreEqual(2, collection.Count());
            CollectionAssert.AreEqual(new object[] { "Auftrag", "Akte" }, ((System.Collections.IEnumerable)collection).Cast<object>().ToArray());
        }

        [TestMethod]
        public void VbaCollection_ByProgId_RemovesTheItemAtThePositionAlsoWhenAnEarlierItemEqualsIt()
        {
            var collection = CreateByProgId("Torderel.VBA.Collection");
            object none = Type.Missing;
            foreach (object item in new object[] { "Akte", "Mandant", "Akte" })
            {
                object value = item;
                collection.Add(ref value, ref none, ref none, ref none);
            }

            object third = 3;
            collection.Remove(ref third);

            CollectionAssert.AreEqual(new object[] { "Akte", "Mandant" }, ((System.Collections.IEnumerable)collection).Cast<object>().ToArray());
        }

        [TestMethod]
        public void ContextContainer_ByProgId_SurvivesTheRoundTripThroughItsXmlSerializer()
        {
            var container = CreateByProgId("Torderel.PeldeRel.DmsContextContainer");
            container.Application = ApplicationContext.ArchiveMassImport;
            container.Workflow = WorkflowContext.None;
            container.ResponsibleEmployee = "Huber";
            container.ProcessId = 4711;
            var serializer = CreateByProgId("Torderel.PeldeRel.DmsContextContainerSerializer");

            string xml = serializer.Serialize(container);
            var copy = serializer.Deserialize(xml);

            Assert.AreNotSame(container, copy);
            Assert.AreEqual(ApplicationContext.ArchiveMassImport, copy.Application);
            Assert.AreEqual(WorkflowContext.None, copy.Workflow);
            Assert.AreEqual("Huber", copy.ResponsibleEmployee);
            Assert.AreEqual(4711, copy.ProcessId);
        }

        [TestMethod]
        public void ForwardedLegacyCall_ByProgId_IsWrittenIntoTheVb6UsageProtocolOfTheDmsAdapter()
        {
            // No legacy server is registered: what the adapter forwards to is its usage logger.
            var userConfig = Path.Combine(_dataDirectory, "DmsAdapter");
            Directory.CreateDirectory(userConfig);
            var components = Path.Combine(_dataDirectory, "AdapterComponents.xml");
            File.WriteAllText(components, "<components><component id=\"DmsAdapter\" installed=\"true\" userConfigPath=\"" + userConfig + "\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try
            {
                var archive = CreateByProgId("TorriRio.CI_ARCHIV");
                archive.m_strTableName = "AKTE";

                var protocol = Directory.GetFiles(userConfig, "DMS-classic_VB6-usage_7.0E_*.log").Single();
                using (var reader = new StreamReader(new FileStream(protocol, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    StringAssert.Contains(reader.ReadToEnd(), "CALLING property (Set) :  CI_ARCHIVClass.m_strTableName");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }

        [TestMethod]
        public void FinalizeHelperFacade_ByProgId_ShutsDownTheRunningDflApplicationThroughItsService()
        {
            Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication = null;
            Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem = null;
            var manager = DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.PrivateInterfaces.IApplicationManager>();
            bool continueSearch = true;
            manager.GetDflServiceFromKey("Torderel.PeldeRel.Shared.PrivateInterfaces.IDmsShellService", ref continueSearch);
            Assert.IsNotNull(Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication);

            CreateByProgId("Torderel.PeldeRel.DmsFinalizeHelper").TriggerGarbageCollection();

            Assert.IsNull(Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication);
        }

        [TestMethod]
        public void ServiceProvider_DflEntryOfTheMetadata_LoadsItsPlugInIntoTheDflApplicationAndGivesItsService()
        {
            // tests/DmsServiceProviderMetadata.xml serves the environment service's key from the DFL environment, by the
            // plug-in key of 129: the provider asks its DFL environment manager (099's application manager), which
            // starts its runner, finds no such service, loads the plug-in and then gives the service.
            Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication = null;
            Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem = null;
            var manager = (Torderel.PeldeRel.Shared.PrivateInterfaces.IApplicationManager)DmsServiceProvider.GetService<IDflEnvironmentManager>();
            try
            {
                var environment = DmsServiceProvider.GetService<IEnvironmentService>();

                Assert.IsInstanceOfType(environment, typeof(Torderel.PeldeRel.Shared.Business.EnvironmentService));
                Assert.IsNotNull(Torderel.Framework.ApplicationModel.EnvironmentSupport.DflApplication);
            }
            finally
            {
                manager.Terminate();
            }
        }

        [TestMethod]
        public void TorriRioDokument_ByProgId_SaveChangesExSavesOnlyADocumentNobodyElseHolds()
        {
            // The Saperion client on PATH: its users and its archive with one document, as a mask macro hands it over.
            var folder = Path.Combine(_dataDirectory, "saperion-archive");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";GF" + Environment.NewLine + "HUBER;GF" + Environment.NewLine);
            File.WriteAllText(Path.Combine(folder, "archive.xml"),
                "<archive><document table='I_ARCHIV' uid='0B01' type='3' name='Bescheid'><property name='DOKU_NR'>4711</property></document></archive>");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            var application = DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Saperion.ISaperionApplication>();
            var otherUser = new Com.Saperion.LowLevel.SaperionApplication();
            try
            {
                application.Login(Environment.UserName);
                var native = new Com.Saperion.UBI.Document();
                native.SetDirectUID("0B01");
                native.Load();
                object document = native;
                bool silent = true;
                var dokument = CreateByProgId("TorriRio.CDokument");

                Assert.IsTrue(dokument.SaveChangesEx(ref document, ref silent));
                Assert.AreEqual(string.Empty, otherUser.CheckedBy("0B01"), "the document stays locked");

                otherUser.Login("HUBER", string.Empty, 0, false, string.Empty);
                Assert.IsTrue(otherUser.Lock("0B01"));
                Assert.IsFalse(dokument.SaveChangesEx(ref document, ref silent));
                Assert.AreEqual("HUBER", otherUser.CheckedBy("0B01"));
            }
            finally
            {
                otherUser.Unlock("0B01");
                otherUser.Dispose();
                ((Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure.INativeObjectSupplier)application).ResetNativeObject();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    

        [TestMethod]
        public void TorriRioDbTables_ByProgId_GetFieldValuesGivesEachValueTheArchiveHoldsOnce()
        {
            // The Saperion client on PATH: its archive, where two documents of I_ARCHIV share a DOKUART.
            var folder = Path.Combine(_dataDirectory, "saperion-fieldvalues");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";GF" + Environment.NewLine);
            File.WriteAllText(Path.Combine(folder, "archive.xml"),
                "<archive><document table='I_ARCHIV' uid='0C01'><property name='DOKUART'>Bescheid</property></document>" +
                "<document table='I_ARCHIV' uid='0C02'><property name='DOKUART'>Brief</property></document>" +
                "<document table='I_ARCHIV' uid='0C03'><property name='DOKUART'>Bescheid</property></document>" +
                "<document table='I_POST' uid='0C04'><property name='DOKUART'>Fax</property></document></archive>");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            var application = DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Saperion.ISaperionApplication>();
            try
            {
                application.Login(Environment.UserName);
                var dbTables = CreateByProgId("TorriRio.CDBTables");
                string table = "I_ARCHIV";
                string field = "DOKUART";
                // The macro's own collection (a Nothing one is created through the registry's ProgId, which Mono has not).
                VBA.Collection values = CreateByProgId("Torderel.VBA.Collection");

                Assert.IsTrue(dbTables.GetFieldValues(ref table, ref field, ref values));

                var items = new System.Collections.Generic.List<object>();
                foreach (var item in (System.Collections.IEnumerable)values)
                {
                    items.Add(item);
                }
                CollectionAssert.AreEqual(new object[] { "Bescheid", "Brief" }, items);
            }
            finally
            {
                ((Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure.INativeObjectSupplier)application).ResetNativeObject();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
