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
using Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Moq;
using Torderel.Framework.Messages;
using Torderel.Framework.Collections;
using Torderel.PeldeRel.AppComponents.Business.DocumentActions;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
using Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog;
using Torderel.PeldeRel.AppComponents.Workflow.DocumentActions;
using Torderel.PeldeRel.AppComponents.Workflow.RestoreService;

namespace PeldeRel.Suite.Tests
{
    /// <summary>
    /// The application components: MasterDataTransfer.exe's batch transfer and its proxy launcher, run as
    /// programs against the SQL Server stand-in (a fresh DMS database per test from the stand-in's schema
    /// stubs/SqlServer/schemas/DMSDB.sql; the document-type tests add one outdated inbound document type) and the IRW
    /// stand-in's data file tests/AppComponents/Irw.MasterData.xml.
    /// </summary>
    [TestClass]
    public class AppComponentsTests
    {
        private const string DatabasePath = @"C:\TORDEREL\DATEN\DMS\DMSDB.mdf";
        private SqlServerStandIn server;
        private string work;
        private string protocolFolder;
        private Dictionary<string, string> environment;
        private System.Windows.Forms.Timer reportTimer;
        private readonly List<string> reportCheckBoxes = new List<string>();

        /// <summary>The settings through which the DMS data access of this process finds the DMS database.</summary>
        private static readonly string[] DmsSettings = { "Torderel.Framework.SqlServer", "Torderel.PeldeRel.DmsConfigurationFile" };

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
            this.server = SqlServerStandIn.Start(Path.Combine(this.work, "data"), Path.Combine(Root, "stubs", "SqlServer", "schemas"));
            var ini = Path.Combine(this.work, "PeldeRel.ini");
            File.WriteAllText(ini, "[TORDEREL Database]\r\nDatabase=" + DatabasePath + "\r\n");
            // The installed components: the DMS (SpDms, its user configuration folder takes the protocol) and the
            // application components (K0005198, where the proxy finds MasterDataTransfer.exe).
            var components = Path.Combine(this.work, "Components.xml");
            File.WriteAllText(components, "<components><component id=\"SpDms\" userConfigPath=\"" + this.protocolFolder + "\" />"
                + "<component id=\"K0005198\" installed=\"true\" progPath=\"" + Path.Combine(Root, "Torderel.PeldeRel.AppComponents.MasterDataTransfer", "bin", "Debug", "net48") + "\" /></components>");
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
            this.reportTimer?.Dispose();
            foreach (var setting in DmsSettings) Environment.SetEnvironmentVariable(setting, null);
            this.server.Dispose();
            Directory.Delete(this.work, true);
        }

        [TestMethod]
        public void MasterDataTransfer_BatchGesamt_ReplacesTheDocumentTypesOfTheDmsWithTheAccountingSystemsAndWritesTheProtocol()
        {
            this.Execute("INSERT INTO [dbo].[N_PE_DOKUART] ([PE_DOKUART_FRI_CHECK], [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_GUID], [SYSINDEXSTATE], [SYSROWID]) VALUES ('N', 99, 'Veraltet', '00000000-0000-0000-0000-000000000099', 0, 'OLD1')");
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "Torderel.PeldeRel.AppComponents.MasterDataTransfer", "bin", "Debug", "net48", "MasterDataTransfer.exe"), "/BATCH GESAMT"));

            CollectionAssert.AreEqual(new[] { "1 Rechnung J", "2 Gutschrift N", "3 Lieferschein J" }, this.Rows("SELECT [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_FRI_CHECK] FROM [dbo].[N_PE_DOKUART] ORDER BY [PE_DOKUART_NR]"));
            CollectionAssert.AreEqual(new[] { "Brief J", "E-Mail N" }, this.Rows("SELECT [PA_ART_BEZ], [PA_ART_AKTIV] FROM [dbo].[N_PA_ART] ORDER BY [PA_ART_BEZ]"));
            CollectionAssert.AreEqual(new[] { "10 Mahnung transfer" }, this.Rows("SELECT [PA_DOKUART_NR], [PA_DOKUART_BEZ], [SYSMODIFYUSER] FROM [dbo].[N_PA_DOKUART]"));
            StringAssert.Contains(this.Protocol(), "3 / 3 Eingangsdokumentarten übernommen");
        }

        [TestMethod]
        public void MasterDataTransfer_NewModeSwitch_RunsTheBatchWithoutTheDocumentTypes()
        {
            this.Execute("INSERT INTO [dbo].[N_PE_DOKUART] ([PE_DOKUART_FRI_CHECK], [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_GUID], [SYSINDEXSTATE], [SYSROWID]) VALUES ('N', 99, 'Veraltet', '00000000-0000-0000-0000-000000000099', 0, 'OLD1')");
            // /MANDANTEN is a switch of the new mode (clients only): the batch runs and ends, the document types stay; its
            // first step, the companies the clients refer to, finds no master data here and stops the run.
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "Torderel.PeldeRel.AppComponents.MasterDataTransfer", "bin", "Debug", "net48", "MasterDataTransfer.exe"), "/MANDANTEN GESAMT"));

            CollectionAssert.AreEqual(new[] { "99 Veraltet N" }, this.Rows("SELECT [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_FRI_CHECK] FROM [dbo].[N_PE_DOKUART]"));
            StringAssert.Contains(this.Protocol(), "Fehler beim Lesen der Unternehmen");
        }

        [TestMethod]
        public void MasterDataTransfer_ClientsAndCaseFiles_WritesTheSddsClientAndTheCaseFileOfItsStoredOrderIntoTheDmsTables()
        {
            // The DMS database as the stand-in's schema creates it (SYS_TORDEREL with the installation's row, the client,
            // order, case-file and company-structure tables); the order is in the DMS already (orders come from the back
            // office's field-exchange COM server, which Mono cannot activate).
            var sdd = Path.Combine(this.work, "Sdd.MasterData.xml");
            File.Copy(Path.Combine(Root, "tests", "AppComponents", "Sdd.MasterData.xml"), sdd);
            this.environment["Sdd.DataFile"] = sdd;
            this.Execute("INSERT INTO [dbo].[N_AUFTRAG] ([AUFTRAG_AJ_NR], [AUFTRAG_BEZ], [MANDANT_NR], [SYSINDEXSTATE], [SYSROWID]) VALUES ('2026 - 000001', 'Jahresabschluss 2026', '10001', 0, 'ORDER1')");
            // A setting stored by an earlier run (bulk save of clients on) is read back through the shared layer.
            this.Execute("INSERT INTO [dbo].[u_dms_eigenschaften] ([eigenschaft], [wert]) VALUES ('TransClientXml', '1')");

            Assert.AreEqual(0, this.Run(Path.Combine(Root, "Torderel.PeldeRel.AppComponents.MasterDataTransfer", "bin", "Debug", "net48", "MasterDataTransfer.exe"), "/MANDANTEN /AKTEN"));

            var client = this.Rows("SELECT [MANDANT_ID], [MANDANT_NR], [MANDANT_BEZ], [MANDANT_STATUS], [MANDANT_ORT] FROM [dbo].[N_MANDANT] WHERE [MANDANT_GUID] = '3f0c9a52-7d1e-4a2b-9c3d-5e6f7a8b9c01'").Single();
            StringAssert.EndsWith(client, " 10001 Muster GmbH aktiv Nürnberg");
            var clientId = client.Split(' ')[0];
            // The client's company was not in the DMS: it and its structure come from the Sdd's company data.
            var company = this.Rows("SELECT [KZL_UNT_ID], [KZL_UNT_NR], [KZL_UNT_BEZ] FROM [dbo].[N_KZL_UNTERNEHMEN] WHERE [KZL_UNT_GUID] = 'b1000000-0000-4000-8000-000000000001'").Single();
            StringAssert.EndsWith(company, " 1 Kanzlei Muster");
            var companyId = company.Split(' ')[0];
            CollectionAssert.AreEqual(new[] { "01 Nürnberg " + companyId }, this.Rows("SELECT [KZL_NL_NR], [KZL_NL_BEZ], [KZL_UNT_LINK] FROM [dbo].[N_KZL_NL]"));
            CollectionAssert.AreEqual(new[] { "StB Steuerberatung " + companyId }, this.Rows("SELECT [KZL_SG_NR], [KZL_SG_BEZ], [KZL_UNT_LINK] FROM [dbo].[N_KZL_SACHGEBIET]"));
            CollectionAssert.AreEqual(new[] { "100 Verwaltung " + companyId }, this.Rows("SELECT [KZL_KST_NR], [KZL_KST_BEZ], [KZL_UNT_LINK] FROM [dbo].[N_KZL_KST]"));
            CollectionAssert.AreEqual(new[] { companyId + " 1 01 StB" }, this.Rows("SELECT [KZL_UNT_ID], [KZL_UNT_NR], [KZL_NL_NR], [KZL_SG_NR] FROM [dbo].[N_MANDANT]"));
            CollectionAssert.AreEqual(new[] { "7 Arbeitsrecht" }, this.Rows("SELECT [RA_REFERAT_NR], [RA_REFERAT] FROM [dbo].[N_RA_REFERAT]"));
            CollectionAssert.AreEqual(new[] { "2026 - 000001 Jahresabschluss 2026 " + clientId + " 10001 Muster GmbH 12/26 12 2026" },
                this.Rows("SELECT [AUFTRAG_AJ_NR], [AUFTRAG_BEZ], [MANDANT_ID], [MANDANT_NR], [MANDANT_BEZ], [RA_AZ], [RA_AKTEN_LFD_NR], [RA_AKTEN_JAHR] FROM [dbo].[N_AKTE] WHERE [RA_AKTEN_GUID] = '7c2d3e4f-1111-4222-8333-444455556666'"));
            Assert.AreNotEqual(string.Empty, this.Rows("SELECT [PHX_UEBERNAHME_DATUM] FROM [dbo].[SYS_TORDEREL]").Single(), "the case-file sync date is kept in the settings row");
            StringAssert.Contains(this.Protocol(), "1 / 1 Akten übernommen");
            StringAssert.Contains(this.Protocol(), "1 / 1 Unternehmen übernommen");
        }

        [TestMethod]
        public void Proxy_StartsMasterDataTransferFromTheComponentFolderWithItsArguments()
        {
            Assert.AreEqual(0, this.Run(Path.Combine(Root, "Torderel.PeldeRel.AppComponents.MasterDataTransferProxy", "bin", "Debug", "net48", "MasterDataTransferProxy.exe"), "/BATCH GESAMT"));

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
        public void Wizard_StepsFromTheSelectionOverTheSummaryToTheResultOfTheTransferOfThePickedKinds()
        {
            var root = new UIWorkItem();
            root.Services.AddNew<MasterDataTransferEnvironmentService, IMasterDataTransferEnvironmentService>();
            var run = new DataTransferResult();
            run.ClientResult.AddResult(new TransferResult(ResultCode.Success, 2, 2));
            var manager = new Mock<IMasterDataTransferManager>();
            manager.Setup(m => m.ExecuteMasterDataTransfer(null, It.Is<DataTransferOptions>(o => o.Clients && !o.Orders))).Returns(run);
            root.Services.Add(manager.Object);
            using (var form = new Form())
            {
                var deck = new DeckWorkspace { Dock = DockStyle.Fill };
                form.Controls.Add(deck);
                form.Show();
                new ContentManager(root).StartMasterDataTransferWizard(deck);
                Application.DoEvents();
                Button Find(string name) => (Button)deck.Controls.Find(name, true).Single();
                Assert.IsFalse(Find("buttonNext").Enabled, "nothing picked yet");

                ((CheckBox)deck.Controls.Find("CheckBoxClients", true).Single()).Checked = true;
                Find("buttonNext").PerformClick();
                Application.DoEvents();

                var summary = deck.Controls.Find("LabelClients", true).Single(c => c.Parent.Parent.GetType().Name == "WizardSummaryView");
                Assert.IsTrue(summary.Visible && summary.Text == "Mandanten", summary.Text);
                Assert.IsTrue(Find("buttonBack").Enabled && Find("buttonFinish").Enabled && !Find("buttonNext").Enabled);
                Find("buttonFinish").PerformClick();
                Application.DoEvents();

                manager.Verify(m => m.ExecuteMasterDataTransfer(null, It.IsAny<DataTransferOptions>()), Times.Once());
                Assert.IsTrue(deck.Controls.Find("LabelClientsResultAmount", true).Single().Visible);
                Assert.IsFalse(Find("buttonBack").Enabled || Find("buttonFinish").Enabled);
            }
        }

        [TestMethod]
        public void WizardSelectionController_TracesUnderTheClientDomainOfTheOtherWizardPages()
        {
            var tracing = Torderel.Framework.Diagnostics.Tracer.TraceManager;
            bool wasEnabled = tracing.TracingEnabled;
            var wasLevel = tracing.TraceLevel;
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            Trace.Listeners.Add(listener);
            tracing.TracingEnabled = true;
            tracing.TraceLevel = Torderel.Framework.Diagnostics.Level.Verbose;
            try
            {
                new Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardMasterDataSelectionController();
            }
            finally
            {
                tracing.TracingEnabled = wasEnabled;
                tracing.TraceLevel = wasLevel;
                Trace.Listeners.Remove(listener);
            }

            // Like the selection page's view (module 40), its controller (module 39) files its lines under the client domain.
            StringAssert.Contains(text.ToString(), " Client.9.12.39.1: >> ENTER");
        }

        [TestMethod]
        [Timeout(60000)]
        public void CommandLineHelp_WithOnlyTheOrdersSelectable_ShowsTheArgumentsWithoutACombinationExample()
        {
            var root = new UIWorkItem();
            root.Services.Add(Mock.Of<IMasterDataTransferEnvironmentService>(s => s.IsOrderTransferSelectable()));
            using (var form = new Form())
            {
                var deck = new DeckWorkspace { Dock = DockStyle.Fill };
                form.Controls.Add(deck);
                form.Show();
                new ContentManager(root).StartCommandLineHelp(deck);
                Application.DoEvents();

                Assert.IsFalse(deck.Controls.Find("LabelCombinationExample", true).Single().Visible);
                Assert.IsTrue(deck.Controls.Find("LabelOrdersArgument", true).Single().Visible);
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

        [TestMethod]
        public void CasefileBrowseReader_ListsTheOrdersCaseFilesMatchingTheTextAndLeavesOutRemovedOnes()
        {
            var caseFiles = new List<ICaseFile>
            {
                CaseFile("G1", "A-1", "Meier ./. Huber", "1042", "2024/7", 0),
                CaseFile("G2", "A-2", "Meier ./. Schulz", "1042", "2024/7", SysIndexState.WfTransformCaseFileToDoc),
                CaseFile("G3", "A-3", "Meier ./. Berg", "1042", "2024/8", 0),
                CaseFile("G4", "B-4", "Kunz ./. Lang", "1042", "2024/7", 0),
            };
            var access = new Mock<IDmsDataModelAccess<ICaseFile>>();
            access.Setup(a => a.Read(It.IsAny<System.Linq.Expressions.Expression<Func<ICaseFile, bool>>[]>()))
                .Returns((System.Linq.Expressions.Expression<Func<ICaseFile, bool>>[] filters) => caseFiles.Where(filters.Single().Compile()).ToList());
            var service = new Mock<IDmsDataModelAccessService>();
            service.Setup(s => s.AsDataModelAccess<ICaseFile>(null)).Returns(access.Object);
            var reader = new DataBrowseCasefileReader();
            // The reader takes its data-model service from the DMS service provider; hand it the one over the rows above.
            typeof(DataBrowseCasefileReader).GetField("_dmsDataModelAccessService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(reader, service.Object);

            var rows = reader.ReadBrowseCasefiles("Meier", Mock.Of<IOrder>(o => o.YearNumber == "2024/7"));

            Assert.AreEqual(1, rows.Count);
            Assert.AreEqual("G1", rows[0].Id);
            Assert.AreEqual("A-1", rows[0].Number);
            Assert.AreEqual(1042, rows[0].ClientNumber);
            Assert.AreEqual("2024/7", rows[0].OrderNumber);
        }

        private static ICaseFile CaseFile(string guid, string number, string rubrum, string client, string order, int indexState)
        {
            return Mock.Of<ICaseFile>(c => c.Guid == guid && c.SysIndexState == indexState
                && c.CaseFileReference == Mock.Of<ICaseFileReference>(r => r.Number == number && r.Rubrum == rubrum)
                && c.Client == Mock.Of<IClient>(k => k.Number == client)
                && c.Order == Mock.Of<IOrder>(o => o.YearNumber == order));
        }

        [TestMethod]
        public void LawyerTransfer_RunsTheCaseFilesAfterTheUnitsUnlessTheUnitTransferFailed()
        {
            var root = new Torderel.Framework.WorkItemModel.WorkItem();
            var unitResult = new TransferResult { ResultCode = ResultCode.Warning, ItemCount = 4, SaveCount = 4 };
            var units = new Mock<IUnitMasterDataTransferManager>();
            units.Setup(u => u.ExecuteMasterDataTransfer(null, It.IsAny<DataTransferOptions>())).Returns(() => unitResult);
            var caseFiles = new Mock<ICaseFileMasterDataTransferManager>();
            caseFiles.Setup(c => c.ExecuteMasterDataTransfer(null, It.IsAny<DataTransferOptions>(), It.IsAny<DataTransferResult>()))
                .Returns(new TransferResult { ItemCount = 3, SaveCount = 2 });
            root.Services.Add(units.Object);
            root.Services.Add(caseFiles.Object);
            root.Services.Add(Mock.Of<IProtocolMasterDataTransferManager>());
            var lawyers = new LawyerMasterDataTransferManager(root);
            var options = new DataTransferOptions { CaseFiles = true };

            var result = lawyers.ExecuteMasterDataTransfer(null, options, new DataTransferResult());

            Assert.AreEqual(ResultCode.Warning, result.ResultCode);
            Assert.AreEqual(2, result.SaveCount);
            Assert.AreSame(unitResult, result.SubResults.Single());

            unitResult = new TransferResult { ResultCode = ResultCode.Error };
            result = lawyers.ExecuteMasterDataTransfer(null, options, new DataTransferResult());

            Assert.AreEqual(ResultCode.Error, result.ResultCode);
            Assert.AreEqual(0, result.SaveCount);
            caseFiles.Verify(c => c.ExecuteMasterDataTransfer(null, options, It.IsAny<DataTransferResult>()), Times.Once());
        }

        [TestMethod]
        public void SingleClientTransfer_FromTheOrchestrator_UpdatesTheStoredClientWithTheSourcesValues()
        {
            var root = new Torderel.Framework.WorkItemModel.WorkItem();
            var guid = Guid.NewGuid();
            var source = Client(guid, "10001", "Muster GmbH Neu");
            var stored = Client(guid, "10001", "Muster GmbH");
            var provider = new Mock<IClientDataProvider>();
            provider.Setup(p => p.GetClientByGuid(It.IsAny<FormatTypeResponsibleEmployeeOrPartner>(), guid)).Returns(source);
            var persistence = new Mock<IClientPersistenceService>();
            persistence.Setup(p => p.GetClientByGuid(guid)).Returns(stored);
            var cache = new Mock<IMasterDataTransferCacheManager> { DefaultValue = DefaultValue.Mock };
            root.Services.Add(provider.Object);
            root.Services.Add(persistence.Object);
            root.Services.Add(cache.Object);
            root.Services.Add(Mock.Of<IConfigurationService>());
            root.Services.Add(Mock.Of<IMasterDataTransferEnvironmentService>());
            var protocol = new Mock<IProtocolMasterDataTransferManager>();
            root.Services.Add(protocol.Object);
            root.Services.Add(Mock.Of<ICaseFilePersistenceService>());
            root.Services.Add(Mock.Of<IOrderPersistenceService>());
            root.Services.Add(Mock.Of<IEmployeePersistenceService>());
            root.Services.Add(Mock.Of<IClientGroupPersistenceService>());
            root.Services.Add<IClientMasterDataTransferManager>(new ClientMasterDataTransferManager(root));
            root.Services.Add<IMasterDataTransferManager>(new MasterDataTransferManager(root));
            var orchestrator = root.WorkItems.AddNew<MasterDataTransferOrchestratorWorkItem>();

            var result = orchestrator.RunMasterDataTransferSingleClientOnly(guid, false);

            Assert.IsTrue(result.CheckContinueWorkAllowed(), string.Join("; ", result.Errors.Concat(result.Warnings)));
            persistence.Verify(p => p.UpdateClient(stored), Times.Once());
            persistence.Verify(p => p.InsertClient(It.IsAny<IClient>()), Times.Never());
            Assert.AreEqual("Muster GmbH Neu", stored.Name);
            Assert.AreEqual("transfer", stored.SysModifyUser);
            cache.Verify(c => c.AddClientToSddCache(source), Times.Once());
            protocol.Verify(p => p.ProtokollAndSetCountsSingleTransfer(It.IsAny<Torderel.Framework.Diagnostics.RealTimeTracing.OPCode>(), It.IsAny<string>(), It.IsAny<TransferResult>(), true, It.IsAny<string>()), Times.Once());
        }

        [TestMethod]
        public void WizardResultPage_ShowsTheKindsTheSelectedTransferTookAndItsLogLineAfterAWarning()
        {
            var root = new Torderel.Framework.WorkItemModel.WorkItem();
            var run = new DataTransferResult();
            run.ClientResult.AddResult(new TransferResult(ResultCode.Warning, 2, 1));
            run.ReportPath = "Stammdatenübernahme.log";
            run.CompanyAndStructuresResult = new TransferResult(ResultCode.Success, 1, 1);
            var manager = new Mock<IMasterDataTransferManager>();
            manager.Setup(m => m.ExecuteMasterDataTransfer(null, It.Is<DataTransferOptions>(o => o.Clients && !o.Orders))).Returns(run);
            root.Services.Add(manager.Object);
            var wizard = root.WorkItems.AddNew<MasterDataTransferWizardWorkItem>();
            wizard.OnMasterDataSelectionChanged(new DataTransferOptions { Clients = true });

            Assert.AreSame(run, wizard.TransferSelectedMasterData());

            var page = new Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardResultController { WorkItem = wizard };
            Assert.AreEqual("Mandanten", page.Clients);
            Assert.AreEqual("Unternehmen und Strukturen", page.CompaniesAndStructures);
            Assert.IsTrue(page.ClientsResultVisible);
            Assert.IsFalse(page.OrdersResultVisible);
            Assert.IsFalse(page.CaseFilesResultVisible);
            Assert.IsTrue(page.LogMessageVisible);
        }

        [TestMethod]
        public void TorriRioSelectiveClientUpdate_RunsTheClientTransferThroughTheRichClientService()
        {
            var root = new Torderel.Framework.WorkItemModel.WorkItem();
            var run = new DataTransferResult();
            var manager = new Mock<IMasterDataTransferManager>();
            manager.Setup(m => m.ExecuteMasterDataTransfer(null, It.Is<DataTransferOptions>(o => o.Clients && !o.Orders && !o.CaseFiles))).Returns(() => run);
            root.Services.Add(manager.Object);
            Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem = root;
            try
            {
                var masterData = new TorriRio.CStammdatenClass();
                run.ClientResult.AddResult(new TransferResult(ResultCode.Ok, 3, 3));
                Assert.IsTrue(masterData.UpdateMandantSelectiv());

                run = new DataTransferResult();
                run.ClientResult.AddResult(new TransferResult(ResultCode.Error));
                Assert.IsFalse(new TorriRio.CStammdatenClass().UpdateMandantSelectiv());
            }
            finally
            {
                Torderel.Framework.ApplicationModel.EnvironmentSupport.WorkItem = null;
            }
        }

        [TestMethod]
        public void TorriRioNote_ShowsTheNoteDialogAndGivesBackTheChangedNoteAfterOk()
        {
            var note = new TorriRio.CNotizClass();
            string text = "Erste Zeile", stamp = "18.12.2026 Mustermann", number = "D-4711";
            short mode = (short)Torderel.PeldeRel.Shared.Interfaces.NoteDialogMode.CanModify;
            Assert.IsTrue(note.Init(ref text, ref stamp, ref mode));
            Assert.IsTrue(note.SetDokNr(ref number));
            object modal = false;

            Assert.IsTrue(note.ShowNotiz(ref modal));
            Application.DoEvents();

            var view = Application.OpenForms.Cast<Form>().SelectMany(f => Descendants(f)).OfType<Torderel.PeldeRel.AppComponents.Presentation.Microparts.NoteDialog.NoteDialogView>().Single();
            var controls = Descendants(view).ToList();
            Assert.AreEqual("D-4711", controls.OfType<TextBox>().Single(t => t.Name == "textBoxDocNumber").Text);
            controls.OfType<TextBox>().Single(t => t.Name == "textBoxNote").Text = "Erste Zeile geändert";
            controls.OfType<Button>().Single(b => b.Name == "buttonOk").PerformClick();

            short result = -1;
            Assert.IsTrue(note.GetResult(ref result));
            Assert.AreEqual((short)1, result);
            string changed = null;
            Assert.IsTrue(note.GetNotizText(ref changed));
            Assert.AreEqual("Erste Zeile geändert", changed);
            Assert.IsTrue(note.CloseNotiz());
        }

        [TestMethod]
        public void TorriRioMultiIndexMask_ShowsTheMaskFieldsAndGivesBackTheEnteredValues()
        {
            var mask = new TorriRio.CMaskClass();
            string indexMask = "BETREFF;NOTIZ", archive = "I_ARCHIV";
            Assert.IsTrue(mask.SetIndexMask(ref indexMask));
            List<string> shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var view = Application.OpenForms.Cast<Form>().SelectMany(f => Descendants(f))
                    .OfType<Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog.MultiIndexDialogView>().FirstOrDefault();
                if (view == null)
                {
                    return;
                }

                timer.Stop();
                var controls = Descendants(view).ToList();
                var fieldList = controls.OfType<ComboBox>().Single(c => c.Name == "cboFieldList");
                var fields = fieldList.Items.Cast<object>().Select(item => fieldList.GetItemText(item)).ToList();
                shown = fields;
                fieldList.SelectedIndex = fields.IndexOf("BETREFF");
                controls.OfType<TextBox>().Single(t => t.Name == "extTextBoxFormatValue").Text = "Rechnung Mai";
                controls.OfType<Button>().Single(b => b.Name == "buttonOk").PerformClick();
                controls.OfType<Button>().Single(b => b.Name == "buttonExecute").PerformClick();
            };
            timer.Start();

            var written = mask.ShowMultiIndexMaskEx(ref archive);

            timer.Dispose();
            CollectionAssert.IsSubsetOf(new[] { "BETREFF", "NOTIZ" }, shown);
            Assert.IsTrue(written);
            var service = (Torderel.PeldeRel.AppComponents.Workflow.Microparts.DmsMultiIndexDialogService)
                Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Interfaces.IDmsMultiIndexDialogService>();
            Assert.AreEqual("BETREFF=Rechnung Mai", string.Join(";", service.LastIndexedValues.Select(v => v.PhysicalName + "=" + v.GetCurrentValue())));
        }

        private static IEnumerable<Control> Descendants(Control control)
            => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static IClient Client(Guid guid, string number, string name)
        {
            var client = new Mock<IClient>();
            client.SetupAllProperties();
            client.Object.Guid = guid.ToString();
            client.Object.Number = number;
            client.Object.Name = name;
            client.Object.Company = Mock.Of<ICompany>(c => c.Guid == "aaaaaaaa-0000-4000-8000-000000000001");
            client.Object.Branch = Mock.Of<IBranch>(b => b.Guid == "bbbbbbbb-0000-4000-8000-000000000001");
            client.Object.SubjectGroup = Mock.Of<ISubjectGroup>(g => g.Guid == "cccccccc-0000-4000-8000-000000000001");
            return client.Object;
        }

        [TestMethod]
        public void UnitTransfer_UpdatesChangedUnitsInsertsNewOnesAndLeavesEqualOnes()
        {
            var root = new Torderel.Framework.WorkItemModel.WorkItem();
            var source = new[] { Unit(1, "Neu", "a"), Unit(2, "Zwei", "b"), Unit(3, "Drei", "c") };
            var stored1 = Unit(1, "Alt", "a");
            var stored3 = Unit(3, "Drei", "C");
            var lawyers = new Mock<ILawyerDataProvider>();
            lawyers.Setup(l => l.GetAllUnits(It.IsAny<CancellationToken>())).Returns(source);
            var persistence = new Mock<IUnitPersistenceService>();
            persistence.Setup(p => p.GetUnitByNumber(1)).Returns(stored1);
            persistence.Setup(p => p.GetUnitByNumber(3)).Returns(stored3);
            var inserted = new List<IUnit>();
            persistence.Setup(p => p.InsertUnit(It.IsAny<IUnit>())).Returns((IUnit u) => u).Callback((IUnit u) => inserted.Add(u));
            root.Services.Add(lawyers.Object);
            root.Services.Add(persistence.Object);
            root.Services.Add(Mock.Of<IProtocolMasterDataTransferManager>());

            var result = new UnitMasterDataTransferManager(root).ExecuteMasterDataTransfer(null, new DataTransferOptions { CaseFiles = true });

            Assert.IsTrue(result.CheckContinueWorkAllowed());
            persistence.Verify(p => p.DeleteDuplicateUnitsByNumber(), Times.Once());
            persistence.Verify(p => p.UpdateUnit(stored1), Times.Once());
            persistence.Verify(p => p.UpdateUnit(stored3), Times.Never());
            Assert.AreEqual("Neu", stored1.Name);
            Assert.AreEqual("transfer", stored1.SysModifyUser);
            Assert.AreEqual(2, inserted.Single().Number);
            Assert.AreEqual("b", inserted.Single().Guid);
        }

        private static IUnit Unit(int number, string name, string guid)
        {
            var unit = new Mock<IUnit>();
            unit.SetupAllProperties();
            unit.Object.Number = number;
            unit.Object.Name = name;
            unit.Object.Guid = guid;
            return unit.Object;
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
    
        [TestMethod]
        public void RecycleBinDelete_MovesTheFoundDocumentsIntoTheRecycleBinAndReportsEachOne()
        {
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (1, 'H1', 'U1', 0, 'R1'), (2, 'H2', 'U2', 0, 'R2'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (1, 7), (2, 7)");
            var actions = this.DocumentActions(out var reports);

            Assert.IsTrue(actions.ExecuteAction(new List<string> { "U1", "U9" }, 7, "I_ARCHIV", DocumentActionContext.Delete));

            CollectionAssert.AreEqual(new[] { "U1 65002 7", "U2 0 " }, this.Rows("SELECT [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSMODIFYUSER] FROM [dbo].[I_ARCHIV] ORDER BY [XXSYSID]"));
            CollectionAssert.AreEqual(new[] { "U1 verschoben ", "U9 nicht verschoben Dokument nicht gefunden" }, reports.Single().Value);
        }

        [TestMethod]
        public void RecycleBinRestore_AfterTheUsersYesTakesTheDocumentOutAndShowsTheRestoreReport()
        {
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (3, 'H3', 'U3', 65002, 'R3'), (4, 'H4', 'U4', 65002, 'R4'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (3, 7), (4, 7)");
            var actions = this.DocumentActions(out var reports);

            Assert.IsTrue(actions.ExecuteAction(new List<string> { "U3" }, 7, "I_ARCHIV", DocumentActionContext.RestoreFromRecyclebin));

            CollectionAssert.AreEqual(new[] { "U3 1", "U4 65002" }, this.Rows("SELECT [UNIQUE_DOK_ID], [SYSINDEXSTATE] FROM [dbo].[I_ARCHIV] ORDER BY [XXSYSID]"));
            Assert.AreEqual("Ergebnis des Wiederherstellens aus dem Papierkorb", reports.Single().Key);
            CollectionAssert.AreEqual(new[] { "U3 wiederhergestellt " }, reports.Single().Value);
        }

        [TestMethod]
        public void RecycleBinPurge_DeletesOnlyDocumentsInTheRecycleBin()
        {
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (5, 'H5', 'U5', 65002, 'R5'), (6, 'H6', 'U6', 0, 'R6'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (5, 7), (6, 7)");
            var actions = this.DocumentActions(out var reports);

            Assert.IsTrue(actions.ExecuteAction(new List<string> { "U5", "U6" }, 7, "I_ARCHIV", DocumentActionContext.Purge));

            CollectionAssert.AreEqual(new[] { "U6" }, this.Rows("SELECT [UNIQUE_DOK_ID] FROM [dbo].[I_ARCHIV]"));
            CollectionAssert.AreEqual(new[] { "U5 gelöscht ", "U6 nicht gelöscht Dokument nicht im Papierkorb" }, reports.Single().Value);
        }

        [TestMethod]
        public void TorriRioMask_ClearActSapMaskWithoutAnActiveMaskSucceeds()
        {
            Assert.IsTrue(new TorriRio.CMaskClass().ClearActSapMask());
        }

        [TestMethod]
        public void RecycleBinClear_FromTorriRiosMaskPurgesTheWholeRecycleBinOfTheArchive()
        {
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (7, 'H7', 'U7', 65002, 'R7'), (8, 'H8', 'U8', 0, 'R8'), (9, 'H9', 'U9', 65663, 'R9'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (7, 7), (8, 7), (9, 7)");
            this.DocumentActions(out var reports);
            string archive = "I_ARCHIV";
            int userId = 7;

            // As a mask script calls it: TorriRio's CMask, whose document action service the DMS service provider gives.
            Assert.IsTrue(new TorriRio.CMaskClass().ClearRecyclebin(ref archive, ref userId));

            CollectionAssert.AreEqual(new[] { "U8" }, this.Rows("SELECT [UNIQUE_DOK_ID] FROM [dbo].[I_ARCHIV]"));
            CollectionAssert.AreEqual(new[] { "U7 gelöscht ", "U9 gelöscht " }, reports.Single().Value);
        }

        [TestMethod]
        public void RecycleBinClear_DeletesTheDocumentsTheAccessListsGiveAGroupOfTheUser()
        {
            // Document 10 is visible to the user's group Sekretariat (30) only; 11 to group Kanzlei (31) only.
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (10, 'H10', 'U10', 65002, 'R10'), (11, 'H11', 'U11', 65002, 'R11'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (10, 30), (11, 31)");
            this.DocumentActions(out var reports);
            string archive = "I_ARCHIV";
            int userId = 7;

            Assert.IsTrue(new TorriRio.CMaskClass().ClearRecyclebin(ref archive, ref userId));

            CollectionAssert.AreEqual(new[] { "U11" }, this.Rows("SELECT [UNIQUE_DOK_ID] FROM [dbo].[I_ARCHIV]"));
            CollectionAssert.AreEqual(new[] { "U10 gelöscht " }, reports.Single().Value);
        }

        [TestMethod]
        public void RecycleBinClear_TheReportsCheckBoxReadsItsText()
        {
            this.Execute("INSERT INTO [dbo].[I_ARCHIV] ([XXSYSID], [XHDOC], [UNIQUE_DOK_ID], [SYSINDEXSTATE], [SYSROWID]) VALUES (12, 'H12', 'U12', 65002, 'R12'); INSERT INTO [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID], [MULTIVAL]) VALUES (12, 7)");
            this.DocumentActions(out _);
            string archive = "I_ARCHIV";
            int userId = 7;

            Assert.IsTrue(new TorriRio.CMaskClass().ClearRecyclebin(ref archive, ref userId));

            // The text comes from 008's resource set Torderel.PeldeRel.AppComponents.Microparts.Resources.Text.
            CollectionAssert.AreEqual(new[] { "&HTML-Dokument nach Speichern automatisch öffnen" }, this.reportCheckBoxes);
        }

        [TestMethod]
        public void PersonPlugInBrowse_OpensTheBrowseDialogWithTheMatchingActivePersonsOfTheDmsDatabaseAndHandsTheChosenOneBackAfterASearchWithoutMatch()
        {
            this.Execute("INSERT INTO [dbo].[N_PERSON] ([PERSON_ID], [PERSON_KENNUMMER], [PERSON_KURZNAME], [SYSINDEXSTATE], [SYSROWID]) VALUES ('P1', '100', 'Meier', 0, 'R1'), ('P2', '200', 'Huber', 0, 'R2'), ('P3', '300', 'Meierhof', 65000, 'R3')");
            var settings = new[] { "Torderel.Framework.SqlServer", "Torderel.PeldeRel.DmsConfigurationFile" };
            foreach (var setting in settings) Environment.SetEnvironmentVariable(setting, this.environment[setting]);
            try
            {
                // The DQ tool host with the person plug-in, as the host's cleansing grid asks it for a browse.
                var host = new Torderel.PeldeRel.DQTool.Host.DQToolHost();
                var plugIn = new Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.PersonEntryPoint();
                var listed = new List<string>();
                this.reportTimer = new System.Windows.Forms.Timer { Interval = 200 };
                this.reportTimer.Tick += (sender, e) =>
                {
                    var view = Application.OpenForms.Cast<Form>().SelectMany(f => Controls(f)).OfType<Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog.DataBrowseDialogView>().FirstOrDefault();
                    var search = view == null ? null : Controls(view).OfType<Torderel.Framework.Windows.Controls.ExtendedTextBox>().First();
                    var grid = view == null ? null : Controls(view).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().First();
                    if (search == null || grid == null)
                    {
                        return;
                    }

                    // First a text that matches no one: the dialog stays open with an empty list; then "Meier".
                    if (search.Text != "Xaver" && search.Text != "Meier")
                    {
                        search.Text = "Xaver";
                    }
                    else if (search.Text == "Xaver" && grid.GetVisibleRows(0).Count == 0)
                    {
                        listed.Add("(none)");
                        search.Text = "Meier";
                    }
                    else if (search.Text == "Meier" && grid.GetVisibleRows(0).Count == 1)
                    {
                        // The user presses Enter in the search box: the one row found is chosen.
                        listed.AddRange(grid.GetVisibleRows(0).Select(r => ((Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog.IBrowsePerson)r.BindedObject).Name));
                        typeof(Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog.DataBrowseDialogView).GetMethod("ExtendedTextBoxSearchInput_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(view, new object[] { search, new KeyEventArgs(Keys.Return) });
                    }
                };
                this.reportTimer.Start();

                System.Data.DataSet picked;
                // As the host runs its plug-ins: inside its DMS connection handler (the thread's connection, closed after).
                using (host.ConnectionManager.GetConnectionHandler())
                {
                    plugIn.Initialize(host.RootWorkItem);
                    picked = plugIn.OnBrowsingRequested("PERSON_ID", new Dictionary<string, string>());
                }

                CollectionAssert.AreEqual(new[] { "(none)", "Meier" }, listed);
                Assert.AreEqual("P1", picked.Tables[0].Rows[0]["PERSON_ID"]);
            }
            finally
            {
                foreach (var setting in settings) Environment.SetEnvironmentVariable(setting, null);
            }
        }

        /// <summary>
        /// The recycle-bin actions as TorriRio's CMask reaches them: the DMS service provider's document action service
        /// (its own work item with the recycle-bin plug-in loaded), over the archive documents of the DMS database (the
        /// shared layer's archive composite service, data manager, mapper and document DTO). Every message box is answered Yes (or closed), and
        /// every report shown is closed and kept (title, rows as "column column ...").
        /// </summary>
        private IDmsDocumentActionService DocumentActions(out List<KeyValuePair<string, List<string>>> reports)
        {
            foreach (var setting in DmsSettings) Environment.SetEnvironmentVariable(setting, this.environment[setting]);
            // The signed-in user is DMS user 7, whom the documents' access lists name, a member of the groups Buchhaltung
            // and Sekretariat (30); the group Kanzlei (31) is not the user's. (The shared layer keeps the ids of its first read.)
            this.Execute("INSERT INTO [dbo].[XSUSR_SCHEMA] ([ID], [ANMELDENAME], [SYSINDEXSTATE], [SYSROWID]) VALUES (7, '" + Environment.UserName + "', 0, 'S7')");
            this.Execute("INSERT INTO [dbo].[XSUSR] ([ID], [DISPLAYNAME], [GROUPS], [SYSINDEXSTATE]) VALUES (7, '" + Environment.UserName + "', 'Buchhaltung;Sekretariat', 0); INSERT INTO [dbo].[XSGRP] ([ID], [DISPLAYNAME]) VALUES (30, 'Sekretariat'), (31, 'Kanzlei')");
            var shown = new List<KeyValuePair<string, List<string>>>();
            reports = shown;
            var timer = this.reportTimer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The restore asks Yes/No; the report is read from the rows its grid shows.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        var yes = Controls(form).OfType<Button>().FirstOrDefault(button => button.DialogResult == DialogResult.Yes || button.Text.Replace("&", "") == "Yes");
                        if (yes != null) yes.PerformClick(); else form.Close();
                        continue;
                    }

                    var grid = Controls(form).OfType<ReportDialogView>().SelectMany(d => Controls(d)).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().FirstOrDefault();
                    if (grid != null)
                    {
                        shown.Add(new KeyValuePair<string, List<string>>(form.Text, grid.GetVisibleRows(0).Select(r => string.Join(" ", r.GridCells.Select(c => c.Value))).ToList()));
                        this.reportCheckBoxes.Add(Controls(form).OfType<ReportDialogView>().SelectMany(d => Controls(d)).OfType<CheckBox>().Single().Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            return Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider.GetService<IDmsDocumentActionService>();
        }

        private static IEnumerable<Control> Controls(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        private void Execute(string sql)
        {
            using (var connection = new SqlConnection(this.server.ConnectionString(DatabasePath)))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        [TestMethod]
        public void MultiIndexDialog_LookupTableField_ListsTheValuesItsLookupDefinitionSelectsFromTheArchive()
        {
            // The Saperion client on PATH: the archive's definition I_ARCHIV, whose field ORT takes column ORT of the
            // lookup table ORTE (its definition selects the active places), and the archive's documents.
            var folder = Path.Combine(this.work, "saperion-lookup");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";GF" + Environment.NewLine);
            File.WriteAllText(Path.Combine(folder, "I_ARCHIV.ddc"), "[IndexFields]\r\nCount=2\r\nField1=BETREFF,0,1\r\nField2=ORT,0,1\r\n"
                + "Field2.Join=SELECT ORT FROM ORTE WHERE AKTIV = 1\r\nField2.JoinField=ORT\r\n");
            File.WriteAllText(Path.Combine(folder, "archive.xml"), "<archive>"
                + "<document table='ORTE' uid='0D01'><property name='ORT'>Berlin</property><property name='AKTIV'>1</property></document>"
                + "<document table='ORTE' uid='0D02'><property name='ORT'>Bonn</property><property name='AKTIV'>0</property></document>"
                + "<document table='ORTE' uid='0D03'><property name='ORT'>Köln</property><property name='AKTIV'>1</property></document>"
                + "<document table='I_ARCHIV' uid='0D04'><property name='ORT'>Essen</property></document></archive>");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            var application = Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Saperion.ISaperionApplication>();
            var workItem = new UIWorkItem().WorkItems.AddNew<Torderel.PeldeRel.AppComponents.Workflow.Microparts.DmsMultiIndexDialogWorkItem>();
            try
            {
                application.Login(Environment.UserName);
                // The dialog's state for a request on I_ARCHIV; ORT's handler is the lookup-table handler (as the
                // multi-index partner setup names it), and the dialog asks for the field's editing data.
                var handlerKey = typeof(Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DmsLookupTableFieldHandler).FullName;
                workItem.Services.Get<ITypeCatalog>(true).Register(handlerKey, typeof(Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DmsLookupTableFieldHandler));
                workItem.StateHandler.RequestData = new Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions.MultiIndexRequestData { ArchiveName = "I_ARCHIV" };

                workItem.RequestInitialEditingInfo(new Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexField
                {
                    PhysicalName = "ORT",
                    DisplayName = "ORT",
                    FieldHandler = new Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexFieldHandler { TypeKeyRef = handlerKey },
                });

                var editingInfo = (Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexFieldEditingInfo)
                    workItem.State[Torderel.PeldeRel.AppComponents.Workflow.Microparts.DmsMultiIndexDialogWorkItem.EditingInfoStateKey];
                Assert.IsTrue(editingInfo.ListSet);
                Assert.AreEqual("ORT", editingInfo.DisplayMember);
                CollectionAssert.AreEqual(new[] { "Berlin", "Köln" },
                    editingInfo.ListOfValues.Tables[0].Rows.Cast<System.Data.DataRow>().Select(row => (string)row["ORT"]).ToList());
            }
            finally
            {
                workItem.Terminate();
                ((Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure.INativeObjectSupplier)application).ResetNativeObject();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [TestMethod]
        public void MultiIndexDialog_ReminderFields_AcceptTheFlagAndAValidDate()
        {
            var workItem = new UIWorkItem().WorkItems.AddNew<Torderel.PeldeRel.AppComponents.Workflow.Microparts.DmsMultiIndexDialogWorkItem>();
            try
            {
                // The follow-up date WV_DATUM and its flag WV_CHECK share the date-and-check handler.
                var handlerKey = typeof(Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DmsDateAndCheckFieldFieldHandler).FullName;
                workItem.Services.Get<ITypeCatalog>(true).Register(handlerKey, typeof(Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DmsDateAndCheckFieldFieldHandler));
                Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexField Field(string name) => new Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexField
                {
                    PhysicalName = name,
                    DisplayName = name,
                    FieldHandler = new Torderel.PeldeRel.AppComponents.Interfaces.DomainModel.MultiIndexFieldHandler { TypeKeyRef = handlerKey },
                };

                Assert.IsTrue(workItem.ValidateFieldValueForField(Field("WV_CHECK"), "1"));
                Assert.IsTrue(workItem.ValidateFieldValueForField(Field("WV_DATUM"), "15.05.2025"));
            }
            finally
            {
                workItem.Terminate();
            }
        }

        [TestMethod]
        public void OiProfileService_AddProfiles_GivesThoseWhoseGroupListHoldsAGroupTheSaperionClientGivesTheUser()
        {
            // The Saperion client's user list gives the user the groups GF and Sekretariat; of Word's two add profiles
            // in the DMS configuration only the first names one of them.
            var folder = Path.Combine(this.work, "saperion-users");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine + "MAIER;GF;Sekretariat" + Environment.NewLine);
            var ini = Path.Combine(this.work, "office.ini");
            File.WriteAllText(ini, "[MsOffice.Word.Setup]\r\nAddCount=2\r\n[MsOffice.Word.Add.1]\r\nName=Brief\r\nGroupList=Sekretariat;Kanzlei\r\n"
                + "[MsOffice.Word.Add.2]\r\nName=Bilanz\r\nGroupList=Buchhaltung\r\n");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", ini);
            var application = Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Saperion.ISaperionApplication>();
            try
            {
                var profiles = new Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService.OiProfileService()
                    .GetApplicationProfiles(OiApplication.MSWord, typeof(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileAdd), "MAIER");

                CollectionAssert.AreEqual(new[] { "Brief" }, profiles.Select(profile => profile.Name).ToList());
            }
            finally
            {
                ((Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure.INativeObjectSupplier)application).ResetNativeObject();
                Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", null);
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [TestMethod]
        public void OiProfileService_AddProfiles_GivesThoseWhoseUserListNamesTheUser()
        {
            // Word's add profiles as the configuration tool writes their user lists: the first names Hans Meier, the
            // second Hans Meierhofer.
            var ini = Path.Combine(this.work, "office.ini");
            File.WriteAllText(ini, "[MsOffice.Word.Setup]\r\nAddCount=2\r\n[MsOffice.Word.Add.1]\r\nName=Brief\r\nUserList=Hans Meier;Eva Schulz;\r\n"
                + "[MsOffice.Word.Add.2]\r\nName=Bilanz\r\nUserList=Hans Meierhofer;\r\n");
            Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", ini);
            try
            {
                var profiles = new Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService.OiProfileService()
                    .GetApplicationProfiles(OiApplication.MSWord, typeof(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileAdd), "Hans Meier");

                CollectionAssert.AreEqual(new[] { "Brief" }, profiles.Select(profile => profile.Name).ToList());
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.PeldeRel.DmsConfigurationFile", null);
            }
        }
    }
}
