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
    /// The shared DMS layer (issue 8): 005's data access through DmsDataModelAccessService, the service locator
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
        }

        [ClassCleanup]
        public static void StopServer()
        {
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
        public void PersistenceService_FromItsPlugInKey_FindsTheClientGroupByName()
        {
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Business");

            var group = root.Services.Get<IClientGroupPersistenceService>(true).GetClientGroupByName("Sued");

            Assert.AreEqual("GF", group.Acl);
            Assert.AreEqual("A2", group.SysRowId);
        }

        [TestMethod]
        public void ProtocolComponent_WritesTheProtocolIntoTheUserConfigFolderOfTheInstalledDmsComponent()
        {
            var userConfig = Path.Combine(_dataDirectory, "SpDms");
            Directory.CreateDirectory(userConfig);
            var configDb = Path.Combine(_dataDirectory, "ConfigDb.xml");
            File.WriteAllText(configDb, "<configDb><component id=\"SpDms\" userConfigPath=\"" + userConfig + "\" /></configDb>");
            Environment.SetEnvironmentVariable("Torderel.ConfigDb.File", configDb);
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
                Environment.SetEnvironmentVariable("Torderel.ConfigDb.File", null);
            }
        }
    }
}
