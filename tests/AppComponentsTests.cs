using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Base.Services;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.Presentation;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;

namespace PeldeRel.Suite.Tests
{
    /// <summary>
    /// The application components (issue 9): MasterDataTransfer.exe's batch transfer and its proxy launcher, run as
    /// programs against the SQL Server stand-in (a fresh DMS database per test from tests/AppComponents/DMSDB.sql, with
    /// one outdated inbound document type) and the IRW stand-in's data file tests/AppComponents/Irw.MasterData.xml.
    /// </summary>
    [TestClass]
    public class AppComponentsTests
    {
        private const string DatabasePath = @"C:\TORDEREL\DATEN\DMS\DMSDB.mdf";
        private SqlServerStandIn server;
        private string work;
        private string protocolFolder;
        private Dictionary<string, string> environment;

        private static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        [TestInitialize]
        public void StartServer()
        {
            this.work = Path.Combine(Path.GetTempPath(), "appcomp-" + Guid.NewGuid().ToString("N"));
            this.protocolFolder = Path.Combine(this.work, "userconfig");
            Directory.CreateDirectory(this.protocolFolder);
            this.server = SqlServerStandIn.Start(Path.Combine(this.work, "data"), Path.Combine(Root, "tests", "AppComponents"));
            var ini = Path.Combine(this.work, "PeldeRel.ini");
            File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=" + DatabasePath + "\r\n");
            // The installed components: the DMS (SpDms, its user configuration folder takes the protocol) and the
            // application components (K0005198, where the proxy finds MasterDataTransfer.exe).
            var components = Path.Combine(this.work, "Components.xml");
            File.WriteAllText(components, "<components><component id=\"SpDms\" userConfigPath=\"" + this.protocolFolder + "\" />"
                + "<component id=\"K0005198\" installed=\"true\" progPath=\"" + Path.Combine(Root, "121_TorderelPeldeRelAppComponentsMas", "bin", "Debug", "net48") + "\" /></components>");
            this.environment = new Dictionary<string, string>
            {
                { "MONO_IOMAP", "all" },
                { "Torderel.Framework.SqlServer", "127.0.0.1," + this.server.Port },
                { "Torderel.PeldeRel.DmsConfigurationFile", ini },
                { "Torderel.Framework.ComponentsFile", components },
                { "Torderel.Irw.DataFile", Path.Combine(Root, "tests", "AppComponents", "Irw.MasterData.xml") },
            };
        }

        [TestCleanup]
        public void StopServer()
        {
            this.server.Dispose();
            Directory.Delete(this.work, true);
        }

        [TestMethod]
        public void MasterDataTransfer_BatchGesamt_ReplacesTheDocumentTypesOfTheDmsWithTheAccountingSystemsAndWritesTheProtocol()
        {
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "121_TorderelPeldeRelAppComponentsMas", "bin", "Debug", "net48", "MasterDataTransfer.exe"), "/BATCH GESAMT"));

            CollectionAssert.AreEqual(new[] { "1 Rechnung J", "2 Gutschrift N", "3 Lieferschein J" }, this.Rows("SELECT [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_FRI_CHECK] FROM [dbo].[N_PE_DOKUART] ORDER BY [PE_DOKUART_NR]"));
            CollectionAssert.AreEqual(new[] { "Brief J", "E-Mail N" }, this.Rows("SELECT [PA_ART_BEZ], [PA_ART_AKTIV] FROM [dbo].[N_PA_ART] ORDER BY [PA_ART_BEZ]"));
            CollectionAssert.AreEqual(new[] { "10 Mahnung transfer" }, this.Rows("SELECT [PA_DOKUART_NR], [PA_DOKUART_BEZ], [SYSMODIFYUSER] FROM [dbo].[N_PA_DOKUART]"));
            StringAssert.Contains(this.Protocol(), "3 / 3 Eingangsdokumentarten übernommen");
        }

        [TestMethod]
        public void MasterDataTransfer_NewModeSwitch_RunsTheBatchWithoutTheDocumentTypes()
        {
            // /MANDANTEN is a switch of the new mode (clients only): the batch runs and ends, the document types stay.
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "121_TorderelPeldeRelAppComponentsMas", "bin", "Debug", "net48", "MasterDataTransfer.exe"), "/MANDANTEN GESAMT"));

            CollectionAssert.AreEqual(new[] { "99 Veraltet N" }, this.Rows("SELECT [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_FRI_CHECK] FROM [dbo].[N_PE_DOKUART]"));
        }

        [TestMethod]
        public void Proxy_StartsMasterDataTransferFromTheComponentFolderWithItsArguments()
        {
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "060_TorderelPeldeRelAppComponentsMas", "bin", "Debug", "net48", "MasterDataTransferProxy.exe"), "/BATCH GESAMT"));

            // The proxy does not wait for the program it starts: wait for that program's protocol.
            var deadline = DateTime.UtcNow.AddSeconds(90);
            while (!this.Protocol().Contains("Eingangsdokumentarten übernommen") && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(500);
            }

            StringAssert.Contains(this.Protocol(), "3 / 3 Eingangsdokumentarten übernommen");
        }

        [TestMethod]
        public void OiSettingsService_WritesTheSettingsIntoTheUserConfigFolderAndFindsTheOfficeComponentInThem()
        {
            var userConfig = Path.Combine(this.work, "oi");
            var components = Path.Combine(this.work, "OiComponents.xml");
            File.WriteAllText(components, "<components><component id=\"AppComponents_OfficeIntegration\" userConfigPath=\"" + userConfig + "\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try
            {
                var settings = new OiSettings();
                settings.OfficeComponents.Add(new OfficeComponent { ApplicationName = OiApplication.MSWord });
                new OiSettingsService().WriteOiSettings(settings);

                Assert.IsTrue(File.Exists(Path.Combine(userConfig, "DMSClassicOISettings.xml")));
                var service = new OiSettingsService();
                Assert.IsNotNull(service.GetOfficeComponent(OiApplication.Word));
                Assert.IsNull(service.GetOfficeComponent(OiApplication.Outlook));
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }

        [TestMethod]
        public void WizardSelectionPage_HandsThePickedKindsToTheWizardWorkItem()
        {
            var root = new UIWorkItem();
            root.Services.AddNew<MasterDataTransferEnvironmentService, IMasterDataTransferEnvironmentService>();
            using (var form = new Form())
            {
                var deck = new DeckWorkspace { Dock = DockStyle.Fill };
                form.Controls.Add(deck);
                form.Show();
                new ContentManager(root).StartMasterDataTransferWizard(deck);
                Application.DoEvents();

                ((CheckBox)deck.Controls.Find("CheckBoxOrders", true).Single()).Checked = true;

                var wizard = root.WorkItems.Select(w => w.Value).OfType<MasterDataTransferWizardWorkItem>().Single();
                var options = (DataTransferOptions)wizard.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SelectedOptions"];
                Assert.IsTrue(options.Orders);
                Assert.IsFalse(options.Clients);
            }
        }

        [TestMethod]
        public void WaitDialogInOwnThread_IsActiveFromShowUntilClose()
        {
            var manager = new WaitDialogManager();
            var dialog = manager.CreateWaitDialogInOwnThread(new UIWorkItem(), false, false, null, "Stammdatenübernahme", 3);

            dialog.Show();
            Assert.IsTrue(manager.WaitingDialogIsActive);
            dialog.CurrentStep = 2;
            dialog.StatusText = "Mandanten werden übernommen";
            dialog.Close();

            Assert.IsFalse(manager.WaitingDialogIsActive);
        }

        private int Run(string program, string arguments)
        {
            var start = new ProcessStartInfo("mono", "\"" + program + "\" " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(program),
            };
            foreach (var pair in this.environment)
            {
                start.EnvironmentVariables[pair.Key] = pair.Value;
            }

            using (var process = Process.Start(start))
            {
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    Assert.Fail(Path.GetFileName(program) + " did not end.");
                }

                return process.ExitCode;
            }
        }

        private string Protocol()
            => string.Join(Environment.NewLine, Directory.GetFiles(this.protocolFolder, "*.log").Select(f =>
            {
                using (var stream = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }));

        private List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using (var connection = new SqlConnection(this.server.ConnectionString(DatabasePath)))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                    }
                }
            }

            return rows;
        }
    }
}
