// Tests of DIBU receipt posting (125, 049, 054, 073) and the configuration tool (033, 087, 041). The test plays the
// accounting program's posting interface (the host): it loads the DIBU plug-ins, resolves the work items by the names
// the host uses and calls them. DIBU's document package is the classic DMS's (MasterActiveDMS "DmsClassic"), which the
// plug-in loader loads by its key, over the archive client on PATH (its receipts in archive.xml).
namespace PeldeRel.Suite.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using PeldeRel.PlugIn.Dibu;
        using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

    [TestClass]
    public class ConfigurationTests
    {
        private const string ImportKey = "Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Import.DDMS";
        private const string BuchenKey = "Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Buchen.DDMS";
        private string work;

        private string archive;
        private string path;

        [TestInitialize]
        public void SetUp()
        {
            work = Path.Combine(Path.GetTempPath(), "dibu-" + Guid.NewGuid().ToString("N"));
            var plugIns = Directory.CreateDirectory(Path.Combine(work, "PlugIns")).FullName;
            foreach (var key in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns"), "*.xml"))
            {
                File.Copy(key, Path.Combine(plugIns, Path.GetFileName(key)));
            }
            Environment.SetEnvironmentVariable("Torderel.Framework.PlugInFolder", plugIns);
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.MasterActiveDMS", "DmsClassic");
            // The classic DMS's archive client: its user list (the Windows user) and its documents.
            archive = Directory.CreateDirectory(Path.Combine(work, "archive")).FullName;
            File.WriteAllText(Path.Combine(archive, "ubiusers.txt"), Environment.UserName + "\n");
            path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", archive + Path.PathSeparator + path);
        }

        [TestCleanup]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("Torderel.Framework.PlugInFolder", null);
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.MasterActiveDMS", null);
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(work, true);
        }

        /// <summary>Receipts of the classic archive (archive.xml of the client on PATH).</summary>
        private void Receipts(params string[] documents)
            => File.WriteAllText(Path.Combine(archive, "archive.xml"), "<archive>" + string.Concat(documents) + "</archive>");

        private System.Xml.Linq.XElement ArchiveFile() => System.Xml.Linq.XElement.Load(Path.Combine(archive, "archive.xml"));

        private static string Field(System.Xml.Linq.XElement document, string name)
            => document.Elements("property").Single(p => (string)p.Attribute("name") == name).Value;

        private static WorkItem HostRoot()
        {
            var root = new WorkItem();
            root.Services.Add<IInstalledEnvironmentManager>(new InstalledEnvironmentManager());
            root.Services.Add<IPresentationManager>(new PresentationManager());
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.PlugIn.Dibu.Business");
            return root;
        }

        [TestMethod]
        public void ImportWorkItemFilesTheIndexEntriesAsReceiptsOfTheClientOldestFileFirst()
        {
            File.WriteAllText(Path.Combine(work, "b.pdf"), "b");
            File.WriteAllText(Path.Combine(work, "a.pdf"), "a");
            var index = Path.Combine(work, "index.xml");
            File.WriteAllText(index, "<dokumente>"
                + "<dokument><uuid>11111111-1111-1111-1111-111111111111</uuid><belegnr>R-2</belegnr><betragbrutto>20,50</betragbrutto>"
                + "<datei><name>b.pdf</name><erstelltam>02.03.2026 10:00:00</erstelltam></datei></dokument>"
                + "<dokument><uuid>22222222-2222-2222-2222-222222222222</uuid><belegnr>R-1</belegnr><belegdatum>01.03.2026</belegdatum>"
                + "<datei><name>a.pdf</name><erstelltam>01.03.2026 09:00:00</erstelltam></datei></dokument>"
                + "</dokumente>");
            var root = HostRoot();

            var import = (IDibuImport)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, ImportKey);
            ((WorkItem)import).Run();
            import.Import(index, import.GetSettings(new ContextData { ZmsdNumber = 1 }));

            var receipts = ArchiveFile().Elements("document").Where(d => (string)d.Attribute("table") == "I_BELEG").ToList();
            CollectionAssert.AreEqual(new[] { "R-1:1:1", "R-2:2:1" }, receipts.Select(d => Field(d, "BELEGNUMMER") + ":" + Field(d, "BELEG_NR") + ":" + Field(d, "MANDANT_NR")).ToList());
            Assert.AreEqual("a", File.ReadAllText(Path.Combine(archive, (string)receipts[0].Element("document").Attribute("file"))));
            Assert.AreEqual("20,50", Field(receipts[1], "BETRAG"));
            Assert.AreEqual("01.03.2026", Field(receipts[0], "BELEGDATUM"));
        }

        [TestMethod]
        public void BuchenWorkItemTurnsTheSelectedReceiptIntoPostingData()
        {
            Receipts(ArchiveDocument("I_BELEG", "0B01", "UNIQUE_DOK_ID=33333333-3333-3333-3333-333333333333", "BELEG_NR=1", "MANDANT_NR=4711",
                    "BELEGNUMMER=RE-77", "BETRAG=119,00", "BELEGDATUM=04.03.2026", "BELEG_STATUS=Offen"),
                ArchiveDocument("I_BELEG", "0B02", "UNIQUE_DOK_ID=66666666-6666-6666-6666-666666666666", "BELEG_NR=2", "MANDANT_NR=4712", "BELEGNUMMER=RE-78"));
            var root = HostRoot();
            root.Services.Add<Torderel.Framework.PresentationModel.CommandBars.ICommandBarManager>(new Torderel.Framework.PresentationModel.CommandBars.CommandBarManager());
            root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
            var buchen = (IDibuBuchenDms)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, BuchenKey);
            buchen.ContextData = new ContextData { ZmsdNumber = 4711 };
            IDocumentData selected = null;
            buchen.SelectedDocumentChanged += (sender, args) => selected = args.Data;
            ((WorkItem)buchen).Run();

            // The posting program's part: it shows the overview (the client's receipt list) and moves to the next receipt.
            using (CloseErrorBoxes())
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add((System.Windows.Forms.Control)buchen.BelegUebersicht.PlatformObject);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                Assert.AreEqual(1, Descendants(form).OfType<System.Windows.Forms.ListView>().Single().Items.Count, "only the client's receipts are listed");
                buchen.Navigate(NavigationType.Next);
            }

            Assert.IsNotNull(selected, "no posting data reached the host");
            Assert.AreEqual("RE-77", selected.Belegfeld1);
            Assert.AreEqual(119.00m, selected.RechBetrag);
            Assert.AreEqual(new DateTime(2026, 3, 4), selected.Datum);

            // Once posted, the host marks the receipt: the archive gives it the status "Gebucht".
            buchen.SetGebuchtKennzeichen(new System.Collections.ObjectModel.ReadOnlyCollection<BelegDatePair>(new[] { new BelegDatePair("33333333-3333-3333-3333-333333333333", new DateTime(2026, 3, 5)) }));
            Assert.AreEqual("Gebucht", Field(ArchiveFile().Elements("document").First(), "BELEG_STATUS"));
        }

        /// <summary>A receipt's keywords (STICHWORTE) with the quoted booking info first: the keywords after it still reach
        /// the posting data.</summary>
        [TestMethod]
        public void BuchenWorkItemReadsTheKeywordsThatFollowTheBookingInfo()
        {
            Receipts(ArchiveDocument("I_BELEG", "0B05", "UNIQUE_DOK_ID=55555555-5555-5555-5555-555555555555", "BELEG_NR=5", "MANDANT_NR=4711",
                "BELEGNUMMER=RE-79", "STICHWORTE=Buchungsinfo \"gebucht\" Konto 1200 BuText \"Miete Maerz\""));
            var root = HostRoot();
            root.Services.Add<Torderel.Framework.PresentationModel.CommandBars.ICommandBarManager>(new Torderel.Framework.PresentationModel.CommandBars.CommandBarManager());
            root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
            var buchen = (IDibuBuchenDms)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, BuchenKey);
            buchen.ContextData = new ContextData { ZmsdNumber = 4711 };
            IDocumentData selected = null;
            buchen.SelectedDocumentChanged += (sender, args) => selected = args.Data;
            ((WorkItem)buchen).Run();

            using (CloseErrorBoxes())
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add((System.Windows.Forms.Control)buchen.BelegUebersicht.PlatformObject);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                buchen.Navigate(NavigationType.Next);
            }

            Assert.IsNotNull(selected, "no posting data reached the host");
            Assert.AreEqual(1200, selected.Konto);
            Assert.AreEqual("Miete Maerz", selected.Buchungstext);
        }

        [TestMethod]
        public void AnzeigeWorkItemPutsTheReceiptWithItsRecognisedFieldsIntoTheViewerState()
        {
            var voucher = new PeldeRel.PlugIn.Dibu.Business.VoucherInfo();
            voucher.SetValue(PeldeRel.PlugIn.Dibu.Business.VoucherKeyword.Belegtyp, "Rechnung");
            voucher.SetValue(PeldeRel.PlugIn.Dibu.Business.VoucherKeyword.Belegnummer, "RE-9");
            voucher.SetValue(PeldeRel.PlugIn.Dibu.Business.VoucherKeyword.PositionBelegnummer, "1;10;20;110;40");
            Receipts(ArchiveDocument("I_BELEG", "0B04", "UNIQUE_DOK_ID=44444444-4444-4444-4444-444444444444", "BELEG_NR=4", "MANDANT_NR=1", "NOTIZ=bitte buchen", "TORDEREL_INFO=" + voucher));
            var root = HostRoot();

            var anzeige = (IDibuAnzeige)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, "Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Anzeige.DDMS");
            ((WorkItem)anzeige).Run();
            anzeige.ShowBeleg("44444444-4444-4444-4444-444444444444");

            var viewerData = (IDibuViewerData)((WorkItem)anzeige).State["PeldeRel.Dibu.ViewerData"];
            Assert.AreEqual("bitte buchen", viewerData.Notiz);
            var belegnummer = viewerData.OcrElements.Single(e => e.Value == "RE-9");
            Assert.AreEqual(OcrConfidence.Safe, belegnummer.Confidence);
            Assert.AreEqual(1, belegnummer.Position.Page);
            Assert.AreEqual(110, belegnummer.Position.Right);
        }

        /// <summary>The configuration tool's data services (041) as it loads them, over the archive client in a DMS program
        /// folder (user list, saperion.ini naming the DMS database, archive.xml with the given documents) and the SQL
        /// Server stand-in holding the DMS database; the statements run on that database first. Undo restores the
        /// settings.</summary>
        private WorkItem ConfigurationData(SqlServerStandIn server, string documents, string statements)
        {
            var client = Directory.CreateDirectory(Path.Combine(work, "dms")).FullName;
            File.WriteAllText(Path.Combine(client, "ubiusers.txt"), Environment.UserName + ";admin\n");
            File.WriteAllText(Path.Combine(client, "saperion.ini"), "[TORDEREL Database]\nDatabase=C:\\TORDEREL\\DATEN\\DMS\\dmsdb.mdf\n");
            File.WriteAllText(Path.Combine(client, "archive.xml"), "<archive>" + documents + "</archive>");
            File.WriteAllText(Path.Combine(work, "ConfigDB.xml"), "<configDB><component id=\"K0000150\" progPath=\"" + client + "\" /></configDB>");
            Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", Path.Combine(work, "ConfigDB.xml"));
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + server.Port);
            using (var connection = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=dmsdb.mdf;User ID=sa;Password=x"))
            {
                connection.Open();
                new System.Data.SqlClient.SqlCommand(statements, connection).ExecuteNonQuery();
            }
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Configuration.Data");
            Assert.IsTrue(root.Services.Get<PeldeRel.Configuration.Interface.Services.ISaperionAccessController>(true).UserLogin());
            root.Services.Add<PeldeRel.Configuration.Interface.Waiting.IWaitingManager>(new HostWaitingManager());
            return root;
        }

        private static string ArchiveDocument(string table, string uid, params string[] properties)
            => "<document table=\"" + table + "\" uid=\"" + uid + "\">" + string.Concat(properties.Select(p => p.Split(new[] { '=' }, 2))
                .Select(p => "<property name=\"" + p[0] + "\">" + System.Security.SecurityElement.Escape(p[1]) + "</property>")) + "</document>";

        private static string Query(SqlServerStandIn server, string sql)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=dmsdb.mdf;User ID=sa;Password=x"))
            {
                connection.Open();
                var reader = new System.Data.SqlClient.SqlCommand(sql, connection).ExecuteReader();
                var rows = new List<string>();
                while (reader.Read()) rows.Add(string.Join(":", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
                return string.Join("|", rows);
            }
        }

        [TestMethod]
        public void DokumentstatusDeleteMovesTheDocumentsToTheChosenStatusAndThenDeletesIt()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    // The configuration tool's part: its services and progress display, the selected row under the key
                    // the work item reads, the work item run by its name; in the window the framework gives it the user
                    // picks the new status and clicks OK.
                    var root = ConfigurationData(server,
                        ArchiveDocument("I_ARCHIV", "0A01", "DOKU_NR=11", "DOKU_STATUS=Offen") + ArchiveDocument("I_ARCHIV", "0A02", "DOKU_NR=12", "DOKU_STATUS=Offen"),
                        "INSERT INTO N_DOKU_STATUS (DOKU_STATUS_ID, DOKU_STATUS_BEZ, DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI, DOKU_STATUS_STANDARD, DOKU_STATUS_REIHENFOLGE, DOKU_STATUS_NICHTEDITIERBAR, SYSROWID) VALUES "
                        + "(1, 'Offen', '1', '0', '0', 1, '0', 'a'), (2, 'Erledigt', '1', '0', '1', 2, '0', 'b');"
                        + "INSERT INTO I_ARCHIV (XXSYSID, DOKU_NR, DOKU_STATUS, SYSROWID) VALUES (1, 11, 'Offen', '0A01'), (2, 12, 'Offen', '0A02')");
                    var offen = root.Services.Get<PeldeRel.Configuration.Interface.Services.IDmsDataManger>().GetDokumentstatusData().Single(s => s.StatusBez == "Offen");
                    root.Items.RegisterDependency(typeof(PeldeRel.Configuration.Interface.Business.IStatus), "DependencyResolutionLocatorKey.DokumentstatusSelectedRow", offen);
                    using (InDialog("DokumentstatusDeleteView", dialog =>
                    {
                        var moveTo = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single();
                        moveTo.SelectedItem = moveTo.Items.Cast<PeldeRel.Configuration.Interface.Business.IStatus>().Single(s => s.StatusBez == "Erledigt");
                    }))
                    {
                        root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.Allgemein.Status.DokumentstatusDeleteWorkItem>("PeldeRel.Configuration.Workflow.DokumentstatusDeleteWorkItem").Run();
                    }

                    Assert.AreEqual("11:Erledigt|12:Erledigt", Query(server, "SELECT DOKU_NR, DOKU_STATUS FROM I_ARCHIV ORDER BY DOKU_NR"));
                    Assert.AreEqual("Erledigt", Query(server, "SELECT DOKU_STATUS_BEZ FROM N_DOKU_STATUS"), "the old status is deleted once no document carries it");
                    var stored = System.Xml.Linq.XElement.Load(Path.Combine(work, "dms", "archive.xml"));
                    Assert.AreEqual(2, stored.Descendants("property").Count(p => (string)p.Attribute("name") == "DOKU_STATUS" && p.Value == "Erledigt"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void BelegstatusDeleteMovesTheReceiptsToTheChosenStatusAndThenDeletesIt()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    // The configuration tool's part, as for the document status: services, the selected row, the work item by name.
                    var root = ConfigurationData(server, ArchiveDocument("I_BELEG", "0B01", "BELEG_NR=21", "BELEG_STATUS=Offen"),
                        "INSERT INTO N_BELEG_STATUS (BELEG_STATUS_ID, BELEG_STATUS_BEZ, BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI, BELEG_STATUS_STANDARD, BELEG_STATUS_REIHENFOLGE, BELEG_STATUS_NICHTEDITIERBAR, SYSROWID) VALUES "
                        + "(1, 'Offen', '1', '0', '0', 1, '0', 'a'), (2, 'Gebucht', '1', '0', '1', 2, '0', 'b');"
                        + "INSERT INTO I_BELEG (XXSYSID, BELEG_NR, BELEG_STATUS, SYSROWID) VALUES (1, 21, 'Offen', '0B01')");
                    var offen = root.Services.Get<PeldeRel.Configuration.Interface.Services.IDmsDataManger>().GetBelegstatusData().Single(s => s.StatusBez == "Offen");
                    root.Items.RegisterDependency(typeof(PeldeRel.Configuration.Interface.Business.IStatus), "DependencyResolutionLocatorKey.BelegstatusSelectedRow", offen);
                    using (InDialog("BelegstatusDeleteView", dialog =>
                    {
                        var moveTo = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single();
                        moveTo.SelectedItem = moveTo.Items.Cast<PeldeRel.Configuration.Interface.Business.IStatus>().Single(s => s.StatusBez == "Gebucht");
                    }))
                    {
                        root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.Allgemein.Status.BelegstatusDeleteWorkItem>("PeldeRel.Configuration.Workflow.BelegstatusDeleteWorkItem").Run();
                    }

                    Assert.AreEqual("21:Gebucht", Query(server, "SELECT BELEG_NR, BELEG_STATUS FROM I_BELEG"));
                    Assert.AreEqual("Gebucht", Query(server, "SELECT BELEG_STATUS_BEZ FROM N_BELEG_STATUS"), "the old status is deleted once no receipt carries it");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        /// <summary>The configuration tool's part for the filing structure: its services (none over loaded data
        /// services), the deck workspace it hands the structure screen, the screen run by its name and shown in a window.</summary>
        private static PeldeRel.Configuration.Workflow.AblagestrukturWorkItem RunFilingStructure(Moq.Mock<PeldeRel.Configuration.Interface.Business.ARP.IArpManager> arp, WorkItem root, System.Windows.Forms.Form window)
        {
            if (arp != null)
            {
                root.Services.Add(arp.Object);
                root.Services.Add<PeldeRel.Configuration.Interface.Waiting.IWaitingManager>(new HostWaitingManager());
            }

            var deck = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
            window.Controls.Add(deck);
            window.Show();
            root.Items.RegisterDependency(typeof(IWorkspace), "DependencyResolutionLocatorKey.deckWorkspaceConfiguration", deck);
            var structure = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.AblagestrukturWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturWorkItem");
            structure.Run();
            return structure;
        }

        private static Moq.Mock<PeldeRel.Configuration.Interface.Business.ARP.IArpManager> FilingStructure(out PeldeRel.Configuration.Data.Business.ARP.ArpBereich finanzen)
        {
            finanzen = new PeldeRel.Configuration.Data.Business.ARP.ArpBereich { Id = 3, NameDms = "Finanzen", Zugriffsliste = "alle", SysrowId = "f" };
            var rechnungen = new PeldeRel.Configuration.Data.Business.ARP.ArpOrdner(finanzen) { Id = 4, Name = "Rechnungen", Zugriffsliste = "alle", Register = new List<PeldeRel.Configuration.Interface.Business.ARP.IArpRegister>() };
            finanzen.Ordner = new List<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner> { rechnungen };
            var arp = new Moq.Mock<PeldeRel.Configuration.Interface.Business.ARP.IArpManager>();
            arp.Setup(a => a.GetBereichCollection()).Returns(new List<PeldeRel.Configuration.Interface.Business.ARP.IArpBereich> { finanzen });
            arp.Setup(a => a.GetZugriffsliste()).Returns(new List<string> { "alle", "Buchhaltung" });
            return arp;
        }

        [TestMethod]
        public void FilingStructureNewAreaIsAddedWithTheNameEnteredAndANewId()
        {
            var arp = FilingStructure(out _);
            arp.Setup(a => a.GetBereich(null)).Returns(new PeldeRel.Configuration.Data.Business.ARP.ArpBereich { Id = 7 });
            using (var window = new System.Windows.Forms.Form())
            {
                var structure = RunFilingStructure(arp, new WorkItem(), window);
                var grid = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single();
                Assert.AreEqual(2, grid.GetRows().Count, "the area and its folder are listed");

                using (InDialog("AblagestrukturNewEditBereichView", dialog =>
                {
                    Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = "Personal";
                    Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().First(c => c.Name == "zugriffsliste").SelectedItem = "Buchhaltung";
                }))
                {
                    structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().OpenNewBereichView();
                }
            }

            arp.Verify(a => a.AddBereich(Moq.It.Is<PeldeRel.Configuration.Interface.Business.ARP.IArpBereich>(b => b.Id == 7 && b.NameDms == "Personal" && b.Zugriffsliste == "Buchhaltung")), Moq.Times.Once());
        }

        [TestMethod]
        public void FilingStructureRenamedFolderIsModifiedAndItsDocumentsRefiledUnderTheNewName()
        {
            var arp = FilingStructure(out var finanzen);
            arp.Setup(a => a.ModifyOrdner(Moq.It.IsAny<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>())).Returns(true);
            using (var window = new System.Windows.Forms.Form())
            {
                var structure = RunFilingStructure(arp, new WorkItem(), window);
                var grid = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single();
                grid.ActiveRow = grid.GetRows()[1];
                structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = grid.ActiveRow;

                using (InDialog("AblagestrukturNewEditOrdnerView", dialog => Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = "Eingangsrechnungen"))
                {
                    structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().EditEntry();
                }
            }

            arp.Verify(a => a.ModifyOrdner(Moq.It.Is<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>(o => o.Id == 4 && o.Name == "Eingangsrechnungen")), Moq.Times.Once());
            arp.Verify(a => a.ChangeArpValuesForDocument("Rechnungen", finanzen, Moq.It.Is<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>(o => o.Name == "Eingangsrechnungen"), null, Moq.It.IsAny<PeldeRel.Configuration.Interface.Waiting.IProgress>()), Moq.Times.Once());
            Assert.AreEqual("Rechnungen", finanzen.Ordner[0].Name, "the structure's own folder is left as it was until reloaded");
        }

        [TestMethod]
        public void FilingStructureRenamedFolderIsSavedInItsOwnRowAndListedUnderTheNewName()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var root = ConfigurationData(server, string.Empty,
                        "INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES (3, 'alle', 'Finanzen', 'Finanzen', 0, '2026-01-02', 'admin', 'f');"
                        + "INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES "
                        + "(4, 'alle', 'Rechnungen', 3, 'Finanzen', 0, '2026-01-02', 'admin', 'r'), (5, 'alle', 'Archiv', 3, 'Finanzen', 0, '2026-01-02', 'admin', 'a')");
                    using (var window = new System.Windows.Forms.Form())
                    {
                        var structure = RunFilingStructure(null, root, window);
                        structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[1];
                        using (InDialog("AblagestrukturNewEditOrdnerView", dialog => Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = "Eingangsrechnungen"))
                        {
                            structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().EditEntry();
                        }

                        Assert.AreEqual("Eingangsrechnungen", ((PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner)Descendants(window).OfType<PeldeRel.Configuration.Presentation.AblagestrukturView>().Single().Entries[1]).Name);
                    }

                    Assert.AreEqual("4:Eingangsrechnungen|5:Archiv", Query(server, "SELECT ARP_ORDNER_ID, ARP_ORDNER_BEZ FROM N_ARP_ORDNER ORDER BY ARP_ORDNER_ID"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        private const string FinanzenRechnungen = "INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES (3, 'alle', 'Finanzen', 'Finanzen', 0, '2026-01-02', 'admin', 'f'), (7, 'alle', 'Archiv', 'Archiv', 0, '2026-01-02', 'admin', 'a');"
            + "INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES (4, 'alle', 'Rechnungen', 3, 'Finanzen', 0, '2026-01-02', 'admin', 'r');";

        [TestMethod]
        public void FilingStructureNewFolderSavedAsItsDialogOpensIsListed()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var root = ConfigurationData(server, string.Empty, FinanzenRechnungen);
                    using (var window = new System.Windows.Forms.Form())
                    {
                        var structure = RunFilingStructure(null, root, window);
                        structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[0];
                        // Only the name is typed; the access list stays as the dialog opens it.
                        using (InDialog("AblagestrukturNewEditOrdnerView", dialog => Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = "Belege"))
                        {
                            structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().OpenNewOrdnerView();
                        }

                        Assert.IsTrue(Descendants(window).OfType<PeldeRel.Configuration.Presentation.AblagestrukturView>().Single().Entries.OfType<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>().Any(o => o.Name == "Belege" && o.Bereich.Id == 3));
                    }

                    Assert.AreEqual("Belege::3", Query(server, "SELECT ARP_ORDNER_BEZ, ARP_ORDNER_ACL, ARP_BEREICH_LINK FROM N_ARP_ORDNER WHERE ARP_ORDNER_ID <> 4"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void FilingStructureNewFolderWithoutNameOrWithANameItsAreaHoldsIsRefused()
        {
            var messages = new Moq.Mock<Torderel.Framework.Messages.IMessageManager>();
            var shown = new List<string>();
            // The user reads the message and closes the dialog.
            messages.Setup(m => m.Show(Moq.It.IsAny<WorkItem>(), Moq.It.IsAny<string>(), Moq.It.IsAny<object[]>())).Callback<WorkItem, string, object[]>((owner, id, args) =>
            {
                shown.Add(id + string.Concat(args));
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Name == "AblagestrukturNewEditOrdnerView");
                dialog.BeginInvoke((Action)dialog.Close);
            });
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var root = ConfigurationData(server, string.Empty, FinanzenRechnungen);
                    root.Services.Add(messages.Object);
                    using (var window = new System.Windows.Forms.Form())
                    {
                        var structure = RunFilingStructure(null, root, window);
                        foreach (var name in new[] { "Rechnungen", string.Empty })
                        {
                            structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[0];
                            using (InDialog("AblagestrukturNewEditOrdnerView", dialog => Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = name))
                            {
                                structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().OpenNewOrdnerView();
                            }
                        }
                    }

                    Assert.AreEqual("DMS90011Rechnungen|DMS90010", string.Join("|", shown));
                    Assert.AreEqual("Rechnungen", Query(server, "SELECT ARP_ORDNER_BEZ FROM N_ARP_ORDNER"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void FilingStructureNewRegisterFromAnAreaRowWithoutAFolderIsRefusedAndTheDialogStaysOpenForOne()
        {
            var messages = new Moq.Mock<Torderel.Framework.Messages.IMessageManager>();
            var shown = new List<string>();
            // The user reads the message, then chooses the folder in the dialog still open and clicks OK again.
            messages.Setup(m => m.Show(Moq.It.IsAny<WorkItem>(), Moq.It.IsAny<string>(), Moq.It.IsAny<object[]>())).Callback<WorkItem, string, object[]>((owner, id, args) =>
            {
                shown.Add(id);
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Single(f => f.Name == "AblagestrukturNewEditRegisterView" && f.Visible);
                var parent = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single(c => c.Name == "parent");
                parent.SelectedItem = parent.Items.Cast<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>().Single(o => o.Id == 4);
                dialog.BeginInvoke((Action)Descendants(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick);
            });
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var root = ConfigurationData(server, string.Empty, FinanzenRechnungen);
                    root.Services.Add(messages.Object);
                    using (var window = new System.Windows.Forms.Form())
                    {
                        var structure = RunFilingStructure(null, root, window);
                        structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[0];
                        using (InDialog("AblagestrukturNewEditRegisterView", dialog => Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single().Text = "Quittungen"))
                        {
                            structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().OpenNewRegisterView();
                        }

                        Assert.IsTrue(Descendants(window).OfType<PeldeRel.Configuration.Presentation.AblagestrukturView>().Single().Entries.OfType<PeldeRel.Configuration.Interface.Business.ARP.IArpRegister>().Any(r => r.Name == "Quittungen" && r.Ordner.Id == 4));
                    }

                    Assert.AreEqual("DMS90012", string.Join("|", shown));
                    Assert.AreEqual("Quittungen:4", Query(server, "SELECT ARP_REGISTER_BEZ, ARP_ORDNER_LINK FROM N_ARP_REGISTER"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void FilingStructureFolderMovedToAnotherAreaTakesItsDocumentsAlong()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var filed = new[] { "ARP_BEREICH_ID=3", "ARP_BEREICH_BEZ=Finanzen", "ARP_ORDNER_ID=4", "ARP_ORDNER_BEZ=Rechnungen" };
                    var root = ConfigurationData(server, ArchiveDocument("I_ARCHIV", "0A01", filed.Concat(new[] { "DOKU_NR=11" }).ToArray()),
                        FinanzenRechnungen + "INSERT INTO I_ARCHIV (XXSYSID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, SYSROWID) VALUES (1, 11, 3, 'Finanzen', 4, 'Rechnungen', '0A01')");
                    using (var window = new System.Windows.Forms.Form())
                    {
                        var structure = RunFilingStructure(null, root, window);
                        structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[1];
                        using (InDialog("AblagestrukturNewEditOrdnerView", dialog =>
                        {
                            var parent = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single(c => c.Name == "parent");
                            parent.SelectedItem = parent.Items.Cast<PeldeRel.Configuration.Interface.Business.ARP.IArpBereich>().Single(b => b.Id == 7);
                        }))
                        {
                            structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().EditEntry();
                        }
                    }

                    Assert.AreEqual("11:7:Archiv:4:Rechnungen", Query(server, "SELECT DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ FROM I_ARCHIV"));
                    var stored = System.Xml.Linq.XElement.Load(Path.Combine(work, "dms", "archive.xml")).Element("document");
                    Assert.AreEqual("7:Archiv", Field(stored, "ARP_BEREICH_ID") + ":" + Field(stored, "ARP_BEREICH_BEZ"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void FilingStructureCommandsRunOneAfterAnotherEachDialogClosed()
        {
            var arp = FilingStructure(out _);
            arp.Setup(a => a.GetBereich(null)).Returns(new PeldeRel.Configuration.Data.Business.ARP.ArpBereich { Id = 7 });
            var root = new WorkItem();
            var actions = root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
            using (var window = new System.Windows.Forms.Form())
            {
                var structure = RunFilingStructure(arp, root, window);
                // The tool's tool bar runs the screen's actions: a new area, then the edit of the chosen folder.
                foreach (var (action, dialog) in new[] { ("NewBereich", "AblagestrukturNewEditBereichView"), ("Edit", "AblagestrukturNewEditOrdnerView") })
                {
                    structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[1];
                    using (InDialog(dialog, d => Descendants(d).OfType<System.Windows.Forms.TextBox>().Single().Text = "Neu"))
                    {
                        var key = "PeldeRel.Configuration.Presentation.Ablagestruktur" + action + "Action";
                        (actions.GetAction(key) ?? actions.AddNewAction(key)).Execute();
                    }
                }
            }

            arp.Verify(a => a.AddBereich(Moq.It.IsAny<PeldeRel.Configuration.Interface.Business.ARP.IArpBereich>()), Moq.Times.Once());
            arp.Verify(a => a.ModifyOrdner(Moq.It.Is<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>(o => o.Name == "Neu")), Moq.Times.Once(), "the second command opened no dialog");
        }

        [TestMethod]
        public void FilingStructureFolderEditDialogShowsTheFoldersAreaChosen()
        {
            var arp = FilingStructure(out _);
            int? chosen = null;
            using (var window = new System.Windows.Forms.Form())
            {
                var structure = RunFilingStructure(arp, new WorkItem(), window);
                structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single().GetRows()[1];
                // The areas as the dialog loads them: objects of their own.
                arp.Setup(a => a.GetBereichCollection()).Returns(() => new List<PeldeRel.Configuration.Interface.Business.ARP.IArpBereich> { new PeldeRel.Configuration.Data.Business.ARP.ArpBereich { Id = 3, Name = "Finanzen" } });
                using (InDialog("AblagestrukturNewEditOrdnerView", dialog => chosen = (Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single(c => c.Name == "parent").SelectedItem as PeldeRel.Configuration.Interface.Business.ARP.IArpBereich)?.Id))
                {
                    structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().EditEntry();
                }
            }

            Assert.AreEqual(3, chosen);
        }

        [TestMethod]
        public void FilingStructureAreaWithoutDocumentsIsDeletedOnceTheUserConfirms()
        {
            var arp = FilingStructure(out var finanzen);
            finanzen.Ordner.Clear();
            var messages = new Moq.Mock<Torderel.Framework.Messages.IMessageManager>();
            messages.Setup(m => m.Show<Torderel.Framework.Messages.MessageResult>(Moq.It.IsAny<WorkItem>(), "DMS90001", "Finanzen")).Returns(Torderel.Framework.Messages.MessageResult.Yes);
            var root = new WorkItem();
            root.Services.Add(messages.Object);
            using (var window = new System.Windows.Forms.Form())
            {
                var structure = RunFilingStructure(arp, root, window);
                var grid = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single();
                structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = grid.GetRows()[0];
                structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().DeleteEntry();
            }

            arp.Verify(a => a.CheckDocsBeforeDelete(finanzen, null, null), Moq.Times.Once());
            arp.Verify(a => a.DeleteBereich(finanzen), Moq.Times.Once());
        }

        [TestMethod]
        public void FilingStructureFolderWithDocumentsIsDeletedByRefilingThemToTheChosenFolder()
        {
            // The installed classic DMS client (component K0000128) of this machine.
            File.WriteAllText(Path.Combine(work, "Components.xml"), "<components><component id=\"K0000128\" installed=\"true\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(work, "Components.xml"));
            var messages = new Moq.Mock<Torderel.Framework.Messages.IMessageManager>();
            messages.Setup(m => m.Show<Torderel.Framework.Messages.MessageResult>(Moq.It.IsAny<WorkItem>(), "DMS90024", Moq.It.IsAny<object[]>())).Returns(Torderel.Framework.Messages.MessageResult.Yes);
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    var filed = new[] { "ARP_BEREICH_ID=3", "ARP_BEREICH_BEZ=Finanzen", "ARP_ORDNER_ID=4", "ARP_ORDNER_BEZ=Rechnungen", "ARP_REGISTER_ID=", "ARP_REGISTER_BEZ=" };
                    var root = ConfigurationData(server,
                        ArchiveDocument("I_ARCHIV", "0A01", filed.Concat(new[] { "DOKU_NR=11" }).ToArray()) + ArchiveDocument("I_ARCHIV", "0A02", filed.Concat(new[] { "DOKU_NR=12" }).ToArray()),
                        "INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES (3, 'alle', 'Finanzen', 'Finanzen', 0, '2026-01-02', 'admin', 'f');"
                        + "INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES "
                        + "(4, 'alle', 'Rechnungen', 3, 'Finanzen', 0, '2026-01-02', 'admin', 'r'), (5, 'alle', 'Archiv', 3, 'Finanzen', 0, '2026-01-02', 'admin', 'a');"
                        + "INSERT INTO I_ARCHIV (XXSYSID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, SYSROWID) VALUES (1, 11, 3, 'Finanzen', 4, 'Rechnungen', '0A01'), (2, 12, 3, 'Finanzen', 4, 'Rechnungen', '0A02')");
                    root.Services.Add(messages.Object);
                    using (var window = new System.Windows.Forms.Form())
                    {
                        // The configuration tool's part: the deck workspace it hands the structure screen, the screen by its name.
                        var deck = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
                        window.Controls.Add(deck);
                        window.Show();
                        root.Items.RegisterDependency(typeof(IWorkspace), "DependencyResolutionLocatorKey.deckWorkspaceConfiguration", deck);
                        var structure = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.AblagestrukturWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturWorkItem");
                        structure.Run();
                        var grid = Descendants(window).OfType<Torderel.Framework.Windows.Controls.ExtendedGrid>().Single();
                        structure.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"] = grid.GetRows()[1];
                        string listed = null, targets = null;
                        using (InDialog("AblagestrukturDeleteView", dialog =>
                        {
                            listed = (string)Descendants(dialog).OfType<System.Windows.Forms.ListBox>().Single().Items[0];
                            var moveTo = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single();
                            targets = string.Join("|", moveTo.Items.Cast<object>().Select(moveTo.GetItemText));
                            moveTo.SelectedItem = moveTo.Items.Cast<PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner>().Single(o => o.Name == "Archiv");
                        }))
                        {
                            structure.Items.FindByType<PeldeRel.Configuration.Workflow.AblagestrukturActionContext>().Single().DeleteEntry();
                        }

                        Assert.AreEqual("Finanzen / Rechnungen (2 Dokumente)", listed);
                        Assert.AreEqual("Rechnungen|Archiv", targets, "the target box names the folders");
                        Assert.AreEqual("Finanzen|Archiv", string.Join("|", Descendants(window).OfType<PeldeRel.Configuration.Presentation.AblagestrukturView>().Single().Entries.Select(e => (e as PeldeRel.Configuration.Interface.Business.ARP.IArpBereich)?.NameDms ?? ((PeldeRel.Configuration.Interface.Business.ARP.IArpOrdner)e).Name)), "the structure no longer lists the deleted folder");
                    }

                    Assert.AreEqual("11:5:Archiv|12:5:Archiv", Query(server, "SELECT DOKU_NR, ARP_ORDNER_ID, ARP_ORDNER_BEZ FROM I_ARCHIV ORDER BY DOKU_NR"));
                    Assert.AreEqual("Archiv", Query(server, "SELECT ARP_ORDNER_BEZ FROM N_ARP_ORDNER"), "the emptied folder is deleted");
                    messages.Verify(m => m.Show(Moq.It.IsAny<WorkItem>(), "DMS90027", Moq.It.IsAny<object[]>()), Moq.Times.Never());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        /// <summary>Every message id the configuration's work items show has its German text in the configuration's
        /// resources, which the framework's message manager reads, with the answers its caller checks.</summary>
        [TestMethod]
        public void ConfigurationMessagesAreDefinedInTheConfigurationsResources()
        {
            var messages = new WorkItem().Services.Get<Torderel.Framework.Messages.IMessageManager>(true);
            foreach (var id in "01 02 03 10 11 12 20 21 22 23 24 27 31 38 49".Split(' '))
            {
                Assert.IsFalse(string.IsNullOrEmpty(messages.GetMessageObject("DMS900" + id).Text), id);
            }

            var move = messages.GetMessageObject("DMS90024");
            move.Parameters = new object[] { 2, "Finanzen - Archiv" };
            Assert.AreEqual("Die 2 Dokumente werden nach 'Finanzen - Archiv' umgelegt, danach wird der Eintrag gelöscht.", move.TextWithReplacedParameters);
            Assert.AreEqual(Torderel.Framework.Messages.MessageAnswerSet.OKCANCEL, move.AnswerSet);
            Assert.AreEqual(Torderel.Framework.Messages.MessageAnswerSet.YESNO, messages.GetMessageObject("DMS90001").AnswerSet);
        }

        [TestMethod]
        public void FilingRuleNewDescriptionIsAddedWithItsNameAndArea()
        {
            var data = new Moq.Mock<PeldeRel.Configuration.Interface.Services.IDmsDataManger>();
            data.Setup(d => d.CreateNewBetreff()).Returns(() => new PeldeRel.Configuration.Data.Business.Betreff());
            var arp = FilingStructure(out _);
            var root = new WorkItem();
            root.Services.Add(data.Object);
            root.Services.Add(arp.Object);
            using (InDialog("VerschlagwortungskniggeNewEditView", dialog =>
            {
                Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single(t => t.Name == "betreffExt").Text = "Eingangsrechnung";
                var area = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single();
                area.SelectedItem = area.Items[0];
            }))
            {
                root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.VerschlagwortungskniggeNewEditWorkItem>("PeldeRel.Configuration.Workflow.VerschlagwortungskniggeNewEditWorkItem").Run();
            }

            data.Verify(d => d.AddBeschreibung(Moq.It.Is<PeldeRel.Configuration.Interface.Business.IBetreff>(b => b.BetreffExt == "Eingangsrechnung" && b.ArpBereichBez == "Finanzen" && b.ArpBereichId == 3)), Moq.Times.Once());
        }

        [TestMethod]
        public void FilingRuleSavedWithoutAFolderIsReadBackByTheRuleList()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    // The configuration tool's part: its data services over a DMS database with one area, the rule dialog
                    // by its name; the user names the rule, picks the area but no folder and clicks OK.
                    var root = ConfigurationData(server, string.Empty,
                        "INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID) VALUES (3, 'alle', 'Finanzen', 'Finanzen', 0, '2026-01-02', 'admin', 'f')");
                    using (InDialog("VerschlagwortungskniggeNewEditView", dialog =>
                    {
                        Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single(t => t.Name == "betreffExt").Text = "Eingangsrechnung";
                        var area = Descendants(dialog).OfType<System.Windows.Forms.ComboBox>().Single();
                        area.SelectedItem = area.Items[0];
                    }))
                    {
                        root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.VerschlagwortungskniggeNewEditWorkItem>("PeldeRel.Configuration.Workflow.VerschlagwortungskniggeNewEditWorkItem").Run();
                    }

                    var rule = root.Services.Get<PeldeRel.Configuration.Interface.Services.IDmsDataManger>().GetBetreffList().Single();
                    Assert.AreEqual("Eingangsrechnung:Finanzen:3:0", string.Join(":", rule.BetreffExt, rule.ArpBereichBez, rule.ArpBereichId, rule.ArpOrdnerId));
                    Assert.IsNull(rule.ArpOrdnerBez);
                    Assert.IsNull(rule.Formatregel);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void AddingAStoredUserStampThatNobodyHasYetAssignsItToTheGivenUsers()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                try
                {
                    // A stamp for chosen users (validity 1) without assignment rows; the same stamp is added again for two users.
                    var root = ConfigurationData(server, string.Empty,
                        "INSERT INTO K_STEMPEL (STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION) "
                        + "VALUES ('11111111-2222-3333-4444-555555555555', 'Eingegangen', 12, 0, 255, 100, 1, 'Eingang', 'Arial', 'stempel', 1)");
                    root.Services.Get<PeldeRel.Configuration.Interface.Services.IDmsDataManger>().AddStempel(new PeldeRel.Configuration.Data.Business.Stempel
                    {
                        Text = "Eingegangen", Textgroesse = 12, TextForm = 0, Textfarbe = 255, Skaliert = 100, Gueltigkeit = 1,
                        Name = "Eingang", Schriftart = "Arial", Pfad = "stempel", Position = 1, UserIds = new List<int> { 5, 7 },
                    });

                    Assert.AreEqual("1:5|1:7", Query(server, "SELECT STEMPEL_ID, USER_ID FROM K_STEMPEL_ZUORDNUNG ORDER BY USER_ID"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [TestMethod]
        public void FilingRuleBoNewRuleIsAddedWithTheUsersMovedIntoItsSelectorsTargetList()
        {
            var data = new Moq.Mock<PeldeRel.Configuration.Interface.Services.IDmsDataManger>();
            data.Setup(d => d.CreateNewBoBetreff()).Returns(() => new PeldeRel.Configuration.Data.Business.BoBetreff());
            data.Setup(d => d.GetDmsUsers(false)).Returns(new List<PeldeRel.Configuration.Interface.Business.IDmsUser>
            {
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "meier", Vollname = "Hans Meier" },
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "schulz", Vollname = "Eva Schulz" },
            });
            var root = new WorkItem();
            root.Services.Add(data.Object);
            root.Services.Get<Torderel.Framework.Collections.ITypeCatalog>(true).Register(typeof(Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem).FullName, typeof(Torderel.Framework.MicroParts.ItemSelector.ItemSelectorWorkItem));
            var rule = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.BoVerschlagwortungskniggeNewEditWorkItem>("PeldeRel.Configuration.Workflow.BOVerschlagwortungskniggeNewEditWorkItem");
            var selector = false;
            using (InDialog("VerschlagwortungskniggeNewEditView", dialog =>
            {
                Descendants(dialog).OfType<System.Windows.Forms.TextBox>().Single(t => t.Name == "betreffExt").Text = "Mahnung";
                selector = Descendants(dialog).Any(c => c.Name == "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                // The user moves meier and schulz into the target list, then meier back out.
                foreach (var (list, user, button) in new[] { ("source", "meier", "add"), ("source", "schulz", "add"), ("target", "meier", "remove") })
                {
                    var box = Descendants(dialog).OfType<System.Windows.Forms.ListBox>().Single(l => l.Name == list);
                    box.SelectedItem = box.Items.OfType<Torderel.Framework.Collections.HierarchicalCollectionItem>().SingleOrDefault(i => i.Presentation.Text == user);
                    Descendants(dialog).OfType<System.Windows.Forms.Button>().SingleOrDefault(b => b.Name == button)?.PerformClick();
                }
            }))
            {
                rule.Run();
            }

            Assert.IsTrue(selector, "the selector runs in the dialog's users workspace");

            data.Verify(d => d.AddBoBeschreibung(Moq.It.Is<PeldeRel.Configuration.Interface.Business.IBoBetreff>(b => b.BetreffExt == "Mahnung" && b.KenntnisBez == "schulz;")), Moq.Times.Once());
        }

        [TestMethod]
        public void OfficeProfileAccessWritesTheAssignedUsersAndGroupsIntoTheProfile()
        {
            var data = new Moq.Mock<PeldeRel.Configuration.Interface.Services.IDmsDataManger>();
            data.Setup(d => d.GetDmsUsers(false)).Returns(new List<PeldeRel.Configuration.Interface.Business.IDmsUser>
            {
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "meier", Vollname = "Hans Meier" },
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "schulz", Vollname = "Eva Schulz" },
            });
            data.Setup(d => d.GetDmsGroupList()).Returns(new List<PeldeRel.Configuration.Interface.Business.IDmsGroup>
            {
                new PeldeRel.Configuration.Data.Business.DmsGroup { DisplayName = "Buchhaltung", Fullname = "DMS\\Buchhaltung" },
            });
            var profile = new Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileArchive(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiApplication.Word)
            {
                Name = "Rechnungen", UserList = "Hans Meier;", GroupList = string.Empty, Mappings = new List<Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.FieldMapping>(),
            };

            // The configuration tool's part: its data service and the framework's item selector in the type catalog,
            // the chosen profile under the key the work item reads, the work item run.
            var root = new WorkItem();
            root.Services.Add(data.Object);
            root.Services.Get<Torderel.Framework.Collections.ITypeCatalog>(true).Register(typeof(Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem).FullName, typeof(Torderel.Framework.MicroParts.ItemSelector.ItemSelectorWorkItem));
            root.Items.RegisterDependency(typeof(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileBase), "DependencyResolutionLocatorKey.OfficeIntegrationAccessProfile", profile);
            var access = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessWorkItem>("PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessWorkItem");
            access.Run();

            var selectors = access.Items.FindByType<Torderel.Framework.MicroParts.ItemSelector.ItemSelectorWorkItem>();
            var users = selectors.Single(s => s.DataItem.SourceHeader == "Verfügbare Benutzer:").DataItem.DataProvider;
            var groups = selectors.Single(s => s.DataItem.SourceHeader == "Verfügbare Gruppen:").DataItem.DataProvider;
            Assert.AreEqual("meier", users.TargetItems.Single().Presentation.Text, "the profile's user is shown as assigned");
            // The user moves Eva Schulz and the group to the assigned side and saves.
            users.TargetItems.Add((Torderel.Framework.Collections.HierarchicalCollectionItem)users.SourceItems[1].Clone());
            groups.TargetItems.Add((Torderel.Framework.Collections.HierarchicalCollectionItem)groups.SourceItems[0].Clone());
            access.Items.FindByType<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessActionContext>().Single().SaveAccess();

            Assert.AreEqual("Hans Meier;Eva Schulz;", profile.UserList);
            Assert.AreEqual("DMS\\Buchhaltung;", profile.GroupList);
        }

        [TestMethod]
        public void OfficeProfileAccessShowsAsAssignedOnlyTheUsersAndGroupsTheProfileNamesWhole()
        {
            var data = new Moq.Mock<PeldeRel.Configuration.Interface.Services.IDmsDataManger>();
            data.Setup(d => d.GetDmsUsers(false)).Returns(new List<PeldeRel.Configuration.Interface.Business.IDmsUser>
            {
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "meier", Vollname = "Hans Meier" },
                new PeldeRel.Configuration.Data.Business.DmsUser { Langname = "hans", Vollname = "Hans" },
            });
            data.Setup(d => d.GetDmsGroupList()).Returns(new List<PeldeRel.Configuration.Interface.Business.IDmsGroup>
            {
                new PeldeRel.Configuration.Data.Business.DmsGroup { DisplayName = "Buchhaltung", Fullname = "DMS\\Buchhaltung" },
                new PeldeRel.Configuration.Data.Business.DmsGroup { DisplayName = "Buch", Fullname = "DMS\\Buch" },
            });
            var profile = new Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileArchive(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiApplication.Word)
            {
                Name = "Rechnungen", UserList = "Hans Meier;", GroupList = "DMS\\Buchhaltung;", Mappings = new List<Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.FieldMapping>(),
            };

            // The configuration tool's part, as above; the user saves the access without changing it.
            var root = new WorkItem();
            root.Services.Add(data.Object);
            root.Services.Get<Torderel.Framework.Collections.ITypeCatalog>(true).Register(typeof(Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem).FullName, typeof(Torderel.Framework.MicroParts.ItemSelector.ItemSelectorWorkItem));
            root.Items.RegisterDependency(typeof(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileBase), "DependencyResolutionLocatorKey.OfficeIntegrationAccessProfile", profile);
            var access = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessWorkItem>("PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessWorkItem");
            access.Run();
            access.Items.FindByType<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationAccessActionContext>().Single().SaveAccess();

            Assert.AreEqual("Hans Meier;", profile.UserList, "the user whose name is part of another's is not assigned");
            Assert.AreEqual("DMS\\Buchhaltung;", profile.GroupList, "the group whose name is part of another's is not assigned");
        }

        [TestMethod]
        public void OfficeFieldMappingCancelPutsTheOpeningMappingsBackIntoTheProfileList()
        {
            var mapping = new Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.FieldMapping { MaskField = "BETREFF", SourceField = "Title" };
            var profile = new Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileArchive(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiApplication.Word)
            {
                Name = "Rechnungen", SectionKey = "Profile1", Mappings = new List<Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.FieldMapping> { mapping },
            };
            // The configuration tool's Office-integration screen (a UI work item) holds the profile lists in its state.
            var root = new WorkItem().WorkItems.AddNew<UIWorkItem>();
            root.State["PeldeRel.Configuration.OfficeIntegrationProfileArchiveList"] = new List<Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileArchive> { profile };
            root.Items.RegisterDependency(typeof(Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes.OiProfileBase), "DependencyResolutionLocatorKey.OfficeIntegrationFieldMappingProfile", profile);
            root.Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.OfficeIntegrationFieldMappingApplication", "Word");
            var assignment = root.WorkItems.AddNew<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationFieldAssignmentWorkItem>("PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationFieldAssignmentWorkItem");
            assignment.Run();
            var view = assignment.Items.FindByType<PeldeRel.Configuration.Presentation.OfficeIntegrationFieldAssignmentView>().Single();
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(view);
                form.Show();
                var grid = view.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                Assert.AreEqual(1, grid.Rows.Count, "the profile's mapping is listed");
                // The user changes the source field in the list, then cancels.
                grid.Rows[0].Cells["SourceField"].Value = "Subject";
                Assert.AreEqual("Subject", mapping.SourceField);
                assignment.Items.FindByType<PeldeRel.Configuration.Workflow.OfficeIntegration.OfficeIntegrationFieldMappingActionContext>().Single().Close();
            }

            Assert.AreEqual("Title", profile.Mappings.Single().SourceField);
            Assert.AreNotSame(mapping, profile.Mappings.Single());
        }

        [TestMethod]
        public void SubjectSettingsPageReadsTheMaskControlSettingsIntoTheSharedCollection()
        {
            var saperion = new Moq.Mock<PeldeRel.Configuration.Interface.Services.ISaperionAccessController>();
            saperion.Setup(s => s.ReadString("TORDEREL MaskControlSetting", "SaveBETREFF", "")).Returns("TRUE");
            saperion.Setup(s => s.ReadString("TORDEREL MaskControlSetting", "UseoldFormattingRule", "")).Returns("FALSE");
            saperion.Setup(s => s.ReadString("TORDEREL MaskControlSetting", "AlternativeFormattingRule", "")).Returns("BELEGNR+\"-\"+");
            saperion.Setup(s => s.ReadString("TORDEREL MaskControlSetting", "DisableBETREFF", "")).Returns("");
            saperion.Setup(s => s.ReadString("TORDEREL MaskControlSetting", "ValidateBetreffOnSave", "")).Returns("");
            var data = new Moq.Mock<PeldeRel.Configuration.Interface.Services.IDmsDataManger>();

            // The configuration tool's part: a work item with the data services that shows the page by its key.
            var root = new WorkItem();
            var tool = root.WorkItems.AddNew<UIWorkItem>();
            tool.Services.Add(saperion.Object);
            tool.Services.Add(data.Object);
            var smartPart = root.Services.Get<Torderel.Framework.PresentationModel.SmartParts.ISmartPartManager>(true)
                .AddNewSmartPart("Betreff", "PeldeRel.Configuration.Presentation.VerschlagwortungskniggeEinstellungenView", tool);
            var view = (PeldeRel.Configuration.Presentation.SettingsViewBase)smartPart.PlatformObject;
            using (var form = new System.Windows.Forms.Form())
            {
                form.Controls.Add(view);
                form.Show();

                var settings = view.Controller.DmsSettingsCollection;
                Assert.IsTrue(bool.Parse(settings["TORDEREL MaskControlSetting.SaveBETREFF"].Value));
                Assert.AreEqual("BELEGNR+\"-\"+", settings["TORDEREL MaskControlSetting.AlternativeFormattingRule"].OriginalValue);
                Assert.IsTrue(settings.ContainsKey("TORDEREL MaskControlSetting.ValidateBetreffOnSave"));
                Assert.AreEqual(0, settings["TORDEREL MaskControlSetting.SaveBETREFF"].IniFile);
            }
        }

        [TestMethod]
        public void ProDiagGlobalSettingsPageSavesTheSubjectSwitchThroughItsSaveAction()
        {
            var plugIns = Path.Combine(work, "PlugIns");
            File.WriteAllText(Path.Combine(plugIns, "Torderel.PeldeRel.DiagPro.PlugIn.xml"), "<plugIn><namespace>Torderel.PeldeRel.DiagPro.PlugIn</namespace></plugIn>");
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", Path.Combine(work, "Settings"));
            try
            {
                // The admin tool's part: its action manager and toolbar (the save source), a workspace, the page by name.
                var root = new UIWorkItem();
                var actions = root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
                var toolbar = root.Items.AddNew<Torderel.Framework.ActionModel.ActionSourceHost>();
                toolbar.AddNewActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings");
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DiagPro.PlugIn");
                using (var form = new System.Windows.Forms.Form())
                {
                    var deck = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
                    form.Controls.Add(deck);
                    form.Show();
                    root.Workspaces.Add(deck, "ProDiag.ToolPage");
                    var page = (Torderel.ProDiag.PlugInInterfaces.IToolPageEntry)root.Services.Get<IWorkItemManager>(true)
                        .GetWorkItem(root, "Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings.GlobalSettingsWorkItem");
                    page.SetWorkspace("ProDiag.ToolPage");
                    page.ActivateEntryPoint();
                    System.Windows.Forms.Application.DoEvents();

                    ((System.Windows.Forms.CheckBox)deck.Controls.Find("chkUseBetreffAuswahl", true).Single()).Checked = true;
                    Descendants(deck).OfType<System.Windows.Forms.Button>().Single().PerformClick();
                }

                var saved = new UIWorkItem().Services.Get<Torderel.Framework.SettingsModel.ISettingsManager>(true).ReadSettings<PeldeRel.Dokumentekorb.Common.GlobalSettings>(
                    "PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", true);
                Assert.IsTrue(saved.UseLegacyBetreff);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", null);
            }
        }

        [TestMethod]
        public void OverviewViewLoadsTheListAndItsBatchPostingButtonSwitchesBatchPosting()
        {
            // 073's tool bar comes from its configuration in the Configuration folder beside the program, its texts from DIBU's resources.
            var root = HostRoot();
            root.Services.Add<Torderel.Framework.PresentationModel.CommandBars.ICommandBarManager>(new Torderel.Framework.PresentationModel.CommandBars.CommandBarManager());
            root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
            var buchen = (IDibuBuchenDms)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, BuchenKey);
            buchen.ContextData = new ContextData { ZmsdNumber = 4711 };
            Receipts(ArchiveDocument("I_BELEG", "0B01", "UNIQUE_DOK_ID=33333333-3333-3333-3333-333333333333", "BELEG_NR=1", "MANDANT_NR=4711"));
            ((WorkItem)buchen).Run();

            // The posting program's part: it shows the overview smart part in its window.
            using (CloseErrorBoxes())
            using (var form = new System.Windows.Forms.Form())
            {
                var view = (System.Windows.Forms.Control)buchen.BelegUebersicht.PlatformObject;
                view.Dock = System.Windows.Forms.DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                Assert.AreEqual(1, Descendants(view).OfType<System.Windows.Forms.ListView>().Single().Items.Count, "the receipt list was not loaded into the view");
                var buttons = Descendants(view).OfType<System.Windows.Forms.ToolStrip>().SelectMany(t => t.Items.Cast<System.Windows.Forms.ToolStripItem>()).ToList();
                var button = buttons.Single(i => i.Name == "PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchen");
                Assert.AreEqual("Belegstapel buchen: aus", button.Text);
                Assert.AreEqual("Einstellungen", buttons.Single(i => i.Name == "PeldeRel.PlugIn.Dibu.Commands.Einstellungen").Text);

                button.PerformClick();

                Assert.IsTrue(buchen.BelegstapelBuchen);
                Assert.AreEqual("Belegstapel buchen: ein", button.Text);
            }
        }

        [TestMethod]
        public void DetailViewShowsTheReceiptFilesWithItsNoteReadOnlyInTheViewer()
        {
            Directory.CreateDirectory(Path.Combine(archive, "files"));
            File.WriteAllText(Path.Combine(archive, "files", "beleg.pdf"), "%PDF");
            Receipts(ArchiveDocument("I_BELEG", "0B05", "UNIQUE_DOK_ID=55555555-5555-5555-5555-555555555555", "BELEG_NR=5", "MANDANT_NR=1", "NOTIZ=Skonto beachten")
                .Replace("</document>", "<document type=\"1\" name=\"beleg.pdf\" file=\"files/beleg.pdf\" format=\"PDF\" /></document>"));
            var root = HostRoot();
            var anzeige = (IDibuAnzeige)root.Services.Get<IWorkItemManager>(true).GetWorkItem(root, "Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Anzeige.DDMS");
            ((WorkItem)anzeige).Run();
            anzeige.ShowBeleg("55555555-5555-5555-5555-555555555555");

            // The accounting program's part: it shows the detail smart part in its window; the viewer package shows the receipt in it.
            using (var form = new System.Windows.Forms.Form())
            {
                var view = (System.Windows.Forms.Control)anzeige.BelegDetail.PlatformObject;
                form.Controls.Add(view);
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                var file = (PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.IViewerItem)Descendants(view).OfType<System.Windows.Forms.ListBox>().Single(c => c.Name == "files").Items.Cast<object>().Single();
                Assert.AreEqual("%PDF", File.ReadAllText(file.FilePath), "the receipt's file is shown in the viewer");
                var note = Descendants(view).OfType<System.Windows.Forms.TextBox>().Single(c => c.Name == "note");
                Assert.AreEqual("Skonto beachten", note.Text);
                Assert.IsTrue(note.ReadOnly);
                Assert.AreEqual("Dokumenteigenschaften", Descendants(view).OfType<System.Windows.Forms.ToolStrip>().Single().Items[0].Text);
            }
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Suite.sln")))
            {
                dir = dir.Parent;
            }

            return dir?.FullName;
        }

        /// <summary>041's first job as the configuration tool reaches it: its data services loaded as a plug-in, the
        /// DMS database found through the config DB (DMS program folder) and the archive client's settings, the document
        /// statuses read from N_DOKU_STATUS with their "1" flags and standard marker.</summary>
        [TestMethod]
        public void ConfigurationDataReadsTheDocumentStatusesOfTheDmsDatabase()
        {
            var client = Directory.CreateDirectory(Path.Combine(work, "dms")).FullName;
            File.WriteAllText(Path.Combine(client, "ubiusers.txt"), Environment.UserName + ";admin\n");
            File.WriteAllText(Path.Combine(client, "saperion.ini"), "[TORDEREL Database]\nDatabase=C:\\TORDEREL\\DATEN\\DMS\\dmsdb.mdf\n");
            File.WriteAllText(Path.Combine(work, "ConfigDB.xml"), "<configDB><component id=\"K0000150\" progPath=\"" + client + "\" /></configDB>");
            Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", Path.Combine(work, "ConfigDB.xml"));
            var path = Environment.GetEnvironmentVariable("PATH");
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(RepoRoot(), "PeldeRel.Configuration.Data", "Database")))
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + server.Port);
                try
                {
                    using (var connection = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=dmsdb.mdf;User ID=sa;Password=x"))
                    {
                        connection.Open();
                        new System.Data.SqlClient.SqlCommand("INSERT INTO N_DOKU_STATUS (DOKU_STATUS_ID, DOKU_STATUS_BEZ, DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI, DOKU_STATUS_STANDARD, DOKU_STATUS_REIHENFOLGE, DOKU_STATUS_NICHTEDITIERBAR, SYSROWID) VALUES "
                            + "(2, 'erledigt', '0', '1', '0', 2, '0', 'b'), (1, 'neu', '1', '0', '1', 1, '1', 'a')", connection).ExecuteNonQuery();
                    }

                    var root = new WorkItem();
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Configuration.Data");
                    // The tool logs in to the archive first (the Windows user, listed in the client's user list).
                    Assert.IsTrue(root.Services.Get<PeldeRel.Configuration.Interface.Services.ISaperionAccessController>(true).UserLogin());
                    var statuses = root.Services.Get<PeldeRel.Configuration.Interface.Services.IDmsDataManger>(true).GetDokumentstatusData();

                    Assert.AreEqual("neu|erledigt", string.Join("|", statuses.Select(s => s.StatusBez)));
                    Assert.AreEqual("a:1:True:False:True", string.Join(":", statuses[0].StatusSysrowid, statuses[0].StatusId, statuses[0].StatusKontext, statuses[0].StatusKoli, statuses[0].StatusNichteditierbar));
                    Assert.IsFalse(statuses[1].StatusKontext);
                    Assert.IsTrue(statuses[1].StatusKoli);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.ConfigDB.File", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        /// <summary>The configuration tool's system manager (041) on a server-only installation: the log path is the
        /// server component's, as the program folder is.</summary>
        [TestMethod]
        public void SystemManagerGivesTheServerLogPathWithoutTheClientComponent()
        {
            File.WriteAllText(Path.Combine(work, "Components.xml"), "<components><component id=\"K0000128\" installed=\"true\" logPath=\"/srv/log\" /></components>");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(work, "Components.xml"));
            try
            {
                Assert.AreEqual("/srv/log", new PeldeRel.Configuration.Data.Services.SystemManager { WorkItem = new WorkItem() }.LogPath);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
            }
        }

        /// <summary>The user's part in the dialog window the framework shows (modal: the run waits for it): once the window
        /// of that name is shown, fill it, then click its OK; a dialog window still open after 10 s is closed.</summary>
        private static System.Windows.Forms.Timer InDialog(string name, Action<System.Windows.Forms.Form> fill)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            System.Windows.Forms.Form shown = null;
            var ticks = 0;
            timer.Tick += (sender, e) =>
            {
                if (shown != null)
                {
                    if (++ticks == 120 && shown.Visible) shown.Close();
                    return;
                }

                shown = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Name == name && f.Visible);
                if (shown == null && ++ticks == 100)
                {
                    System.Windows.Forms.Application.OpenForms.OfType<ShellForm>().ToList().ForEach(f => f.Close());
                }
                else if (shown != null)
                {
                    fill(shown);
                    shown.BeginInvoke((Action)Descendants(shown).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes the error boxes a view shows (modal, they would hold the test).</summary>
        private static System.Windows.Forms.Timer CloseErrorBoxes()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            timer.Start();
            return timer;
        }

        private static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control parent)
            => parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }

    /// <summary>The configuration tool's progress display, modal as the tool's: Show returns when the work closes it.</summary>
    public class HostWaitingManager : PeldeRel.Configuration.Interface.Waiting.IWaitingManager
    {
        public PeldeRel.Configuration.Interface.Waiting.IWaitingProgress AddNewWaitingProgress(Torderel.Framework.PresentationModel.UIWorkItem workItem) => new Progress();

        private sealed class Progress : PeldeRel.Configuration.Interface.Waiting.IWaitingProgress
        {
            private readonly System.Threading.ManualResetEventSlim closed = new System.Threading.ManualResetEventSlim();

            public event EventHandler Canceled;

            public int Maximum { get; set; }

            public string Text { get; set; }

            public bool IsCanceled { get; set; }

            public bool IsQuestionAnswered { get; set; }

            public void PerformStep()
            {
            }

            // A modal dialog pumps the window messages: the worker's completion comes back on this thread.
            public void Show(object owner)
            {
                for (var waited = 0; !closed.IsSet && waited < 60000; waited += 10)
                {
                    System.Windows.Forms.Application.DoEvents();
                    closed.Wait(10);
                }
            }

            public void Close() => closed.Set();

            public void Dispose()
            {
            }
        }
    }
}
