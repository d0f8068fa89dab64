// Tests of the migration service: the broker's forwarding and shutdown (135), the Windows service's single
// worker (100), the activation service's database bookkeeping (092) and the export of the classic DMS's saved searches
// (124) against the SQL Server stand-in, the engine's configuration service and migration log (055, 031).
namespace PeldeRel.Suite.Tests
{
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Moq;
    using PeldeRel.Migration.ActivateDmsService.Interface.Data;
    using PeldeRel.Migration.Interface;
    using PeldeRel.Migration.Service.Interface.Business;
    using PeldeRel.Migration.Service.Interface.BusinessObjects;
    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.RemoteServiceModel;
    using Torderel.Framework.WorkItemModel;

    [TestClass]
    public class MigrationServiceTests
    {
        private static WorkItem LoadPlugIns(params string[] keys)
        {
            var root = new WorkItem();
            foreach (var key in keys)
            {
                root.Services.Get<IPlugInManager>(true).LoadPlugIn(key);
            }

            return root;
        }

        [TestMethod]
        public void BrokerForwardsConfirmationsToTheMigrationWindowsService()
        {
            var root = LoadPlugIns("PeldeRel.Migration.MigrationBrokerService");
            var windowsService = new Mock<IConfirmationWindowsService>();
            var confirmation = new RemoteExtendedConfirmation { UserId = 7 };
            windowsService.Setup(s => s.GetConfirmationUserSpecific("ActivatePeldeRel")).Returns(confirmation);
            root.Services.Add(windowsService.Object);

            var broker = root.RemoteServices.Get<IConfirmationBrokerService>(true);
            broker.SaveConfirmation("ActivatePeldeRel", true);

            Assert.AreSame(confirmation, broker.GetConfirmationUserSpecific("ActivatePeldeRel"));
            windowsService.Verify(s => s.SaveConfirmation("ActivatePeldeRel", true));
        }

        [TestMethod]
        public void BrokerShutdownStopsTheWindowsServiceAndClosesTheBrokerHost()
        {
            var root = LoadPlugIns("PeldeRel.Migration.MigrationBrokerService");
            var host = new RemoteServiceHost(root, false);
            var windowsService = new Mock<IMigrationConfigurationWindowsService>();
            root.Services.Add(windowsService.Object);
            var run = new Thread(host.Run);
            run.Start();

            root.RemoteServices.Get<IMigrationConfigurationBrokerService>(true).ShutdownService();

            Assert.IsTrue(run.Join(5000), "the broker host did not close");
            windowsService.Verify(s => s.ShutdownService());
        }

        [TestMethod]
        public void WindowsServiceRunsEachCallOnItsWorkerUnderTheCallersMigrationUser()
        {
            var root = LoadPlugIns("PeldeRel.Migration.MigrationService");
            var caller = new MigrationUser { TorderelUserId = "4711", TorderelUserName = "Admin" };
            var users = new Mock<IUserManager>();
            users.Setup(u => u.GetCurrentMigrationUser()).Returns(caller);
            var confirmations = new Mock<IConfirmationService>();
            var confirmation = new RemoteExtendedConfirmation { UserId = 4711 };
            var callerThread = Thread.CurrentThread.ManagedThreadId;
            var workerThread = 0;
            confirmations.Setup(c => c.GetConfirmation("MigrationFinished")).Returns(confirmation).Callback(() => workerThread = Thread.CurrentThread.ManagedThreadId);
            root.Services.Add(users.Object);
            root.Services.Add(confirmations.Object);

            var windowsService = root.RemoteServices.Get<IConfirmationWindowsService>(true);
            var call = System.Threading.Tasks.Task.Run(() => windowsService.GetConfirmation("MigrationFinished"));

            Assert.IsTrue(call.Wait(TimeSpan.FromMinutes(1)), "the worker did not run the call");
            Assert.AreSame(confirmation, call.Result);
            Assert.AreNotEqual(callerThread, workerThread);
            users.Verify(u => u.SetCurrentMigrationUser(caller));
        }

        [TestMethod]
        public void WindowsServiceReleasesTheCallerWhenItsCallFailsOnTheWorker()
        {
            var root = LoadPlugIns("PeldeRel.Migration.MigrationService");
            var users = new Mock<IUserManager>();
            users.Setup(u => u.GetCurrentMigrationUser()).Returns(new MigrationUser { TorderelUserId = "4711", TorderelUserName = "Admin" });
            var confirmations = new Mock<IConfirmationService>();
            confirmations.Setup(c => c.SaveConfirmation("MigrationFinished", true)).Throws(new InvalidOperationException("DMS_MIGRATION ist nicht erreichbar."));
            root.Services.Add(users.Object);
            root.Services.Add(confirmations.Object);

            var windowsService = root.RemoteServices.Get<IConfirmationWindowsService>(true);
            var call = System.Threading.Tasks.Task.Run(() => windowsService.SaveConfirmation("MigrationFinished", true));

            Assert.IsTrue(call.Wait(TimeSpan.FromSeconds(30)), "the caller still waits for the worker");
        }

        [TestMethod]
        public void ActivationServiceRecordsItsResultAsRequestedForThisMachine()
        {
            var folder = Path.Combine(Path.GetTempPath(), "MigrationServiceTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "K0000264"));
            File.WriteAllText(Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0000264\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(folder, "K0000264") + "\" /></component></components>");
            using (var sqlServer = SqlServerStandIn.Start(folder))
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(folder, "Components.xml"));
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sqlServer.Port);
                try
                {
                    var root = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.ActivateDmsService");
                    var database = root.Services.Get<IDatabaseController>(true);
                    Assert.IsFalse(database.IsActivateRequested());

                    database.SaveResult(RemoteActivationState.Failed);
                    database.SaveResult(RemoteActivationState.Activated);

                    Assert.IsTrue(database.IsActivateRequested());

                    // A finished deactivation, read back by the engine once the activation is no longer requested, stays as it is.
                    database.SaveResult(RemoteActivationState.DeactivationSuccess);
                    var engine = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn").Services.Get<PeldeRel.Migration.Service.Interface.Business.IActivateDmsManager>(true);
                    engine.ChangeActivateRequested(Environment.MachineName, false);

                    Assert.AreEqual(RemoteActivationState.DeactivationSuccess, engine.GetMachineActivationStates(false).Single().State);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                }
            }
        }

        [TestMethod]
        public void ConfigurationServiceKeepsTheServiceConfigurationInTheMigrationDatabase()
        {
            var folder = Path.Combine(Path.GetTempPath(), "MigrationServiceTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "K0000264"));
            File.WriteAllText(Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0000264\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(folder, "K0000264") + "\" /></component></components>");
            using (var sqlServer = SqlServerStandIn.Start(folder))
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(folder, "Components.xml"));
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sqlServer.Port);
                try
                {
                    var service = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn").Services.Get<IMigrationConfigurationService>(true);
                    service.SetMigrationConfiguration(new RemoteMigrationServiceConfiguration { DiskSpaceFactorMedias = 2.5, SkipMediaInspection = true });

                    var reloadedService = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn").Services.Get<IMigrationConfigurationService>(true);
                    var read = reloadedService.GetMigrationConfiguration();
                    Assert.AreEqual(2.5, read.DiskSpaceFactorMedias);
                    Assert.IsTrue(read.SkipMediaInspection);

                    reloadedService.ResetMigrationConfiguration();
                    read = service.GetMigrationConfiguration();
                    Assert.AreEqual(1.0, read.DiskSpaceFactorMedias);
                    Assert.IsFalse(read.SkipMediaInspection);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                }
            }
        }

        [TestMethod]
        public void MigrationErrorsLoggedInOneRunAreReportedWithTheirReasonAfterReading()
        {
            var folder = Path.Combine(Path.GetTempPath(), "MigrationServiceTests." + Guid.NewGuid().ToString("N"));
            var guid = Guid.NewGuid();
            var logger = new PeldeRel.Migration.Workflow.MigrationLogger { ImportPath = folder };
            logger.CreateAndInsertNewErrorLog(PeldeRel.Business.Indexing.EnumFehlerNummer.FileNotFound, "Datei fehlt",
                new PeldeRel.Business.XmlDocument { Uniquedokid = guid, Externedokid = 4711, XmlProbject = new PeldeRel.Business.XmlProbject { Bezeichnung = "10001", Bezeichnung2 = "Muster GmbH" } });
            logger.CommitLogging();

            var reader = new PeldeRel.Migration.Workflow.MigrationLogger { ImportPath = folder };
            reader.ReadListsFromFile();
            var error = PeldeRel.Migration.Service.Extensions.MigrationLoggerExtensions.ConvertToRemoteMigrationErrorCollection(reader.DocumentErrorList).Single();

            Assert.AreEqual(RemoteMigrationErrorReason.FileNotFound, error.Type.ErrorReason);
            Assert.AreEqual(RemoteMigrationErrorChangeReason.None, error.Type.ChangeReason);
            Assert.AreEqual(guid, error.Identifier.DocumentGuidClassic);
            Assert.AreEqual(4711, error.Identifier.DocumentIdClassic);
            Assert.AreEqual("Muster GmbH", error.ClientName);
            Directory.Delete(folder, true);
        }

        [TestMethod]
        public void SavedSearchesOfTheClassicDatabaseTheIniNamesAreExportedAsReadableConditions()
        {
            var folder = Path.Combine(Path.GetTempPath(), "MigrationServiceTests." + Guid.NewGuid().ToString("N"));
            using (var sqlServer = SqlServerStandIn.Start(folder))
            {
                var connectionString = "Data Source=127.0.0.1," + sqlServer.Port + ";Initial Catalog=DMSDB;User ID=D_A_DMSDB;Password=";
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    new SqlCommand(
                        "CREATE TABLE u_dms_filter (id int, name nvarchar(100), beschreibung nvarchar(200), ersteller int NULL, standard int);" +
                        "CREATE TABLE u_dms_filterbedingungen (filter int, reihenfolge int, bedingungstyp smallint, klammertyp smallint, operator smallint, bedingung smallint, werttyp smallint, wertvon nvarchar(100), spalte nvarchar(50));" +
                        "CREATE TABLE u_dms_spalten (name nvarchar(50), ueberschrift nvarchar(100));" +
                        "INSERT INTO u_dms_filter VALUES (1, 'Offene Belege', 'je Mandant', NULL, 0), (2, 'Standard', '', NULL, 1), (3, 'Meine', '', 5, 0);" +
                        "INSERT INTO u_dms_spalten VALUES ('MANDANT', 'Mandant'), ('ERLEDIGT', 'Erledigt');" +
                        "INSERT INTO u_dms_filterbedingungen VALUES (1, 3, 3, 0, 0, 9, 5, 'True', 'ERLEDIGT'), (1, 1, 3, 0, 0, 1, 1, '(UserInput)', 'MANDANT'), (1, 2, 2, 0, 2, 0, 0, '', NULL);",
                        connection).ExecuteNonQuery();
                }

                // The classic database is named in the user's SYS1.ini (there is no machine-wide Program.ini here).
                var ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEREL", "INIS", "SYS1.ini");
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sqlServer.Port);
                DmsClassicQuery query;
                try
                {
                    var root = LoadPlugIns("PeldeRel.Migration.ExportBase");
                    query = root.Services.Get<IDmsClassicQueryController>(true).GetIndividualGlobalQueries().Single();
                }
                finally
                {
                    File.Delete(ini);
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                }

                Assert.AreEqual("Offene Belege", query.Name);
                var parts = query.QueryParts;
                Assert.AreEqual(3, parts.Count);
                var first = (DmsClassicQueryCondition)parts[0];
                Assert.AreEqual("Mandant gleich Nachträgliche Eingabe", first.Field + " " + first.Condition + " " + first.Value);
                Assert.AreEqual("ODER", ((DmsClassicQueryOperator)parts[1]).Operator);
                var last = (DmsClassicQueryCondition)parts[2];
                Assert.AreEqual("Erledigt ungleich Ja", last.Field + " " + last.Condition + " " + last.Value);
            }
        }

        [TestMethod]
        public void SwitchingClassicOffListsItsActiveUsersThenLocksThemAndItsMailRules()
        {
            using (var archive = ClassicArchive.Make())
            {
                var root = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");

                // The classic user of this account (the one synchronized with the new DMS) keeps its access.
                archive.Execute("INSERT INTO XSUSR VALUES ('" + Environment.UserName + "', 'Migration User', 0, 'x', 'USER', 1)");
                var users = root.RemoteServices.Get<IActivationService>(true).GetActiveDmsClassicUsers();
                CollectionAssert.AreEquivalent(new[] { "meier", "schulz", Environment.UserName }, users.Select(u => u.UserName).ToList());

                root.Services.Get<PeldeRel.Migration.Interface.Workflow.IDeactivateDmsClassicWorkItem>(true).DeactivateDmsClassic();

                Assert.AreEqual("Administrator=0 Anna Meier=16 Bernd Schulz=16 Migration User=0", archive.Query("SELECT FULLNAME, FLAGS FROM XSUSR ORDER BY FULLNAME"));
                Assert.AreEqual("1", archive.Query("SELECT MIN(CHK_DEAKTIVIERT) FROM N_ELM_REGEL"));
            }
        }

        [TestMethod]
        public void SwitchingClassicOffInExportModeOnlyTakesTheWriteRightsOfCodedUserAdministration()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.Execute("UPDATE XSUSR SET PASSWD = '$abc', GROUPS = '$def', FLAGS = 16");
                var root = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");

                root.Services.Get<PeldeRel.Migration.Interface.Workflow.IDeactivateDmsClassicWorkItem>(true).RemoveDmsClassicUserWritePermissions();

                Assert.AreEqual("Administration=111111111 Sachbearbeitung=$+dpTUXzc97B/", archive.Query("SELECT NAME, ALLOWEDCMDGROUPS FROM XSACC ORDER BY NAME"));
                Assert.AreEqual("16", archive.Query("SELECT MIN(FLAGS) FROM XSUSR"));
                Assert.AreEqual("1", archive.Query("SELECT MIN(CHK_DEAKTIVIERT) FROM N_ELM_REGEL"));
            }
        }

        [TestMethod]
        public void PostMigrationReportListsTheAclsLeftToTheImportAndTheClassicDeadlinesStillDue()
        {
            using (var archive = ClassicArchive.Make())
            {
                // document 102 carries the access list "Lohn" of the archive's access lists
                archive.Execute(
                    "ALTER TABLE I_ARCHIV ADD SYSACLLIST nvarchar(100);" +
                    "CREATE TABLE XSACL (ID int, ACLNAME nvarchar(255), DESCRIPTION nvarchar(255)); INSERT INTO XSACL VALUES (1, 'Lohn', 'Lohnbuchhaltung');" +
                    "INSERT INTO I_ARCHIV VALUES (101, 'Bescheid 2025', 10001, 'Muster GmbH', DATEADD(DAY, 3, GETDATE()), 1, 0, NULL), " +
                    "(102, 'Mahnung', 10001, 'Muster GmbH', DATEADD(DAY, -30, GETDATE()), 1, 0, 'Lohn'), (103, 'Rechnung', 10002, 'Beispiel KG', DATEADD(DAY, 5, GETDATE()), 0, 0, NULL);");
                var root = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase", "PeldeRel.Migration.Requirements");

                // the requirements check's document ACL inspection, then the report
                root.Services.Get<IWorkItemManager>(true).GetWorkItem<IMigrationRequirementsWorkItem>(root).StartCheckDocuAcls();
                var report = root.RemoteServices.Get<IPostMigrationService>(true).GetPostMigrationReport();

                Assert.AreEqual("Lohn Lohnbuchhaltung", string.Join(" ", report.DocumentAclEntries.Select(a => a.Name + " " + a.Description)));
                Assert.AreEqual("101 Bescheid 2025 Muster GmbH", string.Join(" ", report.FristDocumentsDms.Select(d => d.DokuNr + " " + d.Description + " " + d.MandantenName)));
            }
        }

        [TestMethod]
        public void ActivationRequestedThroughTheEngineIsCarriedOutByTheActivationServiceWhichSwitchesToTheNewDms()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            using (var archive = ClassicArchive.Make())
            {
                // The machine's installation as the switch program SwitchPeldeRelPro.exe (beside the library) finds it.
                Func<string, string> folder = name => Directory.CreateDirectory(Path.Combine(archive.Folder, "machine", name)).FullName;
                foreach (var file in Directory.GetFiles(Path.Combine(bin, "K0000018")))
                {
                    File.Copy(file, Path.Combine(folder("ddma-config"), Path.GetFileName(file)));
                }

                foreach (var file in Directory.GetFiles(Path.Combine(bin, "K0005100")))
                {
                    File.Copy(file, Path.Combine(folder("dokablage-config"), Path.GetFileName(file)));
                }

                File.WriteAllText(Path.Combine(folder("ddma-prog"), "Torderel.PeldeRel.Ddma.Api.dll"), "");
                File.WriteAllText(Path.Combine(folder("helper"), "DDMADP32.dll"), "");
                File.WriteAllText(Path.Combine(folder("shellext"), "TORDEREL.DMS.ShellExt_x64.dll"), "");
                File.WriteAllText(Path.Combine(folder("shellext"), "TORDEREL.DMS.ShellExt_x86.dll"), "");
                File.WriteAllText(Path.Combine(folder("ddma-config"), "Outproc.marker"), "");
                var printers = Environment.GetEnvironmentVariable("STANDIN_PRINTERS_DIR");
                Environment.SetEnvironmentVariable("STANDIN_PRINTERS_DIR", folder("printers"));
                File.WriteAllText(Path.Combine(bin, "components.xml"), "<Components>"
                    + $"<Component Id='K0000018' ProgPath='{folder("ddma-prog")}' ConfigPath='{folder("ddma-config")}' /><Component Id='K0005161' ProgPath='{folder("basis")}' />"
                    + $"<Component Id='K0000150' ProgPath='{folder("sge")}' /><Component Id='K0005100' ProgPath='{folder("dokablage-prog")}' ConfigPath='{folder("dokablage-config")}' />"
                    + $"<Component Id='K0005101' ProgPath='{folder("helper")}' /><Component Id='B0001434' ProgPath='{folder("ppp")}' /><Component Id='K0000223' ProgPath='{folder("shellext")}' />"
                    + "<Component Id='R0000071'><AdditionalInfo Key='BUBI\\DMSC\\Server\\DORG' /></Component></Components>");
                try
                {
                    // No system is active on this machine yet (other tests may have left one).
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(@"ODMA32\PELDEREL", false);

                    // This machine is the DMS station and server of the config DB; the engine writes it as one to activate
                    // (as its activation step does), the wizard's user keeps it ticked.
                    File.WriteAllText(Path.Combine(archive.Folder, "ConfigDB.xml"), "<configDB><machine name=\"" + Environment.MachineName + "\" roles=\"Dmsstation,Server\" /></configDB>");
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", Path.Combine(archive.Folder, "ConfigDB.xml"));
                    var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                    engine.Services.Get<PeldeRel.Migration.Service.Interface.Business.IActivateDmsManager>(true).WriteMachinesToActivateToDb();
                    engine.RemoteServices.Get<IActivationService>(true).ChangeActivateRequested(Environment.MachineName, true);

                    var activateDmsService = LoadPlugIns("PeldeRel.HelperLibrary", "PeldeRel.Migration.ActivateDmsService");
                    activateDmsService.Services.Get<PeldeRel.Migration.ActivateDmsService.Interface.Business.IActivateDmsManager>(true).ActivatePeldeRelIfRequested();

                    Assert.AreEqual(PeldeRel.Switch.DmsType.System, PeldeRel.Switch.SwitchManager.GetActiveSystem());
                    var machine = engine.Services.Get<PeldeRel.Migration.Service.Interface.Business.IActivateDmsManager>(true).GetMachineActivationStates(false).Single();
                    Assert.AreEqual(Environment.MachineName + " " + RemoteActivationState.Activated, machine.Name + " " + machine.State);
                }
                finally
                {
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(@"ODMA32\PELDEREL", false);
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(@"AllFilesystemObjects\shell\PeldeRelPro", false);
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\PeldeRel", false);
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\RegSvr32", false);
                    File.Delete(Path.Combine(bin, "components.xml"));
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("STANDIN_PRINTERS_DIR", printers);
                }
            }
        }

        [TestMethod]
        public void PostMigrationReportAfterActivationReadsWhatTheEngineStoredInTheDmsDatabase()
        {
            using (var archive = ClassicArchive.Make())
            {
                var root = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                // the new DMS opens its database (its tables, the migration infos among them, are made)
                root.Services.Get<PeldeRel.Base.Interface.Data.IConnectionController>(true).CreateDocumentConnection().Dispose();

                // On activation the engine keeps the import folder's files in the DMS database.
                var acls = new StringWriter();
                new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<AclRuleEntry>))
                    .Serialize(acls, new System.Collections.Generic.List<AclRuleEntry> { new AclRuleEntry { AclName = "Lohn", AclMemberName = "schulz" } });
                var logger = new PeldeRel.Migration.Workflow.MigrationLogger { ImportPath = Path.Combine(archive.Folder, "log") };
                logger.DocumentChangedList.Add(new PeldeRel.Business.MigrationLog { AenderungsNummer = PeldeRel.Business.Indexing.EnumAenderungsNummer.IdxBemerkungAufAnlageGekuerzt, DokNr = 101 });
                logger.CommitLogging();
                var activation = root.Services.Get<PeldeRel.Migration.Service.Interface.Business.IActivateDmsManager>(true);
                activation.InsertIntoMigrationInfos(Path.Combine(archive.DataPath, "import", "DocuAcls.xml"), acls.ToString());
                activation.InsertIntoMigrationInfos(logger.LogChangedFileName, File.ReadAllText(Path.Combine(logger.ImportPath, logger.LogChangedFileName)));
                var caller = Thread.CurrentPrincipal;
                Thread.CurrentPrincipal = new Torderel.Framework.Security.TorderelPrincipal(Guid.NewGuid(), "Anna", "Admin", new System.Security.Principal.GenericIdentity("admin"));
                try
                {
                    root.RemoteServices.Get<IConfirmationService>(true).SaveConfirmation("IsPeldeRelActivated", true);
                }
                finally
                {
                    Thread.CurrentPrincipal = caller;
                }

                var report = root.RemoteServices.Get<IPostMigrationService>(true).GetPostMigrationReport();

                Assert.IsTrue(report.ReadOnlyMode);
                Assert.AreEqual("Lohn schulz", string.Join(" ", report.DocumentAclEntries.Select(a => a.Name + " " + a.AclMember)));
                Assert.AreEqual(1, report.DocumentsWithShortenBemerkung.Count);
            }
        }

        [TestMethod]
        public void EngineInitializesThroughTheMigrationWorkItemWhichKeepsItsSchedulerSettingsInTheImportFolder()
        {
            using (var archive = ClassicArchive.Make())
            {
                // The host's trace listeners (its configuration names their files).
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.MigrationListener", Path.Combine(archive.Folder, "log", "Migration.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);

                initialization.Init(false);

                var adapter = initialization.MigrationWorkItemAdapter;
                Assert.AreEqual(RemoteMigrationState.Ready, adapter.MigrationState);
                Assert.IsTrue(Directory.Exists(Path.Combine(archive.DataPath, "import", "MigrationSettings")));
                Assert.AreEqual(1, Directory.GetFiles(Path.Combine(archive.DataPath, "import"), "MigrationException_*.Log").Length);
            }
        }

        [TestMethod]
        public void FullRunExportsTheClassicDocumentsAndImportsThemIntoTheNewDms()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                var adapter = InitializedEngine(archive);
                var lang = Environment.GetEnvironmentVariable("LANG");
                Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8"); // a German desktop's locale (document 102's client is 'Bäcker KG')

                try { adapter.Migrate(); } finally { Environment.SetEnvironmentVariable("LANG", lang); }

                Assert.AreEqual(RemoteMigrationState.Completed, adapter.MigrationState);
                Assert.AreEqual("101=Bescheid 2025 102=Vertrag", archive.DmsDocuments());
                Assert.AreEqual("2 of 2", adapter.DocumentsMigrated + " of " + adapter.DocumentsToMigrate);
            }
        }

        [TestMethod]
        public void FullRunImportsEachDocumentIntoTheDmsAreaTheEngineMappedItsClassicAreaTo()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                archive.Execute("ALTER TABLE I_ARCHIV ADD ARP_BEREICH_ID int, ARP_BEREICH_BEZ nvarchar(100); UPDATE I_ARCHIV SET ARP_BEREICH_ID = DOKU_NR - 90, ARP_BEREICH_BEZ = 'Projekte'");
                var adapter = InitializedEngine(archive);
                var areas = new RemoteAreaMappingConfiguration();
                areas.AreaMappings.Add(new RemoteAreaMapping { AreaDmsClassicId = 11, PrimaryMapping = RemoteAreaMappingType.Client, DocumentsClientRelated = new RemoteAreaMappingChoice { AreaDms = 61 } });
                areas.AreaMappings.Add(new RemoteAreaMapping { AreaDmsClassicId = 12, PrimaryMapping = RemoteAreaMappingType.Client, DocumentsClientRelated = new RemoteAreaMappingChoice { AreaDms = 62 } });
                adapter.SetAreaMappingConfiguration(areas);

                adapter.Migrate();

                Assert.AreEqual("101=61 102=62", archive.Dms("SELECT externedokid, bereich FROM TORDEREL.u_dok_dokumente ORDER BY externedokid"));
            }
        }

        [TestMethod]
        public void AdminViewOfTheMigrationWorkItemShowsItsSettingsAndTheMigratedDocuments()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                InitializedEngine(archive).Migrate();

                // The admin's host: the engine's plug-ins, their migration work item (on the same data path) shows its view,
                // a modal window; it is read and closed once it has loaded.
                var root = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var workItem = root.Services.Get<Torderel.Framework.WorkItemModel.IWorkItemManager>(true).GetWorkItem<PeldeRel.Migration.Workflow.IMigrationWorkItem>(root);
                ((WorkItem)(object)workItem).Run();
                string title = null, documents = null, blockSize = null;
                Exception failure = null;
                var ui = new Thread(() =>
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 500 };
                    timer.Tick += (sender, e) =>
                    {
                        var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Controls.OfType<PeldeRel.Migration.Workflow.MigrationView>().Any());
                        if (form == null)
                        {
                            return;
                        }

                        timer.Stop();
                        title = form.Text;
                        documents = form.Controls.Find("extendedTextBoxDokumente", true).Single().Text;
                        blockSize = form.Controls.Find("tbCount", true).Single().Text;
                        try
                        {
                            form.Close();
                        }
                        catch (InvalidOperationException)
                        {
                            // 031's closing handler reads the name of every process of the machine; under Mono that
                            // throws where one has ended meanwhile (another test's): it runs again on the next close.
                            form.Close();
                        }
                    };
                    timer.Start();
                    try
                    {
                        workItem.CreateAndShowSmartPartMigrationView();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                Assert.IsTrue(ui.Join(60000), "the view did not close");
                Assert.IsNull(failure, failure?.ToString());
                Assert.AreEqual("Migration 2 " + workItem.SchedulerSettings.BlockSize, title + " " + documents + " " + blockSize);
            }
        }

        [TestMethod]
        public void DeltaRunAfterTheFullRunTakesOverTheDocumentsChangedInTheClassicArchiveSince()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                var adapter = InitializedEngine(archive);
                adapter.Migrate();
                archive.Execute("UPDATE I_ARCHIV SET BETREFF = 'Vertrag 2026', AENDERUNGS_DATUM = '" + DateTime.Now.AddDays(1).ToString("s") + "' WHERE DOKU_NR = 102");

                adapter.MigrateDelta();

                Assert.AreEqual("101=Bescheid 2025 102=Vertrag 2026", archive.DmsDocuments());
            }
        }

        [TestMethod]
        public void IncludingAnExcludedDocumentAgainReplacesItsExclusionInTheMigrationDatabase()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.MigrationListener", Path.Combine(archive.Folder, "log", "Migration.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true).Init(false);
                var control = engine.RemoteServices.Get<IMigrationControlService>(true);
                var documents = new RemoteMigrationDocumentCollection { new RemoteMigrationDocument { Identifier = new RemoteDocumentIdentifier { DocumentIdClassic = 102, DocumentGuidClassic = new Guid(ClassicArchive.Document102) } } };

                var caller = Thread.CurrentPrincipal;
                Thread.CurrentPrincipal = new Torderel.Framework.Security.TorderelPrincipal(Guid.NewGuid(), "Anna", "Admin", new System.Security.Principal.GenericIdentity("admin"));
                try
                {
                    control.ExcludeDocumentsFromMigration(documents);
                    control.IncludeDocumentsInMigration(documents);
                }
                finally
                {
                    Thread.CurrentPrincipal = caller;
                }

                Assert.AreEqual("102=False", archive.Query(archive.ConnectionString.Replace("DMSDB", "DMS_MIGRATION"), "SELECT documentIdClassic, isExcluded FROM Torderel.u_dmsmig_document_actions"));
            }
        }

        [TestMethod]
        public void RepairRunExportsAgainTheDocumentWhoseExportFailedAndImportsItsFile()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                var store = Path.Combine(archive.Folder, "ubi", "archive.xml");
                var full = File.ReadAllText(store);
                // the archive server lacks document 102 during the full run
                File.WriteAllText(store, full.Substring(0, full.IndexOf("<document table='I_ARCHIV' uid='00B2'", StringComparison.Ordinal)) + "</archive>");
                var adapter = InitializedEngine(archive);
                adapter.Migrate();
                File.WriteAllText(store, full);

                // the check of the classic archive against the new DMS reports 102 missing; the user repairs it
                var missing = new RemoteDmsClassicRepositoryEntry { UniqueDokId = new Guid(ClassicArchive.Document102), DocumentId = 102, Description = "Vertrag" };
                adapter.AddErrorLogEntries(new[] { missing });
                adapter.MigrateMissingDocuments(new RemoteMigrationDocumentCollection { new RemoteMigrationDocument { Identifier = new RemoteDocumentIdentifier { DocumentIdClassic = 102, DocumentGuidClassic = missing.UniqueDokId } } });

                Assert.AreEqual("101=Bescheid 2025 102=Vertrag", archive.DmsDocuments());
                Assert.AreEqual("101=bescheid.pdf 102=vertrag.pdf", archive.DmsFiles());
                Assert.AreEqual(RemoteMigrationState.Finished, adapter.MigrationState); // the wizards show the finished run again
            }
        }

        [TestMethod]
        public void ExportResultReportOfTheExportAssistantsRunCountsOnlyTheDocumentWhoseExportFailed()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                var store = Path.Combine(archive.Folder, "ubi", "archive.xml");
                var full = File.ReadAllText(store);
                // the archive server lacks document 102 during the run
                File.WriteAllText(store, full.Substring(0, full.IndexOf("<document table='I_ARCHIV' uid='00B2'", StringComparison.Ordinal)) + "</archive>");
                File.WriteAllText(Path.Combine(archive.Folder, "ubi", "saperion.ini"), "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var control = engine.RemoteServices.Get<IMigrationControlService>(true);
                control.SetServiceMode(RemoteServiceMode.MigrationProcedure); // the mode the export assistant (084) sets
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                initialization.Init(false);
                initialization.MigrationWorkItemAdapter.Migrate();
                archive.WithTheIndexTablesTheCheckReads();

                Assert.AreEqual(1, control.GetExportResultReport().MissingDocumentCount);
            }
        }

        [TestMethod]
        public void ExportResultReportAlsoCountsTheMissingDocumentNumberedOnePastAThousand()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                File.WriteAllText(Path.Combine(archive.Folder, "ubi", "saperion.ini"), "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var control = engine.RemoteServices.Get<IMigrationControlService>(true);
                control.SetServiceMode(RemoteServiceMode.MigrationProcedure);
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                initialization.Init(false);
                initialization.MigrationWorkItemAdapter.Migrate();
                archive.WithTheIndexTablesTheCheckReads();
                // a document filed after the run, the highest number: the check reads the numbers in chunks of 1000 from 1
                archive.Execute("INSERT INTO I_ARCHIV VALUES (1001, 'Nachtrag', '10001', 'Muster GmbH', '3f2504e0-4f89-11d3-9a0c-0305e82c1001', 1, NULL, NULL, '2026-01-04T10:00:00', NULL)");

                Assert.AreEqual(1, control.GetExportResultReport().MissingDocumentCount);
            }
        }

        [TestMethod]
        public void FullRunRecordsTheDocumentTheClassicExportCouldNotExportInTheErrorReportTheSummaryReads()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                var store = Path.Combine(archive.Folder, "ubi", "archive.xml");
                var full = File.ReadAllText(store);
                // the archive server lacks document 102 during the run
                File.WriteAllText(store, full.Substring(0, full.IndexOf("<document table='I_ARCHIV' uid='00B2'", StringComparison.Ordinal)) + "</archive>");
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                initialization.Init(false);
                initialization.MigrationWorkItemAdapter.Migrate();

                // as the summary's download of the error report (StartDownloadMigrationErrorReportFromDb) reads it
                var report = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IMigrationReportWorkItem>(true);
                report.LoadErrorsFromFile();
                report.UpdateErrors();
                var stream = new MemoryStream();
                report.SerializeMigrationErrorReportToStream(stream);
                stream.Position = 0;
                var errors = ((RemoteMigrationErrorReport)new System.Runtime.Serialization.DataContractSerializer(typeof(RemoteMigrationErrorReport)).ReadObject(stream)).Errors;
                Assert.AreEqual(ClassicArchive.Document102, errors.Single().Identifier.DocumentGuidClassic.ToString());
            }
        }

        [TestMethod]
        public void FullRunTakesOverTheOtherDocumentsAndReportsTheDocumentWhoseArchiveFileIsMissingWithItsReason()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                // the archive server's file of document 102 is gone, its archive entry stays
                File.Delete(Path.Combine(archive.Folder, "ubi", "files", "vertrag.pdf"));
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                initialization.Init(false);
                initialization.MigrationWorkItemAdapter.Migrate();

                Assert.AreEqual(RemoteMigrationState.Completed, initialization.MigrationWorkItemAdapter.MigrationState);
                Assert.AreEqual("101=bescheid.pdf", archive.DmsFiles());
                var stream = new MemoryStream();
                engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IMigrationReportWorkItem>(true).SerializeMigrationErrorReportToStream(stream);
                stream.Position = 0;
                var changed = ((RemoteMigrationErrorReport)new System.Runtime.Serialization.DataContractSerializer(typeof(RemoteMigrationErrorReport)).ReadObject(stream)).DocumentsIndexDataChanged.Single();
                Assert.AreEqual("102 AkteFehlt", changed.Identifier.DocumentIdClassic + " " + changed.Type.ChangeReason);
            }
        }

        [TestMethod]
        public void RepairRunCountsTheDocumentWhoseArchiveFileWasMissingAsTakenOverInTheSummary()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                // the archive server's file of document 102 is gone during the full run and back for the repair
                var file = Path.Combine(archive.Folder, "ubi", "files", "vertrag.pdf");
                File.Delete(file);
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                initialization.Init(false);
                initialization.MigrationWorkItemAdapter.Migrate();
                File.WriteAllText(file, "%PDF-1.4 Vertrag");

                initialization.MigrationWorkItemAdapter.MigrateMissingDocuments(new RemoteMigrationDocumentCollection { new RemoteMigrationDocument { Identifier = new RemoteDocumentIdentifier { DocumentIdClassic = 102, DocumentGuidClassic = new Guid(ClassicArchive.Document102) } } });

                // the wizards' summary shows DocumentsMigrated less DocumentsIndexDataChanged (102's "Akte fehlt") as taken over
                var report = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IMigrationReportWorkItem>(true);
                report.UpdateMigrationReport(false);
                var statistics = report.GetMigrationReport().DocumentStatistics;
                Assert.AreEqual("2 of 2, 1 changed", statistics.DocumentsMigrated + " of " + statistics.DocumentsToMigrate + ", " + statistics.DocumentsIndexDataChanged + " changed");
            }
        }

        [TestMethod]
        public void NewExportAfterTheExportWasResetRunsAndCountsTheDocumentsItTakesOver()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.MigrationListener", Path.Combine(archive.Folder, "log", "Migration.log"));

                // the host's engine as the export assistant (084) starts it and runs an export
                WorkItem Export()
                {
                    var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                    engine.RemoteServices.Get<IMigrationControlService>(true).SetServiceMode(RemoteServiceMode.MigrationProcedure);
                    var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
                    initialization.Init(false);
                    initialization.MigrationWorkItemAdapter.Migrate();
                    return engine;
                }

                // "Export zurücksetzen": the assistant's reset call, then the host ends; the DMS keeps both documents
                var first = Export();
                first.RemoteServices.Get<IResetMigrationService>(true).ResetMigration();
                first.Terminate();
                var adapter = Export().Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true).MigrationWorkItemAdapter;

                Assert.AreEqual("Completed 2 of 2", adapter.MigrationState + " " + adapter.DocumentsMigrated + " of " + adapter.DocumentsToMigrate);
            }
        }

        [TestMethod]
        public void FullRunOfAChamberArchiveTakesItsMasterDataAndDocumentStatesIntoTheNewDms()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                archive.AsChamberArchive();
                Environment.SetEnvironmentVariable("PeldeRel.Platform.IsBo", "true");
                try
                {
                    var adapter = InitializedEngine(archive);

                    adapter.Migrate();

                    Assert.AreEqual("101=Bescheid 2025 102=Vertrag", archive.DmsDocuments());
                    Assert.AreEqual("P7=Anna Meier=Mitglied", archive.Dms("SELECT p.personid, p.name, t.name FROM TORDEREL.u_bo_personen p JOIN TORDEREL.u_bo_personentypen t ON t.typid = p.typid"));
                    Assert.AreEqual("2026-01=Meisterkurs", archive.Dms("SELECT seminarid, name FROM TORDEREL.u_bo_seminare"));
                    Assert.AreEqual("AB/12/2026=Widerspruch Meier=AB", archive.Dms("SELECT a.aktenzeichen, a.bezeichnung, b.bereich FROM TORDEREL.u_bo_aktenzeichen a JOIN TORDEREL.u_bo_aktenzeichenbereiche b ON b.externerschluessel = a.bereichschluessel"));
                    Assert.AreEqual("Schrank 3", archive.Dms("SELECT name FROM TORDEREL.u_bo_fundstellen"));
                    Assert.AreEqual("VS-03=Vorstandssitzung Maerz=1=Sitzung=Vorstand", archive.Dms("SELECT e.kuerzel, e.langbezeichnung, e.aktiv, t.name, g.name FROM TORDEREL.u_bo_ereignisse e "
                        + "JOIN TORDEREL.u_bo_ereignistypen t ON t.typid = e.typid JOIN TORDEREL.u_bo_ereignisgremien g ON g.typid = e.gremiumid"));
                    Assert.AreEqual("Entwurf=1=2", archive.Dms("SELECT s.bezeichnung, MIN(z.zuordnung), MAX(z.zuordnung) FROM TORDEREL.u_dok_dokumentstatus s JOIN TORDEREL.u_dok_dokumentstatus_zuordnung z ON z.statusid = s.statusid GROUP BY s.bezeichnung"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PeldeRel.Platform.IsBo", null);
                }
            }
        }

        [TestMethod]
        public void PeaSubjectMappingsFollowTheMigratedSubjectsAndLoseTheServerName()
        {
            using (var archive = ClassicArchive.Make())
            {
                var pea = archive.WithPeaDatabase();
                archive.Execute(pea, "INSERT INTO smartfix.DOKTYP_BETREFFKNIGGE (Doktyp_ID, DMS_ID, MappingType) VALUES (1, '4711', 2), (2, '', 0);"
                    + "INSERT INTO smartfix.CONFIG_DICTIONARY ([Key], [Value]) VALUES ('SmartfixWebServerIp', 'DMSSERVER'), ('TimeSpan', '5')");
                var adapter = InitializedEngine(archive);
                PeldeRel.Migration.Workflow.XmlImport.KniggeMappingSysRowId.Clear();
                PeldeRel.Migration.Workflow.XmlImport.KniggeMappingSysRowId["4711"] = 3007;

                adapter.UpdateInPeaKniggeReferences();
                adapter.RemovePeaServerNameFromDb();

                Assert.AreEqual("1=3007=1 2==0", archive.Query(pea, "SELECT Doktyp_ID, DMS_ID, MappingType FROM smartfix.DOKTYP_BETREFFKNIGGE ORDER BY Doktyp_ID"));
                Assert.AreEqual("TimeSpan", archive.Query(pea, "SELECT [Key] FROM smartfix.CONFIG_DICTIONARY"));
            }
        }

        [TestMethod]
        public void ActivationStartedThroughTheServedCallEndsWithoutExceptionAndKeepsTheMigrationInfos()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.WithDocumentsInTheArchive();
                archive.WithPeaDatabase();
                InitializedEngine(archive).Migrate();
                // the classic database as the archive client's configuration names it, a config DB with no DMS station to wait for
                // and the new DMS's active data path (the activation's import-path cleanup reads it)
                File.WriteAllText(Path.Combine(archive.Folder, "ubi", "saperion.ini"), "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                archive.WithTheIndexTablesTheCheckReads();
                File.WriteAllText(Path.Combine(archive.Folder, "ConfigDB.xml"), "<configDB><component id=\"K0005100\" /><directory component=\"K0005100\" category=\"DATA\" path=\"" + archive.DataPath + "\" active=\"true\" /></configDB>");
                Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", Path.Combine(archive.Folder, "ConfigDB.xml"));
                // the installation's log folder (Mono: below XDG_DATA_HOME)
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(archive.Folder, "data"));
                Directory.CreateDirectory(Path.Combine(archive.Folder, "data", "TORDEREL", "LOG", "K0000264"));
                try
                {
                    var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase", "PeldeRel.Migration.Requirements");
                    engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true).Init(false);
                    // document 102 carries the access list "Lohn"; the requirements check's document ACL inspection finds it
                    archive.Execute("ALTER TABLE I_ARCHIV ADD SYSACLLIST nvarchar(100), FRIST_DATUM datetime, FRIST_CHECK int, PE_FUB_CALLED int; UPDATE I_ARCHIV SET SYSACLLIST = 'Lohn' WHERE DOKU_NR = 102;"
                        + "CREATE TABLE XSACL (ID int, ACLNAME nvarchar(255), DESCRIPTION nvarchar(255)); INSERT INTO XSACL VALUES (1, 'Lohn', 'Lohnbuchhaltung')");
                    engine.Services.Get<IWorkItemManager>(true).GetWorkItem<IMigrationRequirementsWorkItem>(engine).StartCheckDocuAcls();

                    Thread.CurrentPrincipal = new Torderel.Framework.Security.TorderelPrincipal(Guid.NewGuid(), "Anna", "Admin", new System.Security.Principal.GenericIdentity("admin"));
                    engine.RemoteServices.Get<IActivationService>(true).StartPeldeRelActivation();

                    // the activation runs on: wait until it has kept the access lists (one of the last files it stores) or failed
                    var waited = Stopwatch.StartNew();
                    while (archive.Dms("SELECT COUNT(*) FROM TORDEREL.u_dok_migrationinfos WHERE name = 'DocuAcls.xml'") == "0"
                        && engine.RemoteServices.Get<IMigrationControlService>(true).GetExceptionCount() == 0 && waited.Elapsed < TimeSpan.FromMinutes(5))
                    {
                        Thread.Sleep(500);
                    }

                    Assert.AreNotEqual("0", archive.Dms("SELECT COUNT(*) FROM TORDEREL.u_dok_migrationinfos"));
                    Assert.AreEqual(0, engine.RemoteServices.Get<IMigrationControlService>(true).GetExceptionCount());
                    Assert.AreEqual("Lohn", string.Join(" ", engine.RemoteServices.Get<IPostMigrationService>(true).GetPostMigrationReport().DocumentAclEntries.Select(a => a.Name)));
                }
                finally
                {
                    Thread.CurrentPrincipal = null;
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                }
            }
        }

        [TestMethod]
        public void FullTextGenerationQueuesTheFullTextActionForEveryDocumentOfTheNewDms()
        {
            using (var archive = ClassicArchive.Make())
            {
                var adapter = InitializedEngine(archive);
                var dokorg = archive.DokorgConnectionString;
                // the engine's start counted the documents of the new DMS (whose tables its stand-in made)
                archive.Execute(dokorg, "INSERT INTO TORDEREL.u_dok_dokumente (id, uniquedokid, externedokid) VALUES (1, '" + ClassicArchive.Document101 + "', 101), (2, '" + ClassicArchive.Document102 + "', 102)");

                adapter.GenerateFulltextForAllDocuments();
                adapter.GenerateFulltextForAllDocuments();

                Assert.AreEqual(ClassicArchive.Document101 + "=Volltext " + ClassicArchive.Document102 + "=Volltext", archive.Dms("SELECT uniquedokid, aktion FROM TORDEREL.u_dok_autoaktionen ORDER BY uniquedokid"));
            }
        }

        private static PeldeRel.Migration.Service.Interface.Workflow.IMigrationWorkItemAdapter InitializedEngine(ClassicArchive archive)
        {
            Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
            Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.MigrationListener", Path.Combine(archive.Folder, "log", "Migration.log"));
            var engine = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
            var initialization = engine.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true);
            initialization.Init(false);
            return initialization.MigrationWorkItemAdapter;
        }

        /// <summary>
        /// A small classic archive: the classic database DMSDB (users, mail rules, documents) on the SQL Server stand-in,
        /// named in the user's SYS1.ini, the new DMS's data path (component K0005100, its program folder holding the
        /// classic export program's stand-in) and the migration database's data path (K0000264).
        /// </summary>
        private sealed class ClassicArchive : IDisposable
        {
            private readonly SqlServerStandIn sqlServer;
            private readonly string ini;

            private ClassicArchive(string folder, SqlServerStandIn sqlServer, string ini)
            {
                this.Folder = folder;
                this.sqlServer = sqlServer;
                this.ini = ini;
            }

            public string Folder { get; }

            public string DataPath => Path.Combine(this.Folder, "K0005100");

            public string ConnectionString => "Data Source=127.0.0.1," + this.sqlServer.Port + ";Initial Catalog=DMSDB;User ID=D_A_DMSDB;Password=";

            public static ClassicArchive Make()
            {
                var folder = Path.Combine(Path.GetTempPath(), "MigrationServiceTests." + Guid.NewGuid().ToString("N"));
                var repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
                var prog = Path.Combine(repo, "stubs", "ExportXmlMetaData", "bin", "Debug", "net48");
                Directory.CreateDirectory(Path.Combine(folder, "K0000264"));
                Directory.CreateDirectory(Path.Combine(folder, "K0005100", "import"));
                // The DMS's database file, which every data path of an installed DMS holds (the SQL Server stand-in keeps
                // the database itself in its own folder); without it the DMS's stand-in counts no documents there.
                File.WriteAllText(Path.Combine(folder, "K0005100", "DOKORG.mdf"), string.Empty);
                File.WriteAllText(Path.Combine(folder, "Components.xml"),
                    "<components><component id=\"K0000264\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(folder, "K0000264") + "\" /></component>"
                    + "<component id=\"K0005100\" installed=\"true\" progPath=\"" + prog + "\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(folder, "K0005100") + "\" /></component></components>");
                var sqlServer = SqlServerStandIn.Start(folder);
                // The user's settings folder (Mono: XDG_CONFIG_HOME) of this archive alone, for this process and the export
                // programs it starts: other test runs on this machine write and delete their own SYS1.ini.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
                var ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEREL", "INIS", "SYS1.ini");
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(folder, "Components.xml"));
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + sqlServer.Port);
                var archive = new ClassicArchive(folder, sqlServer, ini);
                archive.Execute(
                    "CREATE TABLE XSUSR (DISPLAYNAME nvarchar(50), FULLNAME nvarchar(100), FLAGS int, PASSWD nvarchar(50), GROUPS nvarchar(50), SYSINDEXSTATE int);" +
                    "CREATE TABLE XSACC (NAME nvarchar(50), ALLOWEDCMDGROUPS nvarchar(50));" +
                    "CREATE TABLE N_ELM_REGEL (ID int, CHK_DEAKTIVIERT int);" +
                    "CREATE TABLE u_dms_filter (id int, name nvarchar(100), beschreibung nvarchar(200), ersteller int NULL, standard int);" +
                    "CREATE TABLE u_dms_filterbedingungen (filter int, reihenfolge int, bedingungstyp smallint, klammertyp smallint, operator smallint, bedingung smallint, werttyp smallint, wertvon nvarchar(100), spalte nvarchar(50));" +
                    "CREATE TABLE u_dms_spalten (name nvarchar(50), ueberschrift nvarchar(100));" +
                    "CREATE TABLE I_ARCHIV (DOKU_NR int, BETREFF nvarchar(200), MANDANT_NR int, MANDANT_BEZ nvarchar(100), FRIST_DATUM datetime, FRIST_CHECK int, PE_FUB_CALLED int);" +
                    "INSERT INTO XSUSR VALUES ('admin', 'Administrator', 0, 'x', 'ADMIN', 1), ('meier', 'Anna Meier', 0, 'x', 'USER', 1), ('schulz', 'Bernd Schulz', 0, 'x', 'USER', 1);" +
                    "INSERT INTO XSACC VALUES ('Administration', '111111111'), ('Sachbearbeitung', '111111111');" +
                    "INSERT INTO N_ELM_REGEL VALUES (1, 0), (2, 0);");
                return archive;
            }

            /// <summary>
            /// Two documents 101 and 102 of I_ARCHIV (each a PDF in the archive server's store, UBI client of component
            /// K0000150) and the DMS's program folder with both export programs (ExportXmlMetaData's stand-in, 068's
            /// ExportDocuments.exe).
            /// </summary>
            public void WithDocumentsInTheArchive()
            {
                var repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
                var prog = Directory.CreateDirectory(Path.Combine(this.Folder, "prog")).FullName;
                foreach (var bin in new[] { Path.Combine(repo, "stubs", "ExportXmlMetaData", "bin", "Debug", "net48"), Path.Combine(repo, "PeldeRel.Migration.ExportDocuments", "bin", "Debug", "net48") })
                {
                    foreach (var file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
                    {
                        var target = Path.Combine(prog, file.Substring(bin.Length + 1));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                    }
                }

                var ubi = Directory.CreateDirectory(Path.Combine(this.Folder, "ubi", "files")).Parent.FullName;
                File.WriteAllText(Path.Combine(ubi, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
                File.WriteAllText(Path.Combine(ubi, "files", "bescheid.pdf"), "%PDF-1.4 Bescheid");
                File.WriteAllText(Path.Combine(ubi, "files", "vertrag.pdf"), "%PDF-1.4 Vertrag");
                File.WriteAllText(Path.Combine(ubi, "archive.xml"), "<archive>"
                    + "<document table='I_ARCHIV' uid='00B1' type='3' name='Bescheid'><property name='UNIQUE_DOK_ID'>" + Document101 + "</property><property name='DOKU_NR'>101</property>"
                    + "<document type='1' name='Bescheid' file='files/bescheid.pdf' format='PDF' fileDate='02.01.2026' fileTime='10:00:00' /></document>"
                    + "<document table='I_ARCHIV' uid='00B2' type='3' name='Vertrag'><property name='UNIQUE_DOK_ID'>" + Document102 + "</property><property name='DOKU_NR'>102</property>"
                    + "<document type='1' name='Vertrag' file='files/vertrag.pdf' format='PDF' fileDate='03.01.2026' fileTime='10:00:00' /></document></archive>");
                File.WriteAllText(Path.Combine(this.Folder, "Components.xml"),
                    "<components><component id=\"K0000264\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + Path.Combine(this.Folder, "K0000264") + "\" /></component>"
                    + "<component id=\"K0000150\" installed=\"true\" progPath=\"" + ubi + "\" />"
                    + "<component id=\"K0005100\" installed=\"true\" progPath=\"" + prog + "\"><dataCategory name=\"DATA\" active=\"" + this.DataPath + "\" /></component></components>");
                this.Execute("DROP TABLE I_ARCHIV;"
                    + "CREATE TABLE I_ARCHIV (DOKU_NR int, BETREFF nvarchar(200), MANDANT_NR int, MANDANT_BEZ nvarchar(100), XHDOC nvarchar(20), UNIQUE_DOK_ID nvarchar(36), AENDERUNGS_DATUM datetime, SYSACLLIST nvarchar(100));"
                    + "INSERT INTO I_ARCHIV VALUES (101, 'Bescheid 2025', 10001, 'Muster GmbH', '00B1', '" + Document101 + "', '2026-01-02T10:00:00', NULL), (102, 'Vertrag', 10002, 'Bäcker KG', '00B2', '" + Document102 + "', '2026-01-03T10:00:00', NULL)");
            }

            /// <summary>
            /// The index tables as the check of the classic archive against the new DMS reads them (I_ARCHIV with its
            /// system columns, an empty I_BELEG and I_KAMMER), holding documents 101 and 102.
            /// </summary>
            public void WithTheIndexTablesTheCheckReads()
            {
                this.Execute("DROP TABLE I_ARCHIV;"
                    + "CREATE TABLE I_ARCHIV (DOKU_NR int, BETREFF nvarchar(200), MANDANT_NR nvarchar(50), MANDANT_BEZ nvarchar(100), UNIQUE_DOK_ID nvarchar(36), SYSINDEXSTATE int, USER_MODIFYDATE datetime, USER_MODIFYTIME nvarchar(20), SYSTIMESTAMP datetime, ARP_BEREICH_BEZ nvarchar(100));"
                    + "INSERT INTO I_ARCHIV VALUES (101, 'Bescheid 2025', '10001', 'Muster GmbH', '" + ClassicArchive.Document101 + "', 1, NULL, NULL, '2026-01-02T10:00:00', NULL), (102, 'Vertrag', '10002', 'Beispiel KG', '" + ClassicArchive.Document102 + "', 1, NULL, NULL, '2026-01-03T10:00:00', NULL);"
                    + "CREATE TABLE I_BELEG (UNIQUE_DOK_ID nvarchar(36), BELEG_NR int, USER_MODIFYDATE datetime, USER_MODIFYTIME nvarchar(20), SYSTIMESTAMP datetime, Buchungstext nvarchar(100), MANDANT_NR nvarchar(50), MANDANT_BEZ nvarchar(100), SYSINDEXSTATE int);"
                    + "CREATE TABLE I_KAMMER (UNIQUE_DOK_ID nvarchar(36), DOKU_NR int, USER_MODIFYDATE datetime, USER_MODIFYTIME nvarchar(20), SYSTIMESTAMP datetime, ARP_BEREICH_BEZ nvarchar(100), BETREFF nvarchar(200), MANDANT_NR nvarchar(50), MANDANT_BEZ nvarchar(100), SYSINDEXSTATE int)");
            }

            /// <summary>
            /// The archive as a chamber's (BO edition): its documents in I_KAMMER (the first with the document state
            /// "Entwurf" and the place of finding "Schrank 3"), the person P7 in N_PERSON, the seminar L1 in N_LEHRGANG,
            /// the file number "AB / 12 /2026" in N_KAMMER_AKTENZEICHEN, the event VS-03 (type Sitzung, board Vorstand) in
            /// N_KAMMER_EREIGNIS.
            /// </summary>
            public void AsChamberArchive()
            {
                var store = Path.Combine(this.Folder, "ubi", "archive.xml");
                File.WriteAllText(store, File.ReadAllText(store).Replace("table='I_ARCHIV'", "table='I_KAMMER'"));
                this.Execute("CREATE TABLE I_KAMMER (DOKU_NR int, BETREFF nvarchar(200), MANDANT_NR int, MANDANT_BEZ nvarchar(100), XHDOC nvarchar(20), UNIQUE_DOK_ID nvarchar(36), AENDERUNGS_DATUM datetime, SYSACLLIST nvarchar(100), DOKU_STATUS nvarchar(50), FUNDSTELLE nvarchar(100));"
                    + "INSERT INTO I_KAMMER SELECT DOKU_NR, BETREFF, MANDANT_NR, MANDANT_BEZ, XHDOC, UNIQUE_DOK_ID, AENDERUNGS_DATUM, SYSACLLIST, NULL, NULL FROM I_ARCHIV;"
                    + "UPDATE I_KAMMER SET DOKU_STATUS = 'Entwurf', FUNDSTELLE = 'Schrank 3' WHERE DOKU_NR = 101;"
                    + "CREATE TABLE N_LEHRGANG (LEHRGANG_SCHLUESSEL nvarchar(50), LEHRGANG_ID nvarchar(50), LEHRGANG_KURZNAME nvarchar(100), SYSINDEXSTATE int);"
                    + "INSERT INTO N_LEHRGANG VALUES ('L1', '2026-01', 'Meisterkurs', 1);"
                    + "CREATE TABLE N_KAMMER_AKTENZEICHEN (AKTENZEICHEN nvarchar(100), BEREICH nvarchar(50), BEREICHNR nvarchar(50), JAHR nvarchar(50), BEZEICHNUNG nvarchar(255), ZUSATZ nvarchar(50), SYSINDEXSTATE int);"
                    + "INSERT INTO N_KAMMER_AKTENZEICHEN VALUES ('AB / 12 /2026', 'AB', '12', '2026', 'Widerspruch Meier', NULL, 1);"
                    + "CREATE TABLE N_KAMMER_EREIGNIS (EREIGNIS_TYP nvarchar(50), EREIGNIS_GREMIUM nvarchar(50), EREIGNIS_KURZ_BEZ nvarchar(100), EREIGNIS_LANG_BEZ nvarchar(255), EREIGNIS_DATUM datetime, EREIGNIS_KÜRZEL nvarchar(50), EREIGNIS_AKTIV nvarchar(1), SYSINDEXSTATE int);"
                    + "INSERT INTO N_KAMMER_EREIGNIS VALUES ('Sitzung', 'Vorstand', 'VS-03', 'Vorstandssitzung Maerz', '2026-03-01', 'VS-03', 'J', 1);"
                    + "CREATE TABLE N_PERSON (PERSON_ID nvarchar(50), PERSON_KENNUMMER nvarchar(13), PERSON_KURZNAME nvarchar(100), PERSON_NAME nvarchar(200), PERSON_TYP nvarchar(50), PERSON_MITGLIED int, SYSINDEXSTATE int);"
                    + "INSERT INTO N_PERSON VALUES ('P7', '1007', 'Meier', 'Anna Meier', 'Mitglied', 1, 1), ('P8', '1008', 'Alt', 'Alt', 'Mitglied', 0, 65000)");
            }

            /// <summary>The PEA database (PEA.mdf of component K0008031) with its subject mappings and configuration dictionary.</summary>
            public string WithPeaDatabase()
            {
                var components = Path.Combine(this.Folder, "Components.xml");
                var data = Directory.CreateDirectory(Path.Combine(this.Folder, "K0008031")).FullName;
                File.WriteAllText(components, File.ReadAllText(components).Replace("</components>", "<component id=\"K0008031\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + data + "\" /></component></components>"));
                var pea = "Data Source=127.0.0.1," + this.sqlServer.Port + ";Initial Catalog=" + Path.Combine(data, "PEA.mdf") + ";User ID=smartfix;Password=;Pooling=false";
                this.Execute(pea, "CREATE TABLE [smartfix].[DOKTYP_BETREFFKNIGGE] ([Doktyp_ID] int NOT NULL, [DMS_ID] nvarchar(40) NULL, [MappingType] int NULL);"
                    + "CREATE TABLE [smartfix].[CONFIG_DICTIONARY] ([Key] nvarchar(100) NOT NULL, [Value] nvarchar(400) NULL)");
                return pea;
            }

            public string DokorgConnectionString => "Data Source=127.0.0.1," + this.sqlServer.Port + ";Initial Catalog=" + Path.Combine(this.DataPath, "DOKORG.mdf") + ";User ID=sa;Password=;Pooling=false";

            /// <summary>The rows of a query of the new DMS's DOKORG, as Query gives them.</summary>
            public string Dms(string sql) => this.Query(this.DokorgConnectionString, sql);

            public const string Document101 = "3f2504e0-4f89-11d3-9a0c-0305e82c3101";

            public const string Document102 = "3f2504e0-4f89-11d3-9a0c-0305e82c3102";

            /// <summary>The new DMS's document files (DOKORG's u_dok_dateien) as "guid's last 3 digits=file name".</summary>
            public string DmsFiles()
            {
                var connection = new SqlConnection("Data Source=127.0.0.1," + this.sqlServer.Port + ";Initial Catalog=" + Path.Combine(this.DataPath, "DOKORG.mdf") + ";User ID=sa;Password=;Pooling=false");
                connection.Open();
                using (connection)
                using (var reader = new SqlCommand("SELECT uniquedokid, datei FROM TORDEREL.u_dok_dateien ORDER BY uniquedokid", connection).ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        rows.Add(reader[0].ToString().Substring(33) + "=" + Path.GetFileName(reader[1].ToString().Replace('\\', '/')));
                    }

                    return string.Join(" ", rows);
                }
            }

            /// <summary>The new DMS's documents (DOKORG's u_dok_dokumente) as "number=description" in order of number.</summary>
            public string DmsDocuments()
            {
                var connection = new SqlConnection("Data Source=127.0.0.1," + this.sqlServer.Port + ";Initial Catalog=" + Path.Combine(this.DataPath, "DOKORG.mdf") + ";User ID=sa;Password=;Pooling=false");
                connection.Open();
                using (connection)
                using (var reader = new SqlCommand("SELECT externedokid, beschreibung FROM TORDEREL.u_dok_dokumente ORDER BY externedokid", connection).ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        rows.Add(reader[0] + "=" + reader[1]);
                    }

                    return string.Join(" ", rows);
                }
            }

            public void Execute(string sql) => this.Execute(this.ConnectionString, sql);

            public void Execute(string connectionString, string sql)
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    new SqlCommand(sql, connection).ExecuteNonQuery();
                }
            }

            /// <summary>The rows of a query, each as its values joined by '=', rows joined by ' '.</summary>
            public string Query(string sql) => this.Query(this.ConnectionString, sql);

            public string Query(string connectionString, string sql)
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (var reader = new SqlCommand(sql, connection).ExecuteReader())
                    {
                        var rows = new System.Collections.Generic.List<string>();
                        while (reader.Read())
                        {
                            rows.Add(string.Join("=", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader[i], System.Globalization.CultureInfo.InvariantCulture))));
                        }

                        return string.Join(" ", rows);
                    }
                }
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                File.Delete(this.ini);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                this.sqlServer.Dispose();
            }
        }

        /// <summary>The SQL Server stand-in on a free port, with the migration database's schema.</summary>
        private sealed class SqlServerStandIn : IDisposable
        {
            private readonly Process process;

            private SqlServerStandIn(Process process, int port)
            {
                this.process = process;
                this.Port = port;
            }

            public int Port { get; }

            public static SqlServerStandIn Start(string folder)
            {
                var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
                var start = new ProcessStartInfo("mono")
                {
                    Arguments = "\"" + Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe") + "\" -port 0 -data \"" + Path.Combine(folder, "sql")
                                + "\" -schemas \"" + Path.Combine(root, "PeldeRel.Migration.Service", "src", "Schema") + "\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                var process = Process.Start(start);
                var line = process.StandardOutput.ReadLine() ?? string.Empty;
                var port = int.Parse(line.Split(' ')[2].Split(',')[1]);
                return new SqlServerStandIn(process, port);
            }

            public void Dispose()
            {
                this.process.Kill();
                this.process.Dispose();
                System.Data.SqlClient.SqlConnection.ClearAllPools(); // a later stand-in may get the same port
            }
        }

        [TestMethod]
        public void MissingAclRightsInspectionCountsTheDocumentsNamingAnAccessListTheArchiveLacks()
        {
            using (var archive = ClassicArchive.Make())
            {
                archive.Execute(
                    "ALTER TABLE I_ARCHIV ADD SYSACLLIST nvarchar(100);" +
                    "CREATE TABLE XSACL (ID int, ACLNAME nvarchar(255), DESCRIPTION nvarchar(255)); INSERT INTO XSACL VALUES (1, 'Lohn', 'Lohnbuchhaltung');" +
                    "INSERT INTO I_ARCHIV VALUES (101, 'Bescheid', 10001, 'Muster GmbH', NULL, 0, 0, 'Lohn'), (102, 'Mahnung', 10001, 'Muster GmbH', NULL, 0, 0, 'Vorstand'), " +
                    "(103, 'Protokoll', 10002, 'Beispiel KG', NULL, 0, 0, 'Vorstand')");
                var root = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase", "PeldeRel.Migration.Requirements");

                var missing = root.Services.Get<IWorkItemManager>(true).GetWorkItem<IMigrationRequirementsWorkItem>(root).GetMissingAclRights();

                Assert.AreEqual("Vorstand 2", string.Join(" ", missing.Select(m => m.AclName + " " + m.Documents)));
            }
        }

        [TestMethod]
        public void EngineIsReadyToStartOnceTheRequirementsCheckHasFinishedWithEveryRequirementFulfilled()
        {
            using (var archive = ClassicArchive.Make())
            {
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.Standard", Path.Combine(archive.Folder, "log", "Standard.log"));
                Environment.SetEnvironmentVariable("Tracing.Listener.PeldeRel.TraceListeners.MigrationListener", Path.Combine(archive.Folder, "log", "Migration.log"));
                var root = LoadPlugIns("Torderel.ConfigDB", "PeldeRel.HelperLibrary", "PeldeRel.Migration.PlugIn", "PeldeRel.Migration.ExportBase");
                root.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>(true).Init(false);
                root.Services.Get<IMigrationSettingsManager>(true).SaveServiceMode(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteServiceMode.Export);
                var requirements = root.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IRequirementsReportWorkItem>(true);
                var inspections = new RemoteInspectionsCollection { new RemoteInspection { Key = "DmsVersion", Result = RemoteInspectionResult.Ok } };
                requirements.UpdateRequirementsReport(false, inspections);
                var caller = Thread.CurrentPrincipal;
                Thread.CurrentPrincipal = new Torderel.Framework.Security.TorderelPrincipal(Guid.NewGuid(), "Anna", "Admin", new System.Security.Principal.GenericIdentity("admin"));
                try
                {
                    // the user confirms every hint and access protection question the report asks
                    var report = requirements.GetRequirementsReport();
                    foreach (var confirmation in report.Hints.Concat(report.AccessProtectionConfirmations).ToList())
                    {
                        root.RemoteServices.Get<IConfirmationService>(true).SaveConfirmation(confirmation.Key, true);
                    }
                }
                finally
                {
                    Thread.CurrentPrincipal = caller;
                }

                // a requirements check runs and ends as RequirementsWorkItem runs it
                var migrationReport = root.Services.Get<PeldeRel.Migration.Service.Interface.Workflow.IMigrationReportWorkItem>(true);
                // (the ready check acts on a migration not yet ready; a fresh engine's log gives NotStarted)
                migrationReport.SetMigrationState(RemoteMigrationState.NotReady, false);
                requirements.SetState(RemoteRequirementsState.Running);
                migrationReport.UpdateMigrationReadyState(true);
                requirements.UpdateRequirementsReport(false, inspections);
                requirements.SetState(RemoteRequirementsState.Finished);
                migrationReport.UpdateMigrationReadyState(true);

                Assert.IsTrue(requirements.GetRequirementsReport().AllRequirementsFulfilled);
                Assert.AreEqual(RemoteMigrationState.ReadyToStart, migrationReport.MigrationState);
            }
        }
    }
}
