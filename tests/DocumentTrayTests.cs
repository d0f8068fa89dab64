/*
 * Integration tests that drive the document tray's plug-ins through the work-item host. Each test
 * builds a root work item, adds the services a host would supply (Moq mocks or file-backed request
 * handlers), loads plug-ins by key, then calls managers, masks, views or data access and checks
 * what comes back. Test data comes from temporary files whose paths reach the code through
 * process-wide environment variables (Sdd.DataFile, PATH, settings, components and configuration
 * files, the SQL server address). Each test therefore sets these before it creates objects and
 * resets them in finally, and two tests running at once in one process would see each other's
 * values. UI tests show WinForms forms and pump messages with Application.DoEvents so handles and
 * bindings exist before they assert. Private helpers and nested classes build the hosts, mask
 * configurations and small interface implementations that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Extensions.Scanning.Processing.GdPicture;
using PeldeRel.Extensions.Scanning.Workflow;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Contracts;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Dokumentekorb.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.Extenders;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.Validation;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// The document tray's parts: the scan add-on (018/134) and the Diva2 mailbox (013), each loaded by its
    /// plug-in key into a root work item that does the host's part.
    /// </summary>
    [TestClass]
    public class DocumentTrayTests {
        /// <summary>The e-invoice business-partner lookup (117) finds the creditor of a client by its VAT id (given with
        /// its country prefix), leaving out creditors of other clients and deleted ones.</summary>
        [TestMethod]
        public void BusinessPartnerLookupFindsTheClientsCreditorByVatId() {
            // A GUID in the file name keeps runs and leftover files from colliding; the file lives
            // only for this test and is deleted in finally.
            var dataFile = Path.Combine(Path.GetTempPath(), "tray2-ba-" + Guid.NewGuid().ToString("N") + ".xml");
            // Builds one record of browsing "UStIdzuGP": every record carries the same VAT digits,
            // so only the client number, the index state and the partner number (used both as ID
            // and as Geschaeftspartnernummer) tell the records apart.
            Func<string, string, string, string> creditor = (client, state, number) => "<Record Browsing=\"UStIdzuGP\" ID=\"" + number
                + "\"><DEBKRED_EGUSTID>123456789</DEBKRED_EGUSTID><DEBKRED_MANDANTNR>" + client + "</DEBKRED_MANDANTNR><DEBKRED_SATZART>K</DEBKRED_SATZART>"
                + "<SYSINDEXSTATE>" + state + "</SYSINDEXSTATE><Geschaeftspartnernummer>" + number + "</Geschaeftspartnernummer></Record>";
            // Three creditors share the VAT digits: 70001 belongs to client 2000, 70002 to client
            // 1000 but with a non-zero SYSINDEXSTATE, and 70003 to client 1000 with state 0, so a
            // lookup for client 1000 has exactly one record it may return.
            File.WriteAllText(dataFile, "<Sdd>" + creditor("2000", "0", "70001") + creditor("1000", "65001", "70002") + creditor("1000", "0", "70003") + "</Sdd>");
            // The file-based request handler built below gets its records from the file this
            // variable names, so the variable must be set before the data access is created and
            // read.
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                // The data access receives a file request handler and a request helper, so no
                // service call is made; every answer comes from the data file written above.
                var ba = new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsBaDataAccess(
                    new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(), new Torderel.Sdd.Data.ClientInterfaces.RequestHelper());

                // The VAT id is passed with a lower-case country prefix while the records hold
                // only the digits, so the lookup has to match the digits behind the prefix; 70001
                // (other client) and 70002 (non-zero state) are passed over, leaving 70003.
                Assert.AreEqual("70003", ba.ReadBusinessPartnerFromDmsMasterData("1000", "de123456789"));
                // Client 3000 has no creditor at all, and the lookup answers with null rather than
                // an empty string or an exception; the upper-case prefix here also checks that the
                // prefix's case does not matter.
                Assert.IsNull(ba.ReadBusinessPartnerFromDmsMasterData("3000", "DE123456789"));
            } finally {
                // Setting the variable to null removes it from the process, so later tests do not
                // read a file that finally is about to delete; finally also runs when an assertion
                // above fails.
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>The plug-in's login wait (069) for a caller that asks for no group check (the index data provider
        /// reading the current user): a logged-in user outside the DMS groups passes, and no message is shown.</summary>
        [TestMethod]
        public void LoginWaitWithoutGroupCheckPassesALoggedInUserOutsideTheGroups() {
            // A Moq mock of the archive access controller stands for the archive connection; only
            // the two members the login wait reads are set up.
            var archive = new Mock<Torderel.PeldeRel.Data.Saperion.ISaperionAccessController>();
            archive.Setup(a => a.IsUserLogged).Returns(true);
            // The user is outside the DMS groups, so any group check would fail; the test shows
            // that the check is skipped, not that it passes.
            archive.Setup(a => a.IsCurrentUserMemberOfGroups()).Returns(false);
            // The message manager mock records calls so the test can prove no message is shown.
            var messages = new Mock<Torderel.Framework.Messages.IMessageManager>();

            // The last argument false asks for no group check, so the logged-in flag alone decides
            // and the result is true; the new UIWorkItem serves as the owner any message would be
            // shown for.
            Assert.IsTrue(ISaperionAccessControllerExtension.WaitForLogInAndShowMessage(archive.Object, messages.Object, new UIWorkItem(), false));
            // Any Show call, whatever owner, message id or parameters, would fail the test: the
            // passing path must stay silent.
            messages.Verify(m => m.Show(It.IsAny<WorkItem>(), It.IsAny<string>(), It.IsAny<object[]>()), Times.Never());
        }

        /// <summary>The pick lists' grid helpers (071): a number typed with leading zeros finds its cell, a search ignores
        /// case and umlauts, and case-file numbers sort by year and number before their office part.</summary>
        [TestMethod]
        public void PickListGridHelpersMatchTypedTextAndSortCaseFileNumbers() {
            // The comparers are reached through the assembly of a type that can be named, so they
            // can be created by their full names below without referring to them at compile time.
            var library = typeof(Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfoAttribute).Assembly;
            // GetType returns null for a wrong name, and CreateInstance then throws, so a renamed
            // comparer fails the test here; the types need a public parameterless constructor for
            // this call.
            Func<string, object> create = name => Activator.CreateInstance(library.GetType("Torderel.PeldeRel.DocTrayPlugIn.Presentation." + name));
            var startsWith = (Torderel.Framework.Windows.Controls.AbstractGridCellTextComparer)create("StartsWithGridCellTextComparer");
            var contains = (Torderel.Framework.Windows.Controls.AbstractGridCellTextComparer)create("ContainsGridCellTextComparer");

            // A score of 0 means a match: the typed "00042" finds the cell "42", so leading zeros
            // of the typed text are not compared.
            Assert.AreEqual(0m, startsWith.Compare(new Torderel.Framework.Windows.Controls.GridCell("42"), "00042").Score);
            // decimal.MaxValue means no match: "142" contains "42" but does not start with it, so
            // the starts-with comparer rejects it.
            Assert.AreEqual(decimal.MaxValue, startsWith.Compare(new Torderel.Framework.Windows.Controls.GridCell("142"), "42").Score);
            // "MULLER" matches "Müller" in the contains comparer: case is ignored and the umlaut
            // compares as its base letter.
            Assert.AreEqual(0m, contains.Compare(new Torderel.Framework.Windows.Controls.GridCell("Steuerbüro Müller"), "MULLER").Score);

            // The comparer is used through the non-generic IComparer so Array.Sort can hand it the
            // GridCell objects directly.
            var lawfiles = (System.Collections.IComparer)create("LawfileNumberSortComparer");
            // The three values are built so that the expected order differs from both plain string
            // order and order by the first segment.
            var cells = new[] { "000012-0005/003:07", "000009-0005/003:09", "000001-0001/002:99" }
                .Select(v => new Torderel.Framework.Windows.Controls.GridCell(v)).ToArray();
            // Array.Sort with an IComparer passes whole GridCell objects, so the comparer has to
            // read each cell's value itself.
            Array.Sort(cells, lawfiles);
            // Trace of the expected order: the value with second segment 0001 comes first although
            // it ends in 99; the other two share "0005/003", and their order follows the last
            // segment, 07 before 09, even though their first segments (12 and 9) would order them
            // the other way.
            CollectionAssert.AreEqual(new[] { "000001-0001/002:99", "000012-0005/003:07", "000009-0005/003:09" }, cells.Select(c => (string)c.Value).ToArray());
        }

        /// <summary>The tray's extended tooltip (071) puts a word wider than a whole row, such as a long path, on a row of
        /// its own and goes on with the next word, instead of wrapping it again and again.</summary>
        [TestMethod]
        [Timeout(60000)]
        public void ExtendedTooltipPutsAWordWiderThanARowOnARowOfItsOwn() {
            // The tooltip is added to a form so it has a parent to lay out in; the Timeout
            // attribute ends the test after a minute if laying out the long word never finishes.
            using (var form = new System.Windows.Forms.Form())
            using (var tooltip = new Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsExtendedTooltip.DmsExtendedTooltip(null)) {
                form.Controls.Add(tooltip);
                // A word of 128 characters with no spaces, far wider than any row of the tooltip.
                var path = @"C:\Daten\" + new string('x', 120) + ".pdf";
                // Both lists are empty, so the content has no links and only the words of the text
                // are laid out.
                tooltip.SetTooltipContent("Datei " + path + " fehlt", new List<string>(), new List<System.Windows.Forms.LinkLabelLinkClickedEventHandler>());

                // Single throws if the tooltip's control tree changes shape, so the test also pins
                // down that the words sit in one FlowLayoutPanel inside the tooltip's only child
                // control.
                var panel = tooltip.Controls.Cast<System.Windows.Forms.Control>().Single().Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single();
                // Controls with empty text are left out before the comparison, so only the word
                // controls count: the long path appears once, as a whole, between its neighbours.
                CollectionAssert.AreEqual(new[] { "Datei", path, "fehlt" }, panel.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text).Where(t => t != "").ToArray());
            }
        }

        /// <summary>The plug-in's DMS lookups (117) read the data service's element collections (here the Sdd stand-in's
        /// data file): a client by number comes after the empty first entry, and the folders of one area are picked from
        /// the whole folder list, which the second call takes from the cache.</summary>
        [TestMethod]
        public void DmsLookupsReadClientsAndTheFoldersOfAnAreaFromTheDataService() {
            // The data file holds clients and folders for the DMS data access built below; a GUID
            // keeps it unique to this run.
            var dataFile = Path.Combine(Path.GetTempPath(), "tray2-dms-" + Guid.NewGuid().ToString("N") + ".xml");
            // Two clients and two folders; each folder names its area through Link_ID, so B1 and
            // B2 each have exactly one folder.
            File.WriteAllText(dataFile, "<Sdd>"
                + "<Record Browsing=\"Mandant\" ID=\"m1\" Number=\"1000\" Description=\"Kanzlei Eins\"/>"
                + "<Record Browsing=\"Mandant\" ID=\"m2\" Number=\"2000\" Description=\"Kanzlei Zwei\"/>"
                + "<Record Browsing=\"Ordner\" ID=\"o1\" Description=\"Steuern\" Link_ID=\"B1\"/>"
                + "<Record Browsing=\"Ordner\" ID=\"o2\" Description=\"Personal\" Link_ID=\"B2\"/></Sdd>");
            // Set before the request handler is created and used, as in the other tests reading
            // this file.
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                // The data access gets the file handler, a collection access and a plain WorkItem;
                // the null argument is passed as the test finds it sufficient.
                var dms = new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsDataAccess(
                    new Torderel.Sdd.Data.ClientInterfaces.DataObjectCollectionAccess(),
                    new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(), new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(),
                    null, new WorkItem());

                // Clients are read by number: only 2000 may come back, besides the empty first
                // entry.
                var clients = dms.ReadMandant("2000");
                // The projection adds ":Description" only for entries with an ID, so the empty
                // first entry shows as "" and client 2000 as "2000:Kanzlei Zwei"; client 1000 must
                // not be in the list.
                CollectionAssert.AreEqual(new[] { "", "2000:Kanzlei Zwei" }, clients.Select(c => c.Number + (c.ID == "" ? "" : ":" + c.Description)).ToList());

                // Filtering out the empty-ID entry leaves the folders of area B1, which is only
                // the folder linked to B1.
                Assert.AreEqual("Steuern", string.Join(",", dms.ReadOrdner("B1").Where(o => o.ID != "").Select(o => o.Description)));
                // The data file is deleted before the second read: if ReadOrdner went back to the
                // file, area B2 would find nothing, so "Personal" below proves that the whole
                // folder list from the first call was cached and is filtered in memory.
                File.Delete(dataFile);
                // Same filtering as above, now for area B2, served without the data file.
                Assert.AreEqual("Personal", string.Join(",", dms.ReadOrdner("B2").Where(o => o.ID != "").Select(o => o.Description)));
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                // File.Delete does not throw when the file is already gone, so this cleanup also
                // works after the delete inside the try.
                File.Delete(dataFile);
            }
        }

        /// <summary>The DMS lookups' ACL reads (117) ask the data service for each user's rights: a second user's folders
        /// do not come from the list read for the first.</summary>
        [TestMethod]
        public void DmsAclFolderReadsGiveEachUserTheFoldersOfHisRights() {
            // The ACL data file lives only for this test.
            var dataFile = Path.Combine(Path.GetTempPath(), "tray2-acl-" + Guid.NewGuid().ToString("N") + ".xml");
            // Both folders belong to area B1 and differ only in their ACL value, (7) or (8), so
            // the user id alone decides which folder a read returns.
            File.WriteAllText(dataFile, "<Sdd>"
                + "<Record Browsing=\"OrdnerAcl\" ID=\"o1\" Description=\"Steuern\" Link_ID=\"B1\" MultiValsAcl=\"(7)\"/>"
                + "<Record Browsing=\"OrdnerAcl\" ID=\"o2\" Description=\"Personal\" Link_ID=\"B1\" MultiValsAcl=\"(8)\"/></Sdd>");
            // Set before the data access is created and read, as in the other file-based tests.
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var dms = new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsDataAccess(
                    new Torderel.Sdd.Data.ClientInterfaces.DataObjectCollectionAccess(),
                    new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(), new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(),
                    null, new WorkItem());

                // User 7 gets only the folder whose ACL names 7.
                Assert.AreEqual("Steuern", string.Join(",", dms.ReadOrdnerAcl("B1", "7").Where(o => o.ID != "").Select(o => o.Description)));
                // A second read for the same area with user 8 must not reuse the list read for
                // user 7, or it would return the first folder again.
                Assert.AreEqual("Personal", string.Join(",", dms.ReadOrdnerAcl("B1", "8").Where(o => o.ID != "").Select(o => o.Description)));
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>A case file (117) whose answer holds an empty assignment is read, and its number shows a location
        /// below 10 with two digits.</summary>
        [TestMethod]
        [Timeout(60000)]
        public void CaseFileWithAnEmptyAssignmentIsReadAndShowsItsOneDigitLocation() {
            // The mocked handler answers every request with the same XML, so the test does not
            // depend on what the case-file read asks for.
            var handler = new Mock<Torderel.Sdd.Data.ClientInterfaces.IRequestHandler>();
            // The answer holds one case file with location 5 and an assignment list with one empty
            // assignment element, which the read must accept instead of failing on it.
            handler.Setup(h => h.Execute(It.IsAny<Torderel.Sdd.Data.ClientInterfaces.Request>())).Returns(new Torderel.Sdd.Data.ClientInterfaces.XmlResponse(
                System.Xml.Linq.XDocument.Parse("<Response><Akte><RegisterNr>124000123</RegisterNr><StandortO>5</StandortO></Akte><AktenAuftraege><AktenAuftrag/></AktenAuftraege></Response>")));
            // The data access gets a fresh WorkItem, the mocked handler and a real request helper.
            var phantasy = new Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy.PhantasyDataAccess(new WorkItem(), handler.Object, new Torderel.Sdd.Data.ClientInterfaces.RequestHelper());

            // The GUID is random because the mocked handler ignores it; the location 5 appears as
            // "05" after the colon, padded to two digits. The Timeout attribute ends the test
            // after a minute if the read hangs.
            Assert.AreEqual("000123-2024/000:05", phantasy.ReadLawFile(Guid.NewGuid()).FormattedRegisterNumber);
        }

        /// <summary>The tray start in scan mode asks the app launcher for program 710 with the scan switch and the
        /// enterprise number; a firm number of 0 is left out.</summary>
        [TestMethod]
        public void DocTrayStartAsksTheAppLauncherForTheTrayInScanMode() {
            // The root work item plays the host, which supplies the service bus the start path
            // calls.
            var root = new UIWorkItem();
            // Filled by the mock's callback, so the assertions can inspect what the start sent.
            VGSInfo request = null;
            string process = null;
            var bus = new Mock<ITorderelServiceBus>();
            // The callback stores the process name and the payload (cast to VGSInfo, which throws
            // and fails the test if another type is sent); the answer is a success acknowledgement
            // so the start continues on its normal path.
            bus.Setup(b => b.ExecuteProcessSynchron(It.IsAny<string>(), It.IsAny<object>()))
               .Callback<string, object>((p, d) => { process = p; request = (VGSInfo)d; })
               .Returns(new Acknowledgement { MessageType = AcknowledgeType.Success });
            // Registered on the root so the start work item created below finds the bus as a
            // service.
            root.Services.Add(bus.Object);
            // Loading the plug-in key registers the start work item type that the work item
            // manager hands out below.
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Extensions.Scanning");

            // Arguments: scan mode on, firm number 0, enterprise number 5, and null for the last
            // parameter.
            root.Services.Get<IWorkItemManager>(true).GetWorkItem<IDocTrayStartWorkItem>(root).RunDocTrayAsApplication(true, 0, 5, null);

            // The synchronous process call names the app launcher work item by its full type name.
            Assert.AreEqual(typeof(AppLauncherWorkItem).FullName, process);
            // Single fails the test if the request targets more or fewer than one component; the
            // expected component id is fixed.
            Assert.AreEqual("K0005210", request.Productivity.TargetProductivities.Single().CompId);
            // AreEquivalent ignores order but not count: exactly the scan switch and the
            // enterprise number are sent, so no parameter is sent for firm number 0.
            CollectionAssert.AreEquivalent(new[] { "AdditionalInfo=/ScanStart=1", "EnterpriseNumber=5" },
                request.Parameters.Select(p => p.Key + "=" + p.Value).ToList());
        }

        /// <summary>The tray started by the app launcher for scanning: its start parameters (the launcher's AdditionalInfo
        /// "/ScanStart=1", as the scan add-on asks for it) tell the start for scanning; other parameters do not.</summary>
        [TestMethod]
        public void TrayStartParametersTellTheStartForScanning() {
            // A plain WorkItem is enough here: the start parameters manager needs no UI.
            var root = new WorkItem();
            // Loading the business plug-in key registers the start parameters manager used below.
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Business");
            var start = root.Services.Get<PeldeRel.Dokumentekorb.Business.IDocTrayStartParametersManager>(true);

            // Without "AdditionalInfo" the start is not a scan start, even with an enterprise
            // number given; the first argument is null.
            start.Init(null, new Dictionary<string, string> { { "EnterpriseNumber", "5" } });
            Assert.IsFalse(start.ScanStart);
            // Init on the same manager replaces the earlier parameters; "/ScanStart=1" under
            // AdditionalInfo turns the scan start on, and the random AppId shows that other keys
            // beside it do not matter.
            start.Init(null, new Dictionary<string, string> { { "AdditionalInfo", "/ScanStart=1" }, { "AppId", Guid.NewGuid().ToString() } });
            Assert.IsTrue(start.ScanStart);
        }

        /// <summary>Without a scanner (TWAIN or WIA) the scan layer lists no source and opens none.</summary>
        [TestMethod]
        public void ScanLayerFindsNoScannerOnThisMachine() {
            // The using disposes the scan layer at the end; the test expects a machine without
            // scanner drivers.
            using (var scan = new ScanGdPicture()) {
                // No TWAIN or WIA source means an empty list, not null or an exception.
                Assert.AreEqual(0, scan.GetSources().Count);
                // Opening with no source fails by returning false rather than throwing.
                Assert.IsFalse(scan.Open());
            }
        }

        /// <summary>The scan source dialog (134): a selection cleared in the list turns OK off again, so OK cannot close
        /// the dialog without a source.</summary>
        [TestMethod]
        public void ScanSourceDialogTurnsOkOffWhenTheSelectionIsCleared() {
            // Two sources of the same driver type, so only their ids and names differ.
            var flatbed = new PeldeRel.Extensions.Scanning.Processing.Interface.ScanSource("1", "Flachbett", PeldeRel.Extensions.Scanning.Processing.Interface.ScanSourceDrivertyp.GdPictureTwain);
            var feeder = new PeldeRel.Extensions.Scanning.Processing.Interface.ScanSource("2", "Einzug", PeldeRel.Extensions.Scanning.Processing.Interface.ScanSourceDrivertyp.GdPictureTwain);
            using (var dialog = new ScanSourceSelector()) {
                // Find searches recursively by control name; Single fails the test if the dialog's
                // OK button is renamed or doubled.
                var ok = dialog.Controls.Find("btnOK", true).Single();
                var list = (System.Windows.Forms.ListView)dialog.Controls.Find("lvSource", true).Single();
                // Mono's list reports its selection once its window exists, as it does while the dialog is shown.
                Assert.AreNotEqual(IntPtr.Zero, list.Handle);
                // The flatbed is handed in as the current source, so the list starts with a
                // selection and OK is enabled.
                dialog.SetData(new List<PeldeRel.Extensions.Scanning.Processing.Interface.ScanSource> { flatbed, feeder }, flatbed);
                Assert.IsTrue(ok.Enabled);

                // Clearing the selected item raises the list's selection change, the only event
                // the dialog can react to here.
                list.SelectedItems[0].Selected = false;

                // With nothing selected OK is off, so the dialog cannot be closed by OK without a
                // source.
                Assert.IsFalse(ok.Enabled);
            }
        }

        /// <summary>Scan properties (134) given the file prefix before the folder, as in an object initializer: the
        /// folder's highest number of that prefix is the counter to go on from.</summary>
        [TestMethod]
        public void ScanPropertiesTakeTheFilePrefixBeforeTheFolder() {
            // A fresh empty folder, so the only numbered file is the one written below.
            var folder = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try {
                // An empty file is enough: only its name, prefix "brief" and number 3, is read.
                File.WriteAllBytes(Path.Combine(folder, "brief3.tif"), new byte[0]);
                // The initializer assigns FileName before Path, so the counter has to be found
                // when Path is set, with the prefix already known.
                var properties = new PeldeRel.Extensions.Scanning.Processing.Interface.ScanProperties { FileName = "brief", Path = folder };
                // The highest number of the prefix in the folder, 3 from "brief3.tif", is the
                // counter to go on from.
                Assert.AreEqual(3, properties.FileCounterBegin);
            }
            finally {
                // Recursive delete removes the folder together with the test file.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Two offline test mailbox folders whose metadata names no file do not stop the read: each counts as an
        /// error, and the mailbox's other document still comes into the import folder.</summary>
        [TestMethod]
        public void DivaDataProviderReportsMailboxDocumentsWithoutFileAndReadsTheOthers() {
            // Three folders with the "Diva2_" prefix, each made unique by a GUID, so other mailbox
            // folders on the machine keep their names and this test can remove its own.
            var samples = new[] { "a", "b", "c" }.Select(n => Path.Combine(OfflineTestHelper.TestResourcesDirectoryPath, "Diva2_" + n + Guid.NewGuid().ToString("N"))).ToArray();
            // The import folder is only a path here; whether it exists after the run is checked
            // before it is deleted.
            var inbox = Path.Combine(Path.GetTempPath(), "diva-in-" + Guid.NewGuid().ToString("N"));
            // Remembered before anything is created: only if this test creates the resources
            // directory does it delete the whole directory at the end.
            var createdRoot = !Directory.Exists(OfflineTestHelper.TestResourcesDirectoryPath);
            try {
                foreach (var sample in samples) {
                    Directory.CreateDirectory(sample);
                    // All three metadata files start without "filename" (and without "date"), so
                    // each would count as a document without a file.
                    File.WriteAllText(Path.Combine(sample, "metatData.json"), "{\"tax-type\":\"ESt\",\"type\":\"Bescheid\",\"year\":2025,\"master-client-number\":\"10001\"}");
                }
                // The third folder's metadata is rewritten with a date and a file name, so it
                // alone names a file.
                File.WriteAllText(Path.Combine(samples[2], "metatData.json"),
                    "{\"tax-type\":\"ESt\",\"type\":\"Bescheid\",\"year\":2025,\"master-client-number\":\"10001\",\"date\":\"2026-03-01\",\"filename\":\"Bescheid.pdf\"}");
                // Five fixed bytes make the named file; their content is not checked in this test.
                File.WriteAllBytes(Path.Combine(samples[2], "Bescheid.pdf"), new byte[] { 37, 80, 68, 70, 45 });
                var root = new WorkItem();
                // The mocked import folder manager names the temporary inbox as the only import
                // folder, the place the provider transfers files to.
                var folders = new Mock<IImportFolderManager>();
                folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = inbox } });
                root.Services.Add(folders.Object);
                // Loading the mailbox plug-in key registers the data provider extender fetched
                // below.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Communication.Diva2.Business");

                // ProvideData is called with null and returns the transferred files and the errors
                // of the whole read.
                var result = root.Services.Get<IDivaDataProviderExtender>(true).ProvideData(null);

                // Single fails if more or fewer than one file is transferred: only the folder
                // naming a file yields one.
                Assert.AreEqual("Bescheid.pdf", Path.GetFileName(result.TransferredFiles.Single()));
                // Exactly two errors end with " has no file." (ordinal comparison); the joined
                // error list is the failure message, so a failing run shows every error.
                Assert.AreEqual(2, result.Errors.Count(e => e.EndsWith(" has no file.", StringComparison.Ordinal)), string.Join("; ", result.Errors));
            }
            finally {
                // Each sample folder is removed with its contents, whether or not the assertions
                // passed.
                foreach (var sample in samples) {
                    Directory.Delete(sample, true);
                }
                // The resources directory is removed only if this test created it, so a machine's
                // own mailbox folders stay.
                if (createdRoot) {
                    Directory.Delete(OfflineTestHelper.TestResourcesDirectoryPath, true);
                }
                // Deleted only if it exists, since the inbox may never have been created.
                if (Directory.Exists(inbox)) {
                    Directory.Delete(inbox, true);
                }
            }
        }

        /// <summary>The Diva2 data provider reads the offline test mailbox (a Diva2_* folder with metatData.json and the
        /// file it names) into the tray's import folder.</summary>
        [TestMethod]
        public void DivaDataProviderBringsTheTestMailboxDocumentIntoTheImportFolder() {
            // One mailbox folder made unique by a GUID, inside the offline resources directory the
            // provider reads.
            var sample = Path.Combine(OfflineTestHelper.TestResourcesDirectoryPath, "Diva2_" + Guid.NewGuid().ToString("N"));
            // The temporary import folder is named here and only deleted below if it exists.
            var inbox = Path.Combine(Path.GetTempPath(), "diva-in-" + Guid.NewGuid().ToString("N"));
            // Remembered before the sample folder's creation, which also creates missing parents.
            var createdRoot = !Directory.Exists(OfflineTestHelper.TestResourcesDirectoryPath);
            try {
                Directory.CreateDirectory(sample);
                // The metadata names "Bescheid.pdf", the file written next to it.
                File.WriteAllText(Path.Combine(sample, "metatData.json"),
                    "{\"tax-type\":\"ESt\",\"type\":\"Bescheid\",\"year\":2025,\"master-client-number\":\"10001\",\"date\":\"2026-03-01\",\"filename\":\"Bescheid.pdf\"}");
                // Five fixed bytes, compared byte for byte with the transferred file below.
                File.WriteAllBytes(Path.Combine(sample, "Bescheid.pdf"), new byte[] { 37, 80, 68, 70, 45 });
                var root = new WorkItem();
                var folders = new Mock<IImportFolderManager>();
                // The provider transfers into the import folder this mocked manager names.
                folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = inbox } });
                root.Services.Add(folders.Object);
                // Loading the mailbox plug-in key registers the data provider extender fetched
                // below.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Communication.Diva2.Business");

                // ProvideData is called with null, as in the test above.
                var result = root.Services.Get<IDivaDataProviderExtender>(true).ProvideData(null);

                // The file is picked by the start of its name, so other mailbox folders present on
                // the machine may transfer files too without failing the test; Single still fails
                // if two transferred files start with "Bescheid".
                var file = result.TransferredFiles.Single(f => Path.GetFileName(f).StartsWith("Bescheid", StringComparison.Ordinal));
                // The transferred file holds the same five bytes as the file in the mailbox
                // folder.
                CollectionAssert.AreEqual(new byte[] { 37, 80, 68, 70, 45 }, File.ReadAllBytes(file));
            }
            finally {
                // The whole resources directory is removed only when this test created it;
                // otherwise only its own sample folder.
                Directory.Delete(createdRoot ? OfflineTestHelper.TestResourcesDirectoryPath : sample, true);
                if (Directory.Exists(inbox)) {
                    Directory.Delete(inbox, true);
                }
            }
        }

        /// <summary>Dokumentenkorb.exe (047) started from its exe: its shell work item finds the tray's main work item by
        /// name and runs it, which sets the Diva2 data provider going.</summary>
        [TestMethod]
        public void DokumentenkorbExeRunsTheTrayWorkItemInItsShell() {
            // The search starts at the test's base directory and walks up to the folder holding
            // Suite.sln, the repository's root.
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "Suite.sln"))) {
                root = root.Parent;
            }

            // The exe is taken from the Debug net48 build output, so that build must exist before
            // the test runs.
            var exe = Path.Combine(root.FullName, "PeldeRel.Dokumentekorb", "bin", "Debug", "net48", "Dokumentenkorb.exe");
            // A unique trace file for the started process, read while it runs and deleted at the
            // end.
            var log = Path.Combine(Path.GetTempPath(), "dko-" + Guid.NewGuid().ToString("N") + ".log");
            // Type.GetType("Mono.Runtime") is non-null only under Mono; there the exe is started
            // through "mono" with the quoted exe path as first argument.
            var mono = Type.GetType("Mono.Runtime") != null;
            // "-splash:no" is passed to the exe; the working directory is the exe's folder so
            // files it looks up relative to it are found.
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "-splash:no") {
                UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe)
            };
            // Under Mono this variable makes file paths match regardless of case and separator
            // style; on .NET it has no effect.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The trace goes to the temporary log that the loop below polls.
            start.EnvironmentVariables["Torderel.Framework.TraceFile"] = log;
            // "Information" is enough for the provider's start and end lines to appear in the log.
            start.EnvironmentVariables["Torderel.Framework.TraceLevel"] = "Information";
            using (var tray = Process.Start(start)) {
                try {
                    // The provider ends its read with "ProvideData: Ende ..." or, where it failed, "ProvideData: Exception...".
                    for (var i = 0; i < 240 && !(File.Exists(log) && File.ReadAllText(log).Contains("ProvideData: E")); i++) {
                        Thread.Sleep(500);
                    }

                    // Asserted after the loop ends by either ending or by timeout: the provider's
                    // read must at least have started inside the exe's shell.
                    StringAssert.Contains(File.ReadAllText(log), "ProvideData: Starte ExecuteWorkflowRead");
                }
                finally {
                    // The exe keeps running after the read, so the test ends it; HasExited guards
                    // against killing a process that already stopped.
                    if (!tray.HasExited) {
                        tray.Kill();
                    }

                    // File.Delete does not throw if the log was never written.
                    File.Delete(log);
                }
            }
        }

        /// <summary>The tray's main work item creates the automation extender named by the entry-point state and runs
        /// it; 133's PEA manager finds it in the work-item tree and reports the automation on.</summary>
        [TestMethod]
        public void TrayWorkItemStartsTheNamedAutomationExtenderForThePeaManager() {
            // The root work item is the parent in whose tree the PEA manager looks for the
            // automation extender.
            var root = new UIWorkItem();
            // Both plug-in keys are loaded: the business key for the tray's main work item, the
            // office key for the PEA manager.
            var plugIns = root.Services.Get<IPlugInManager>(true);
            plugIns.LoadPlugIn("PeldeRel.Dokumentekorb.Business");
            plugIns.LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
            // Registers the nested AutomationExtenderDouble under a name in the type catalog, so
            // the tray can create it from that name.
            root.Services.Get<ITypeCatalog>(true).Register("Tests.AutomationExtender", typeof(AutomationExtenderDouble));
            // The state entry names the catalog entry; the tray reads it when it runs and creates
            // the extender it names.
            root.State["PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint"] = "Tests.AutomationExtender";

            // Added under the root, so the extender the tray creates lies in the work-item tree
            // the PEA manager searches.
            var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
            // Run creates and starts the named automation extender.
            tray.Run();

            // The tray holds an instance of exactly the type registered under the name in the
            // state.
            Assert.IsInstanceOfType(tray.AutomationExtender, typeof(AutomationExtenderDouble));
            // AutomationExtenderDouble reports Enabled as true, and the PEA manager finds it
            // through the tree and reports automation on.
            Assert.IsTrue(root.Services.Get<IPeaManager>(true).IsPeaAutomationEnabled());
        }

        /// <summary>The masks' subject check (133): a subject of 255 characters is rejected and the message gets its
        /// length and how much to cut.</summary>
        [TestMethod]
        public void SubjectCheckRejectsMoreThan254CharactersWithMessageParameters() {
            // 255 characters, one more than the 254 the check allows.
            var topic = new TopicValidatorExtender { ObjectToValidate = new string('x', 255) };
            // The event args carry the extender to check, an empty context and the result the
            // check writes into.
            var e = new CustomValidationEventArgs(new IExtender[] { topic }, new ExtenderContext(), new ValidationResult());

            // The test passes itself as sender; the check reads the subject from the extender in
            // the args.
            new CustomIndexDataValidator().CheckTopic(this, e);

            Assert.IsFalse(e.IsValid);
            // The message parameters are stored in the result under the message's key as a string
            // array.
            var parameters = (string[])e.ValidationResult.AdditionalValues["MessageParamsDKO10072"];
            // First parameter: the subject's length, 255.
            Assert.AreEqual("255", parameters[0]);
            // Third parameter: how much to cut, 255 − 254 = 1 character; the second parameter is
            // not checked here.
            StringAssert.Contains(parameters[2], " 1 Zeichen");
        }

        /// <summary>The invoice-number check (133) gives its answer for an empty invoice number too: no valid number.</summary>
        [TestMethod]
        public void InvoiceNumberCheckRejectsAnEmptyInvoiceNumber() {
            // A null value stands for an empty invoice number.
            var check = new Torderel.PeldeRel.DocTrayPlugIn.Business.Validator.Company.InvoiceNumberValidatorExtender { ObjectToValidate = null };
            var e = new CustomValidationEventArgs(new IExtender[] { check }, new ExtenderContext(), new ValidationResult());

            // The method is called by its name as it stands, with the test as sender.
            new CustomIndexDataValidator().CheckInvocieNumberValid(this, e);

            // An empty number is an answer too: the check marks the args as not valid.
            Assert.IsFalse(e.IsValid);
        }

        /// <summary>The company mask's invoice-check configuration (133) reads the account kind from the archive
        /// client's settings through the archive access (the user's SYS1.INI missing here): SACHKONTO_NR is a nominal
        /// account.</summary>
        [TestMethod]
        public void CompanyConfigurationReadsTheAccountKindFromTheArchiveSettings() {
            // A unique folder holds the archive client's files; it is put at the front of PATH
            // below.
            var folder = Path.Combine(Path.GetTempPath(), "DocumentTrayTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The user list names the current user, so the archive access accepts this user.
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            // The settings file names SACHKONTO_NR as the booking account kind in the
            // invoice-check section.
            File.WriteAllText(Path.Combine(folder, "saperion.ini"), "[TORDEREL Rechnungspruefung.Buchung]\nKonto=SACHKONTO_NR\n");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepending with Path.PathSeparator (';' on Windows, ':' elsewhere) makes this folder
            // the first one searched.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try {
                var root = new WorkItem();
                // Loading the office plug-in key registers the company configuration manager read
                // below.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");

                // SACHKONTO_NR from the settings maps to the nominal account option.
                Assert.AreEqual(AccountOption.Sachkonto, root.Services.Get<ICompanyConfigurationManager>(true).Account);
            }
            finally {
                // The saved PATH is restored before the folder is deleted, so no later lookup
                // searches a removed folder.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The tray plug-in's token "dms.databasePath" (133): without the user's SYS1.INI it comes from the archive
        /// client's settings ([TORDEREL Database] Database) through the archive access.</summary>
        [TestMethod]
        public void DatabasePathTokenComesFromTheArchiveSettings() {
            // Same arrangement as above: a folder with the user list and the archive settings, put
            // first on PATH.
            var folder = Path.Combine(Path.GetTempPath(), "DocumentTrayTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            // The database section names the path the token should return.
            File.WriteAllText(Path.Combine(folder, "saperion.ini"), "[TORDEREL Database]\nDatabase=/data/dms/DMS.MDF\n");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this folder's settings are found before any other.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try {
                var root = new WorkItem();
                // Loading the office plug-in key makes the archive access the token provider reads
                // from available.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");

                // TryResolve returns true for a known token and hands the value out; both context
                // arguments are null.
                Assert.IsTrue(new DokumentekorbTokenProvider(root).TryResolve("dms.databasePath", null, null, out var value));
                // The value is the Database entry as written, unchanged.
                Assert.AreEqual("/data/dms/DMS.MDF", value);
            }
            finally {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The tray's ini file (069): deleting an entry of one section leaves the entry of that name in the other
        /// sections.</summary>
        [TestMethod]
        public void IniFileDeletesTheEntryOfTheNamedSectionOnly() {
            // A unique ini file, deleted in finally.
            var file = Path.Combine(Path.GetTempPath(), "DocumentTrayTests." + Guid.NewGuid().ToString("N") + ".ini");
            // A leading comment line and two sections that both hold a "Pfad" entry; the first has
            // spaces around '='.
            File.WriteAllText(file, "; Pfade\n[Scanner]\nPfad = /scan\n[Import]\nPfad=/import\n");
            try {
                // The ini file is opened on the path; nothing is read or written until the calls
                // below.
                var ini = new PeldeRel.Dokumentekorb.Base.IniFile(file);

                // Deletes only the entry of the "Scanner" section.
                ini.DeleteSetting("Scanner", "Pfad");

                // The deleted entry reads as null, not as an empty string.
                Assert.IsNull(ini.ReadSetting("Scanner", "Pfad"));
                // The entry of the same name in the other section is still there with its value.
                Assert.AreEqual("/import", ini.ReadSetting("Import", "Pfad"));
                // The rewrite keeps the comment line at the top of the file.
                StringAssert.StartsWith(File.ReadAllText(file), "; Pfade");
            }
            finally {
                File.Delete(file);
            }
        }

        /// <summary>The tray's ini file (069): writing an entry replaces the one the reader finds, whatever the case of
        /// section and key and the spaces around '=', and the file stays Windows-1252 as the reader reads it.</summary>
        [TestMethod]
        public void IniFileWriteReplacesTheEntryTheReaderFinds() {
            var file = Path.Combine(Path.GetTempPath(), "DocumentTrayTests." + Guid.NewGuid().ToString("N") + ".ini");
            // Written in Windows-1252 with a lower-case section name, spaces around the first '='
            // and an umlaut in a value.
            File.WriteAllText(file, "[scanner]\nPfad = /scan\nName=M\u00fcller\n", System.Text.Encoding.GetEncoding(1252));
            try {
                var ini = new PeldeRel.Dokumentekorb.Base.IniFile(file);

                // Section and key are given in other cases than in the file; the write must
                // replace the found entry instead of adding a second one.
                ini.WriteSetting("Scanner", "pfad", "/neu");
                // A new key whose value has an umlaut goes into the same section.
                ini.WriteSetting("Scanner", "Ort", "K\u00f6ln");

                // All three values read back: the replaced path, the untouched umlaut value and
                // the new one, so the writer kept the reader's encoding.
                Assert.AreEqual("/neu|M\u00fcller|K\u00f6ln", ini.ReadSetting("Scanner", "Pfad") + "|" + ini.ReadSetting("Scanner", "Name") + "|" + ini.ReadSetting("Scanner", "Ort"));
                // Still one section: the differently cased section name did not add a second one.
                Assert.AreEqual(1, ini.GetSections().Count);
            }
            finally {
                // Removed in any case, even when an assertion failed.
                File.Delete(file);
            }
        }

        /// <summary>The tray plug-in's marked token providers (133) join the token replacer as its plug-in key loads: the
        /// company mask's invoice tokens give the area and folder that the archive's e-invoice settings name.</summary>
        [TestMethod]
        public void CompanyInvoiceTokensGiveTheAreaAndFolderOfTheEInvoiceSettings() {
            // A unique folder for the archive client's files, put first on PATH below.
            var folder = Path.Combine(Path.GetTempPath(), "DocumentTrayTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            // The e-invoice section names an area and a folder by their descriptions, not by their
            // IDs.
            File.WriteAllText(Path.Combine(folder, "saperion.ini"), "[TORDEREL Rechnungspruefung.ZUGFeRD]\nBereich=Finanzbuchhaltung\nOrdner=03 Lieferantenrechnungen\n");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so the archive access finds this folder's settings first.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try {
                var root = new WorkItem();
                // Loading the office plug-in key joins its marked token providers to the token
                // replacer.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
                // The areas in the state let the token provider turn the area description from the
                // settings into its ID: "Finanzbuchhaltung" gives B7.
                root.State["Torderel.PeldeRel.Workflow.ArchiveAreas"] = new List<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IBereich> {
                    new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsBereich { ID = "B1", Description = "Allgemein" },
                    new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsBereich { ID = "B7", Description = "Finanzbuchhaltung" } };
                // The unfiltered folder list turns the folder description into its ID: "03
                // Lieferantenrechnungen" gives O73.
                root.State["Torderel.PeldeRel.Workflow.ArchiveFoldersUnfiltered"] = new List<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IOrdner> {
                    new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsOrdner { ID = "O71", Description = "01 Eingangsrechnungen" },
                    new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsOrdner { ID = "O73", Description = "03 Lieferantenrechnungen" } };

                // Each braced token is replaced by the ID found for its description and the text
                // between them stays, so the result is "B7/O73".
                Assert.AreEqual("B7/O73", root.Services.Get<Torderel.Framework.Utility.ITokenReplacer>(true).ReplaceTokens("{Dms.Company.InvoiceArea}/{Dms.Company.InvoiceFolder}"));
            }
            finally {
                // PATH is restored before the folder is deleted.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The e-invoice check's company (133): the company the check found is looked up in the master data and
        /// its client number filled in.</summary>
        [TestMethod]
        public void EInvoiceCompanyBecomesTheClientNumberOfTheMasterData() {
            // The company's GUID links the e-invoice result to the master data.
            var companyGuid = Guid.NewGuid();
            var client = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ITaxClient>();
            // The client number is an unsigned long; the lookup returns it as text.
            client.Setup(c => c.Number).Returns(10001UL);
            var sdd = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess>();
            // The mocked master data finds the client only for this exact GUID.
            sdd.Setup(d => d.Find(companyGuid)).Returns(client.Object);
            var root = new WorkItem();
            // Registered on the root, where the manager created below looks it up.
            root.Services.Add(sdd.Object);
            var result = new Torderel.Framework.ServiceBus.Crosscut.OperationResult();
            // The result holds one company with the GUID; its name does not take part in the
            // lookup.
            result.Results.Add(new Torderel.ZUGFeRD.Interface.BusinessObjects.Company { Guid = companyGuid, Name = "Muster GmbH" });

            // The second argument is null.
            var company = new Torderel.PeldeRel.DocTrayPlugIn.Business.Zugferd.ZugferdManager(root).FindCompany(result, null);

            // The number 10001 comes back as the string "10001".
            Assert.AreEqual("10001", company);
        }

        /// <summary>The company mask's look-up tables (133): a read that failed once, as on a passing database error, is
        /// done again on the next refresh for that company.</summary>
        [TestMethod]
        public void CompanyLookUpTableIsReadAgainAfterAFailedRead() {
            // A mocked field is enough: only its identity is compared at the end.
            var field = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IDmsBaseField>().Object;
            var dms = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IDmsDataAccess>();
            // SetupSequence answers the first read of "4711" with an exception and the second with
            // one field, so the manager must really call the data access again.
            dms.SetupSequence(d => d.ReadSachkonto("4711")).Throws(new InvalidOperationException("timeout")).Returns(new[] { field });
            var root = new WorkItem();
            root.Services.Add(dms.Object);
            // The manager finds the mocked data access in the root's services.
            var manager = new Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company.CompanyLookUpTableManager(root);
            // The cache belongs to the caller and is passed into each refresh, so the test can use
            // the same one for both calls.
            var cache = new Dictionary<string, IList<Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IDmsBaseField>>();
            var bound = new System.ComponentModel.BindingList<Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms.IDmsBaseField>();

            // The first refresh passes the data access's exception on to the caller.
            Assert.ThrowsException<InvalidOperationException>(() => manager.RefreshLookUpTable("Sachkonto", "4711", cache, bound));
            // If the failed read had left an entry for "4711" in the cache, this call could skip
            // the read and the bound list would stay empty.
            manager.RefreshLookUpTable("Sachkonto", "4711", cache, bound);

            // The bound list holds exactly the field of the second read.
            CollectionAssert.AreEqual(new[] { field }, bound.ToList());
        }

        /// <summary>The PEA results (133): the regions of the analysed value of a key become viewer regions, with the
        /// recognition's confidence and place; another alternative's regions are left out.</summary>
        [TestMethod]
        public void PeaManagerTurnsTheAnalysedRegionsOfAKeyIntoViewerRegions() {
            // The analyser data hold one key with two alternatives; each alternative has its own
            // region.
            var data = new PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData {
                Item = new List<PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItem> {
                    new PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItem {
                        // The key is asked for below; a region is only taken from an item with
                        // this key.
                        Key = "IndexMask.Client",
                        Alternative = new List<PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItemAlternative> {
                            Alternative("10002", "Red", 5),
                            Alternative("10001", "High", 7),
                        },
                    },
                },
            };

            // Asks for the regions of the key's alternative with the value "10001".
            var regions = new Torderel.PeldeRel.DocTrayPlugIn.Business.PEA.PeaManager(new WorkItem()).GetGeometryInformationByKey(data, "IndexMask.Client", "10001");

            // One region: the other alternative's region is not included.
            Assert.AreEqual(1, regions.Count);
            // The confidence text "High" becomes the viewer's High value.
            Assert.AreEqual(PeldeRel.Dokumentekorb.Public.Viewer.ViewerConfidence.High, regions[0].Confidence);
            // X is 7, the value set only for the "10001" alternative's region, so the region came
            // from the right alternative.
            Assert.AreEqual(7, regions[0].Location.X);
            // The page of the recognised geometry, 2, is carried over.
            Assert.AreEqual(2, regions[0].Page);
        }

        /// <summary>Client master-data care (133): the master-data editor opens the tax client on its organisation page,
        /// and the editor's "saved" callback reports the client as updated.</summary>
        [TestMethod]
        public void SddEditorOpensTheOrganisationPageAndReportsTheSavedClient() {
            // The client's GUID is what the editor is opened for and what the saved callback
            // reports.
            var clientGuid = Guid.NewGuid();
            var client = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ITaxClient>();
            // An organisation, whose editor opens on the company page.
            client.Setup(c => c.Type).Returns(Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ClientType.Organisation);
            var sdd = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess>();
            // The mocked master data answer the read by this GUID with the organisation client.
            sdd.Setup(d => d.ReadSddTaxClientById(clientGuid)).Returns(client.Object);
            Torderel.Sdd.UI.ClientInterfaces.EditorInfo opened = null;
            var window = new Mock<Torderel.Sdd.UI.ClientInterfaces.IWindowPresentationService>();
            // The callback keeps the editor info the manager passes, so the start page can be
            // checked below.
            window.Setup(w => w.ShowEditor(It.IsAny<Torderel.Sdd.UI.ClientInterfaces.EditorInfo>()))
                  .Callback<Torderel.Sdd.UI.ClientInterfaces.EditorInfo>(info => opened = info);
            // The manager gets the window service and the master data directly, with no work item.
            var editor = new Torderel.PeldeRel.DocTrayPlugIn.Business.ClientDataCare.SddEditManager(window.Object, sdd.Object);
            Guid updated = Guid.Empty;
            // The handler keeps the GUID the manager reports as updated.
            editor.SddEditorClientUpdated += (sender, e) => updated = e.Data;

            // Opens the editor for the client; the mock records the editor info.
            editor.ShowSddEditorChangeClient(clientGuid);
            // Moq raises the window service's event with the "saved" action code and the client's
            // GUID, as the editor does after saving.
            window.Raise(w => w.EditorDataActionOccurred += null, new Torderel.Sdd.UI.ClientInterfaces.EditorDataActionEventArgs("Torderel.Sdd.CallbackActionCodes.ObjectSaved", clientGuid));

            // The start page parameter names the company page for an organisation.
            Assert.AreEqual("Torderel.Sdd.Ui.Editsite.CompanyPage", opened.CustomParameters["Torderel.Sdd.Ui.ClientInterfaces.StartPage"]);
            // The saved callback reports the same GUID as updated.
            Assert.AreEqual(clientGuid, updated);
        }

        /// <summary>Change of a tax client through the workflow product (133): an organisation's change process is
        /// started with the client and the tray document handed on.</summary>
        [TestMethod]
        public void TaxClientChangeStartsTheOrganisationWorkflowWithTheDocument() {
            // Two GUIDs: one for the client, one for the tray document handed on with the change.
            var clientGuid = Guid.NewGuid();
            var documentGuid = Guid.NewGuid();
            var client = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ITaxClient>();
            // An organisation, which selects the organisation's change process.
            client.Setup(c => c.Type).Returns(Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ClientType.Organisation);
            var sdd = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess>();
            sdd.Setup(d => d.ReadSddTaxClientById(clientGuid)).Returns(client.Object);
            // Filled by the mock's callback with the two dictionaries the manager passes.
            Dictionary<Torderel.VGS.Core.VGSParameterKeys, string> started = null;
            Dictionary<string, string> instance = null;
            var vgs = new Mock<Torderel.VGS.ClientPlugIn.Interface.IVGSCallingService>();
            // The callback keeps the process parameters and the instance values; the call answers
            // with success.
            vgs.Setup(v => v.CreateAndStartWorkflowInstance(It.IsAny<Dictionary<Torderel.VGS.Core.VGSParameterKeys, string>>(), It.IsAny<Dictionary<string, string>>()))
               .Callback<Dictionary<Torderel.VGS.Core.VGSParameterKeys, string>, Dictionary<string, string>>((p, i) => { started = p; instance = i; })
               .Returns(Torderel.VGS.Core.VGSCallingServiceResults.Success);
            var root = new WorkItem();
            root.Services.Add(sdd.Object);
            // Both the master data and the workflow service are found by the manager in the root's
            // services.
            root.Services.Add(vgs.Object);

            // The subject "Bescheid" is passed with the client and the document.
            var result = new Torderel.PeldeRel.DocTrayPlugIn.Business.ClientDataCare.VgsManager(root).ChangeTaxClient(clientGuid, documentGuid, "Bescheid");

            // The result is the success value as an int.
            Assert.AreEqual((int)Torderel.VGS.Core.VGSCallingServiceResults.Success, result);
            // The process id is the fixed GUID the manager uses for the organisation case.
            Assert.AreEqual("FA42000C-3628-41CF-A30C-6B927C07792D", started[Torderel.VGS.Core.VGSParameterKeys.ProzessID]);
            // The client's GUID is passed in its default string form.
            Assert.AreEqual(clientGuid.ToString(), started[Torderel.VGS.Core.VGSParameterKeys.MandantGuid]);
            // The document's GUID is among the instance values, whatever its key.
            CollectionAssert.Contains(instance.Values, documentGuid.ToString());
        }

        /// <summary>A follow-up task for a tray document (133): the task window opens modal to create a task on the
        /// document's title, linked to the document and its client.</summary>
        [TestMethod]
        public void FollowUpTaskOpensTheCreateWindowLinkedToDocumentAndClient() {
            // Filled by the callback with the window options the task manager shows.
            Torderel.AUT.TypeDefinition.Presentation.WindowOptions shown = null;
            var presenter = new Mock<Torderel.AUT.TypeDefinition.Contract.IPresenter>();
            presenter.Setup(p => p.ShowWindowView(It.IsAny<Torderel.AUT.TypeDefinition.Presentation.WindowOptions>()))
                     .Callback<Torderel.AUT.TypeDefinition.Presentation.WindowOptions>(o => shown = o);
            // Only title and the two GUIDs of the document are set up; other members return Moq
            // defaults.
            var document = new Mock<ITaskInformation>();
            document.Setup(d => d.DocumentTitle).Returns("Steuerbescheid 2025");
            document.Setup(d => d.DocumentUid).Returns(Guid.NewGuid());
            document.Setup(d => d.ClientUid).Returns(Guid.NewGuid());

            // The second constructor argument is null.
            new TaskManager(presenter.Object, null).CreateTask(document.Object);

            // The window opens modal.
            Assert.IsTrue(shown.IsModal);
            // The window is configured to create a new task.
            Assert.AreEqual(Torderel.AUT.TypeDefinition.Presentation.WindowConfigurationType.Create, shown.Configuration);
            // The cast throws and fails the test if the options carry another kind of time object.
            var task = (Torderel.AUT.TypeDefinition.Types.TimeObject)shown.TimeObject;
            // The task's subject is the document's title.
            Assert.AreEqual("Steuerbescheid 2025", task.Subject);
            // Two links in this order: first to the filing document, then to the client.
            CollectionAssert.AreEqual(new[] { Torderel.AUT.TypeDefinition.Types.LinkType.FilingDocument, Torderel.AUT.TypeDefinition.Types.LinkType.Client },
                task.LinkDefinitions.Select(l => l.LinkType).ToList());
        }

        /// <summary>The tray's global settings page (002's work item, 071's view and controller): the view shows the
        /// presentation's switches, a ticked box goes into the presentation, and the save button (bound to the host's save
        /// action) writes the enterprise settings.</summary>
        [TestMethod]
        public void GlobalSettingsViewShowsAndSavesTheTraySettings() {
            // A fresh settings folder, so the checkbox starts at its default and the saved file is
            // the one written by this test.
            var settingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tray-settings-" + Guid.NewGuid().ToString("N"))).FullName;
            // The settings manager reads and writes in the folder this variable names.
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", settingsFolder);
            try {
                // The settings dialog's part: its action manager and the toolbar holding the save action's source.
                var root = new UIWorkItem();
                // The result is not used; the call is made so the action manager is there before
                // the action source below is added.
                root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
                // The host's toolbar holds the source for the save action, which the page's save
                // button is bound to.
                root.Items.AddNew<Torderel.Framework.ActionModel.ActionSourceHost>()
                    .AddNewActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings");
                // The global settings work item is added under the root and run, which creates its
                // view.
                var page = root.WorkItems.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.GlobalSettingsWorkItem>();
                page.Run();
                // The view is fetched by its item id from the page's items.
                var view = (Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView)page.Items.Get("Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView");
                using (var form = new System.Windows.Forms.Form()) {
                    form.Controls.Add(view);
                    // Showing the form and pumping messages creates the controls' handles and lets
                    // the bindings load the presentation's values.
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();

                    var useSubjectList = (System.Windows.Forms.CheckBox)view.Controls.Find("chkUseBetreffAuswahl", true).Single();
                    // In an empty settings folder the switch starts off.
                    Assert.IsFalse(useSubjectList.Checked);
                    // Ticking the box goes into the presentation at once through the binding.
                    useSubjectList.Checked = true;
                    Assert.IsTrue(view.Controller.GlobalSettingsPresentation.UseLegacyBetreff);
                    ((System.Windows.Forms.Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                }

                // A fresh UIWorkItem reads from the settings folder, so the values come from what
                // the save button wrote, not from the page's memory.
                var saved = new UIWorkItem().Services.Get<Torderel.Framework.SettingsModel.ISettingsManager>(true).ReadSettings<global::PeldeRel.Dokumentekorb.Common.GlobalSettings>(
                    "PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", true);
                // The ticked switch was saved.
                Assert.IsTrue(saved.UseLegacyBetreff);
                // The untouched switch was saved with its default, off.
                Assert.IsFalse(saved.EnableEditBetreff);
            }
            finally {
                // The variable is removed before the folder is deleted.
                Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", null);
                Directory.Delete(settingsFolder, true);
            }
        }

        /// <summary>The filing-mask pages of the tray's settings dialog (002's settings extension with the mask configuration
        /// work item and presentation joined from 058): an administrator gets the "Ablagemaske" node with a node per mask part
        /// of the installation type and a leaf per configuration; choosing a leaf selects that configuration, a changed
        /// control makes the page dirty, and saving writes the configurations through the mask configuration manager.</summary>
        [TestMethod]
        public void TraySettingsDialogListsTheFilingMasksAndSavesTheirConfiguration() {
            // The manager offers one mask part with one configuration of two controls; the
            // configuration and the controls are kept for the checks below.
            var manager = MaskConfigurationManagerWith(out var configuration, out var controls);
            // The thread's principal is saved and set back in finally, since the admin principal
            // below would otherwise stay for later tests.
            var principal = Thread.CurrentPrincipal;
            // With security active, the user's role decides whether the mask node is offered.
            Environment.SetEnvironmentVariable("Torderel.Framework.Security.Active", "true");
            // The installation type decides which mask parts show up as nodes.
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsTaxConsultingBusiness", "true");
            // An administrator principal, so the filing-mask pages are offered.
            Thread.CurrentPrincipal = new Torderel.Framework.Security.NukoPrincipal(
                new Torderel.Framework.Security.NukoIdentity("admin", 1, Torderel.Framework.Security.NukoBuiltInRole.Admin));
            try {
                // The host supplies the manager and the services the settings extension needs.
                var root = MaskConfigurationHost(manager.Object);
                var extension = root.WorkItems.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.DocTraySettingsExtension>();
                // The root node of the dialog's tree; the extension adds its nodes below it.
                var dialog = new SettingsDialogNode("Optionen", "Optionen", null, root);

                // Builds the node tree: one node for the masks, one per mask part, one leaf per
                // configuration.
                extension.LoadSettingsWorkItems(dialog);

                // Single fails if the extension adds more than one top node.
                var maskNode = dialog.Children.Single();
                Assert.AreEqual("Ablagemaske", maskNode.Text);
                // One part node: of the two mask parts the manager lists, only the archive-data
                // part has a presentation, and only its node shows.
                var partNode = maskNode.Children.Single();
                Assert.AreEqual("Archivdaten", partNode.Text);
                // The leaf's key is the configuration's Id.
                var leaf = partNode.Children.Single();
                Assert.AreEqual("standard", leaf.Key);

                // Choosing the leaf by its key selects that configuration on its page.
                extension.UpdateSettingsPage("standard");
                // The page's presentation is read from the leaf's work item state.
                var page = (Torderel.PeldeRel.DocTrayPlugIn.Workflow.IMaskConfigurationPresentation)leaf.WorkItem.State["Torderel.PeldeRel.Workflow.MaskConfigurationState"];
                Assert.AreSame(configuration, page.SelectedConfiguration);
                // The controls appear in their position order, 1 then 2.
                CollectionAssert.AreEqual(new[] { "Mandant", "Betreff" }, page.ControlConfiguration.Select(c => c.Name).ToArray());
                // Just after selection nothing has changed yet.
                Assert.IsFalse(page.IsDirty);
                // The MaskControlDouble raises PropertyChanged from its Position setter, through
                // which the page can notice the change.
                controls[1].Position = 1;
                // The change made the page dirty.
                Assert.IsTrue(page.IsDirty);

                // Saving writes the configuration through the mask configuration manager.
                extension.SaveSettings();
                // Exactly one save call for the changed configuration.
                manager.Verify(m => m.SaveConfiguration(configuration), Times.Once());
            } finally {
                // Principal and variables are set back even when an assertion failed.
                Thread.CurrentPrincipal = principal;
                Environment.SetEnvironmentVariable("Torderel.Framework.Security.Active", null);
                Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsTaxConsultingBusiness", null);
            }
        }

        /// <summary>The entry-mask page (058) as its tool-page host shows it: the work item puts its view into the host's
        /// workspace, the view's grids list the mask parts and, once a part and a mask are chosen, the mask's controls in
        /// their order; the down button moves the chosen control one place down and the save button writes the configuration
        /// through the mask configuration manager.</summary>
        [TestMethod]
        public void EntryMaskPageMovesAControlOfTheChosenMaskDownAndSavesIt() {
            // Same mask part, configuration and controls as in the settings dialog test.
            var manager = MaskConfigurationManagerWith(out var configuration, out var controls);
            // The installation type decides which mask parts the page lists.
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsTaxConsultingBusiness", "true");
            try {
                var root = MaskConfigurationHost(manager.Object);
                // The host's toolbar holds the sources of the page's save and reset actions.
                var actionSources = root.Items.AddNew<Torderel.Framework.ActionModel.ActionSourceHost>();
                // The source for the save action, to which the page's save button is bound.
                actionSources.AddNewActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration");
                // The source for the reset action.
                actionSources.AddNewActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration");
                using (var form = new System.Windows.Forms.Form()) {
                    // The workspace fills the form and is registered under the name the page is
                    // told to use.
                    var workspace = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
                    form.Controls.Add(workspace);
                    root.Workspaces.Add(workspace, "ToolPage");
                    var page = root.WorkItems.AddNew<Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration.MaskConfigurationWorkItem>();
                    // The workspace name is set before the entry point is activated, so the view
                    // is shown in that workspace.
                    page.SetWorkspace("ToolPage");
                    page.ActivateEntryPoint();
                    // Showing the form and pumping messages creates the controls and lets the
                    // grids load.
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();

                    // Single fails if the page shows more or fewer than one view in the workspace.
                    var view = workspace.Controls.OfType<Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration.MaskConfigurationView>().Single();
                    var presentation = view.Controller.MaskConfigurationPresentation;
                    // One mask part: only the archive-data part has a presentation.
                    Assert.AreEqual("Archivdaten", presentation.MaskParts.Single().Name);
                    // The part is chosen before the configuration, as the user does it in the
                    // grids.
                    presentation.SelectedMaskPart = presentation.MaskParts[0];
                    presentation.SelectedConfiguration = configuration;
                    // Lets the grids follow the new selection before they are read.
                    System.Windows.Forms.Application.DoEvents();
                    var grid = (Torderel.Framework.Windows.Controls.ExtendedGrid)view.Controls.Find("grdControlConfiguration", true).Single();
                    // The control grid lists the controls by position: first the one at position
                    // 1, then the one at 2.
                    CollectionAssert.AreEqual(new[] { "Mandant", "Betreff" }, grid.GetRows().Select(r => ((IMaskControlConfiguration)r.BindedObject).Name).ToArray());

                    // Activating the first row makes it the control the down button moves.
                    grid.GetRows()[0].Activate();
                    ((System.Windows.Forms.Button)view.Controls.Find("btnDown", true).Single()).PerformClick();

                    // The moved control went from position 1 to 2.
                    Assert.AreEqual(2, controls[0].Position);
                    // The other control went from position 2 to 1: the two positions are swapped.
                    Assert.AreEqual(1, controls[1].Position);
                    // The grid shows the new order.
                    CollectionAssert.AreEqual(new[] { "Betreff", "Mandant" }, grid.GetRows().Select(r => ((IMaskControlConfiguration)r.BindedObject).Name).ToArray());
                    ((System.Windows.Forms.Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                    // The save button wrote the configuration exactly once.
                    manager.Verify(m => m.SaveConfiguration(configuration), Times.Once());
                }
            } finally {
                Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsTaxConsultingBusiness", null);
            }
        }

        /// <summary>The archive connection check (002) before filing: with the tray plug-in's client basis (component
        /// K0005201) installed and the archive client found, the archive access initializes; without the component the
        /// check fails and stays failed for the instance.</summary>
        [TestMethod]
        public void ArchiveConnectionCheckNeedsTheClientBasisAndTheArchiveClient() {
            // A unique folder holds the archive user list and the components file.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tray-archive-" + Guid.NewGuid().ToString("N"))).FullName;
            var path = Environment.GetEnvironmentVariable("PATH");
            // The user list names the current user, so the archive client knows this user.
            File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            var components = Path.Combine(folder, "Components.xml");
            // Put first on PATH so the archive access finds this folder's files.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            // The component check reads the file this variable names.
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", components);
            try {
                // Each call builds a new root with a new archive access controller and a new
                // check, so an instance's earlier result cannot leak into the next one.
                Func<Torderel.PeldeRel.DocTrayPlugIn.Workflow.CheckSaperionConnection> check = () => {
                    var root = new UIWorkItem();
                    root.Services.Add<Torderel.PeldeRel.Data.Saperion.ISaperionAccessController>(new Torderel.PeldeRel.Data.Saperion.SaperionAccessController());
                    return root.Items.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.CheckSaperionConnection>();
                };

                // The component is listed as not installed.
                File.WriteAllText(components, "<components><component id=\"K0005201\" installed=\"false\" /></components>");
                var notInstalled = check();
                // Without the component the check fails.
                Assert.IsFalse(notInstalled.CheckSaperionAccessSuccess());
                // The file now marks the component installed.
                File.WriteAllText(components, "<components><component id=\"K0005201\" installed=\"true\" /></components>");
                // The same instance stays failed: its result is kept for the instance and not
                // checked again.
                Assert.IsFalse(notInstalled.CheckSaperionAccessSuccess());

                // A new instance, created after the file change, finds the component and the
                // archive client and succeeds.
                Assert.IsTrue(check().CheckSaperionAccessSuccess());
            } finally {
                // PATH and the components variable are set back before the folder is deleted.
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The archive login (002's asynchronous work item): a user the archive knows is logged in without a
        /// message; a user it does not know is not, and the tray shows DKO10004 when the run completes.</summary>
        [TestMethod]
        public void ArchiveLoginLogsTheUserInOrReportsTheFailure() {
            // A unique folder for the archive user list, put first on PATH.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tray-login-" + Guid.NewGuid().ToString("N"))).FullName;
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try {
                // The helper writes the given user list, starts the login in a fresh root and
                // returns whether the user got logged in.
                Func<string, bool> logIn = users => {
                    // Rewritten on each call, so the second call sees a list without the current
                    // user.
                    File.WriteAllText(Path.Combine(folder, "ubiusers.txt"), users + Environment.NewLine);
                    var root = new UIWorkItem();
                    var archive = new Torderel.PeldeRel.Data.Saperion.SaperionAccessController();
                    root.Services.Add<Torderel.PeldeRel.Data.Saperion.ISaperionAccessController>(archive);
                    var messages = new Mock<Torderel.Framework.Messages.IMessageManager>();
                    // Set by the message mock's callback, so the wait below can end as soon as a
                    // message is shown.
                    var completed = new ManualResetEventSlim();
                    string shown = null;
                    messages.Setup(m => m.Show(It.IsAny<WorkItem>(), It.IsAny<string>(), It.IsAny<object[]>()))
                        .Callback<WorkItem, string, object[]>((owner, id, parameters) => { shown = id; completed.Set(); });
                    root.Services.Add<Torderel.Framework.Messages.IMessageManager>(messages.Object);
                    // The login work item gets a trace service registered under its interface.
                    root.Services.AddNew(typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.BenchmarkTraceService), typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService));
                    // The login runs asynchronously; Run returns before the login finishes.
                    root.WorkItems.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.LogInAsyncWorkItem>().Run();
                    // The wait is capped at 20 seconds.
                    var until = DateTime.UtcNow.AddSeconds(20);
                    // Waits until the user is logged in, a message was shown, or the time is up;
                    // DoEvents lets callbacks that run on the UI thread execute.
                    while (!archive.IsUserLogged && !completed.IsSet && DateTime.UtcNow < until) {
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(20);
                    }

                    // A logged-in user gets no message; a refused one gets DKO10004.
                    Assert.AreEqual(archive.IsUserLogged ? null : "DKO10004", shown);
                    return archive.IsUserLogged;
                };

                // The current user is in the list and gets logged in.
                Assert.IsTrue(logIn(Environment.UserName));
                // Another name in the list means the current user is refused.
                Assert.IsFalse(logIn("somebody-else"));
            } finally {
                // PATH is restored before the folder is deleted.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Every message id the tray's code shows has its German text in the tray's resources, which the
        /// framework's message manager reads (a refused archive login: DKO10004).</summary>
        [TestMethod]
        public void TrayMessagesAreDefinedInTheTraysResources() {
            // The framework's message manager of a fresh UIWorkItem reads the message texts from
            // the tray's resources.
            var messages = new UIWorkItem().Services.Get<Torderel.Framework.Messages.IMessageManager>(true);
            // Each id below gets the "DKO" prefix before it is looked up.
            foreach (var id in "00057 01011 10002 10003 10004 10007 10023 10024 10025 10026 10037 10038 10040 10042 10046 10047 10048 10049 10050 10051 10052".Split(' ')) {
                // Every listed message has a text; the id is the failure message, so a failing run
                // names the message.
                Assert.IsFalse(string.IsNullOrEmpty(messages.GetMessageObject("DKO" + id).Text), id);
            }

            // The refused-login message has exactly this German text.
            Assert.AreEqual("Die Anmeldung am DMS-Archiv ist fehlgeschlagen.", messages.GetMessageObject("DKO10004").Text);
            // This message offers yes, no and cancel.
            Assert.AreEqual(Torderel.Framework.Messages.MessageAnswerSet.YESNOCANCEL, messages.GetMessageObject("DKO10042").AnswerSet);
        }

        /// <summary>The tray's client list (117's SddDataAccess) reads every client of the master data's collection answer
        /// (Sdd stand-in's data file, clients in one list).</summary>
        [TestMethod]
        public void SddClientListHoldsEveryClientOfTheMasterData() {
            // A unique data file for the client list.
            var dataFile = Path.Combine(Path.GetTempPath(), "tray-sdd-" + Guid.NewGuid().ToString("N") + ".xml");
            // Placeholders: {0} the client's GUID, {1} its number, {2} its name.
            const string Client = "<Record Browsing=\"ErweitertSteuerNrZuMandant\" Element=\"Mandanten/ErweitertSteuerNrZuMandant\" ID=\"{0}\" MandantIstKanzlei=\"false\">"
                + "<KZZentralerMandant>1</KZZentralerMandant><Nummer>{1}</Nummer><Name>{2}</Name></Record>";
            // Two clients written in the order the list must show them.
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Client, Guid.NewGuid(), 1000, "Eins") + string.Format(Client, Guid.NewGuid(), 2000, "Zwei") + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                // The client data access gets a WorkItem, the file handler and a request helper;
                // the last argument is null.
                var access = new Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.SddDataAccess(new WorkItem(), new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(),
                    new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(), null);

                // Skip(1) passes over the entry the list starts with; after it come both clients
                // in file order.
                CollectionAssert.AreEqual(new[] { "Eins", "Zwei" }, access.ReadAllClients(Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ClientState.AllClients).Skip(1).Select(c => c.Name).ToList());
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>The company structure of a central client (117's SddDataAccess) holds every company of the client that
        /// the master data lists, after the empty entry.</summary>
        [TestMethod]
        public void SddCompanyListHoldsEveryCompanyOfTheClient() {
            // A unique data file for the company list.
            var dataFile = Path.Combine(Path.GetTempPath(), "tray-sdd-" + Guid.NewGuid().ToString("N") + ".xml");
            // The central client whose companies are listed.
            var client = Guid.NewGuid();
            // Placeholders: {0} the company's GUID, {1} the client's GUID, {2} its number, {3} its
            // name.
            const string Company = "<Record Browsing=\"Kanzleistruktur\" Element=\"Kanzleistruktur/Kanzleiunternehmen\" ID=\"{0}\" MandantIDderKanzlei=\"{1}\">"
                + "<Nummer>{2}</Nummer><Bezeichnung>{3}</Bezeichnung></Record>";
            // Both companies name the same client, so both must come back.
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Company, Guid.NewGuid(), client, 1, "Steuerberatung") + string.Format(Company, Guid.NewGuid(), client, 2, "Lohnbuero") + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var access = new Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.SddDataAccess(new WorkItem(), new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(),
                    new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(), null);

                // The client is passed as its GUID string; after the leading entry both companies
                // come in file order.
                CollectionAssert.AreEqual(new[] { "Steuerberatung", "Lohnbuero" }, access.ReadCompanyForClient(client.ToString()).Skip(1).Select(c => c.Name).ToList());
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>The host's part for the mask configuration pages: the mask configuration manager, the installed
        /// environment, the security manager, smart parts and actions.</summary>
        private static UIWorkItem MaskConfigurationHost(IMaskConfigurationManager manager) {
            // A UIWorkItem, so the pages can show smart parts.
            var root = new UIWorkItem();
            // The manager the pages read their mask parts and configurations from and save
            // through.
            root.Services.Add<IMaskConfigurationManager>(manager);
            root.Services.Add<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(
                new Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.InstalledEnvironmentManager());
            // The security manager decides whether the current principal gets the admin pages.
            root.Services.Add<Torderel.Framework.Security.ISecurityManager>(new Torderel.Framework.Security.SecurityManager());
            // Smart parts are views the pages show through this manager.
            root.Services.Add<Torderel.Framework.PresentationModel.SmartParts.ISmartPartManager>(new Torderel.Framework.PresentationModel.SmartParts.SmartPartManager());
            // The result is not used; the call makes the action manager available before the pages
            // are created.
            root.Services.Get<Torderel.Framework.ActionModel.IActionManager>(true);
            return root;
        }

        /// <summary>A mask configuration manager offering the tax office's archive-data mask with one configuration of two
        /// controls (client at position 1, subject at 2).</summary>
        private static Mock<IMaskConfigurationManager> MaskConfigurationManagerWith(out IAvailableMaskConfiguration configuration, out MaskControlDouble[] controls) {
            // Two controls at positions 1 and 2, so moving one down swaps them.
            controls = new[] { new MaskControlDouble("Mandant", 1), new MaskControlDouble("Betreff", 2) };
            var configurationMock = new Mock<IAvailableMaskConfiguration>();
            // The configuration's Id, which becomes the leaf's key in the settings tree.
            configurationMock.SetupGet(c => c.Id).Returns("standard");
            configurationMock.SetupGet(c => c.Name).Returns("Standard");
            // The program part ties the configuration to the archive-data mask part.
            configurationMock.SetupGet(c => c.ProgramPart).Returns("DocumentBasketArchiveData");
            // The controls are offered as a dictionary by name; the pages order them by position.
            configurationMock.SetupGet(c => c.ControlConfiguration).Returns(controls.ToDictionary(c => c.Name, c => (IMaskControlConfiguration)c));
            configuration = configurationMock.Object;
            var part = new Mock<IConfigurableMaskPart>();
            // The mask part's type matches the configuration's program part.
            part.SetupGet(p => p.Type).Returns("DocumentBasketArchiveData");
            part.SetupGet(p => p.Name).Returns("Archivdaten");
            // A BindingList, so the grids can bind to the part's configurations.
            part.SetupGet(p => p.Configurations).Returns(new System.ComponentModel.BindingList<IAvailableMaskConfiguration> { configuration });
            var maskPresentation = new Mock<IMaskPresentation>();
            // The presentation the manager returns for the archive-data part.
            maskPresentation.SetupGet(p => p.MaskPart).Returns(part.Object);
            var manager = new Mock<IMaskConfigurationManager>();
            // Two mask parts are offered, but only one of them gets a presentation below.
            manager.Setup(m => m.GetAvailableMaskParts()).Returns(new List<string> { "ProgramPart.AssociationArchive", "DocumentBasketArchiveData" });
            // For any other part the loose Moq mock returns null.
            manager.Setup(m => m.GetConfigurationPresentation("DocumentBasketArchiveData")).Returns(maskPresentation.Object);
            // Saving answers true for any configuration.
            manager.Setup(m => m.SaveConfiguration(It.IsAny<IAvailableMaskConfiguration>())).Returns(true);
            return manager;
        }

        /// <summary>A control's settings in a mask configuration.</summary>
        public sealed class MaskControlDouble : IMaskControlConfiguration {
            /// <summary>
            /// Backing field, so the setter can raise PropertyChanged.
            /// </summary>
            private int position;
            /// <summary>
            /// Name and starting position are fixed at creation.
            /// </summary>
            public MaskControlDouble(string name, int position) { this.Name = name; this.position = position; }
            public string Name { get; }
            /// <summary>
            /// Every control sits in the same parent panel.
            /// </summary>
            public string Parent => "pnlIndex";
            /// <summary>
            /// The associated control's name is built from the control's name, for example
            /// "ctlMandant".
            /// </summary>
            public string AssociatedControl => "ctl" + this.Name;
            /// <summary>
            /// Raises PropertyChanged on every assignment, even of the same value; this is the
            /// change the configuration pages react to.
            /// </summary>
            public int Position { get => this.position; set { this.position = value; this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(this.Position))); } }
            public bool Mandatory { get; set; }
            /// <summary>
            /// Mandatory can be changed.
            /// </summary>
            public bool MandatoryChangeable => true;
            public bool Sticky { get; set; }
            /// <summary>
            /// Sticky cannot be changed.
            /// </summary>
            public bool StickyChangeable => false;
            /// <summary>
            /// Visible starts true.
            /// </summary>
            public bool Visible { get; set; } = true;
            public bool VisibleChangeable => true;
            /// <summary>
            /// Raised only by the Position setter.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>A node of the settings dialog's tree, as the dialog keeps it.</summary>
        public sealed class SettingsDialogNode : ISettingsDialogItem {
            /// <summary>
            /// Each node keeps its key, text, smart part and work item as given.
            /// </summary>
            public SettingsDialogNode(string key, string text, object smartPart, WorkItem workItem) { this.Key = key; this.Text = text; this.SmartPart = smartPart; this.WorkItem = workItem; }
            /// <summary>
            /// The children are kept in a list so the tests can walk the tree the extension built.
            /// </summary>
            public List<SettingsDialogNode> Children { get; } = new List<SettingsDialogNode>();
            public string Key { get; }
            public string Text { get; }
            public string Description { get; set; }
            public System.Drawing.Image ItemImage { get; set; }
            public object SmartPart { get; }
            public WorkItem WorkItem { get; }
            /// <summary>
            /// Called by the settings extension for each node it adds; the new child is returned so
            /// nodes can be added below it.
            /// </summary>
            public ISettingsDialogItem AddItem(string key, string text, object smartPart, WorkItem workItem) {
                var child = new SettingsDialogNode(key, text, smartPart, workItem);
                this.Children.Add(child);
                return child;
            }
        }

        /// <summary>
        /// Builds one alternative with one region; the x coordinate differs per alternative so a
        /// test can tell which alternative a region came from.
        /// </summary>
        private static PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItemAlternative Alternative(string value, string confidence, int x) {
            return new PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItemAlternative {
                Value = value,
                Geometries = new List<PeldeRel.Recognition.ServiceContracts.BusinessObjects.Geometry> {
                    new PeldeRel.Recognition.ServiceContracts.BusinessObjects.Geometry {
                        // Each region has the given value and confidence text, page 2, and a fixed
                        // y and size.
                        Key = "IndexMask.Client", Value = value, Confidence = confidence, Page = 2,
                        Location = new PeldeRel.Recognition.ServiceContracts.BusinessObjects.GeometryLocation { X = x, Y = 3 },
                        Size = new PeldeRel.Recognition.ServiceContracts.BusinessObjects.GeometrySize { Width = 40, Height = 10 },
                    },
                },
            };
        }

        /// <summary>The tray's public manager (loaded with the tray's business plug-in) as the Fred client (122) uses it on
        /// import while Fred is off: the unanalysable letter's state goes into the tray database (107's schema, in the
        /// tray component's data path); its full text is written, read back and deleted there.</summary>
        [TestMethod]
        public void FredImportWritesTheLettersStateIntoTheTrayDatabase_AndItsFulltextIsReadBack() {
            // Starts at the test's base directory and walks up to the folder holding Suite.sln,
            // the repository's root.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            // A unique work folder for the components file and the database files.
            var work = Path.Combine(Path.GetTempPath(), "traymgr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            // The components file marks the component installed and gives the work folder as its
            // data category's directory, which is where the tray database is placed.
            File.WriteAllText(Path.Combine(work, "Components.xml"), "<components><component id=\"K0005210\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + work + "\"><directory path=\"" + work + "\" /></dataCategory></component></components>");
            // SqlServerStandIn.Start takes the data folder and the tray data project's schema
            // folder; the using disposes the server at the end.
            using (var server = SqlServerStandIn.Start(Path.Combine(work, "sql"), Path.Combine(dir.FullName, "PeldeRel.Pea.DocTrayData", "src", "Schema"))) {
                // The SQL server address as host and port, read through this variable.
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + server.Port);
                // The components file written above.
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", Path.Combine(work, "Components.xml"));
                try {
                    // Two tray documents: a letter and an invoice.
                    Mock<ITrayDocument> letter = new Mock<ITrayDocument>(), invoice = new Mock<ITrayDocument>();
                    // Rows for both documents are put into the tray database directly, before the
                    // automation works on them.
                    using (var connection = new System.Data.SqlClient.SqlConnection(server.ConnectionString("DOCTRAY"))) {
                        connection.Open();
                        // The letter gets ".docx" and the invoice ".pdf" as their application.
                        foreach (var (document, application) in new[] { (letter, ".docx"), (invoice, ".pdf") }) {
                            // SetupProperty makes the property keep what is set on it; it starts
                            // with a new GUID.
                            document.SetupProperty(d => d.Guid, Guid.NewGuid());
                            // Tracked too, so the analyser state the code writes can be read back.
                            document.SetupProperty(d => d.AnalyzerData);
                            // Starts at -1, the value the test checks again after the full text is
                            // deleted.
                            document.SetupProperty(d => d.FulltextId, -1);
                            // The application is read only.
                            document.SetupGet(d => d.Application).Returns(application);
                            // Each row has a fixed user id, the document's GUID, its application
                            // and FileContentId 0.
                            var insert = new System.Data.SqlClient.SqlCommand("INSERT INTO TORDEREL.u_dot_Document (UserId, Guid, SortOrder, Application, FileContentId) VALUES ('me', @guid, 1, @application, 0)", connection);
                            insert.Parameters.AddWithValue("guid", document.Object.Guid.Value);
                            insert.Parameters.AddWithValue("application", application);
                            insert.ExecuteNonQuery();
                        }
                    }

                    // A plain WorkItem is the root for the business plug-in and the automation
                    // extender.
                    var root = new WorkItem();
                    // The automation is off in the state.
                    root.State["PeldeRel.Fred.ClientBase.StateKeys.IsFredActive"] = false;
                    // Loading the business plug-in key registers the public tray manager used
                    // below.
                    root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Business");
                    var invoices = new Mock<PeldeRel.Fred.ClientBase.Interface.IInvoiceManager>();
                    // Only ".pdf" is analysable; a loose Moq mock returns false for ".docx", so
                    // the letter cannot be analysed.
                    invoices.Setup(m => m.IsDocumentAnalysable(".pdf")).Returns(true);
                    // Registered on the root, where the automation extender finds it.
                    root.Services.Add(invoices.Object);
                    // The automation extender is created under the root.
                    var extender = root.WorkItems.AddNew<PeldeRel.Fred.ClientBase.Workflow.FredAutomationExtender>();
                    var refreshed = new ManualResetEventSlim();
                    // The event signals when new tray information is there.
                    extender.NewTrayInformationReceived += (sender, e) => refreshed.Set();

                    // Both documents are handed over in the tray's import context.
                    extender.ProcessTrayDocuments(new[] { letter.Object, invoice.Object }, ImportContext.DocTray);

                    // The processing completes asynchronously; the wait is capped at one minute.
                    Assert.IsTrue(refreshed.Wait(TimeSpan.FromMinutes(1)));
                    using (var connection = new System.Data.SqlClient.SqlConnection(server.ConnectionString("DOCTRAY"))) {
                        connection.Open();
                        // Reads the letter's analyser data from the database.
                        var read = new System.Data.SqlClient.SqlCommand("SELECT AnalyzerData FROM TORDEREL.u_dot_Document WHERE Guid = @guid", connection);
                        read.Parameters.AddWithValue("guid", letter.Object.Guid.Value);
                        // The database holds the same analyser data as the document object.
                        Assert.AreEqual(letter.Object.AnalyzerData, read.ExecuteScalar());
                        // The analyser data say that analysis is not possible for the letter.
                        StringAssert.Contains(letter.Object.AnalyzerData, "AnalysisNotPossible");
                    }

                    // The public tray manager that the automation client uses.
                    var tray = root.Services.Get<PeldeRel.Dokumentekorb.Public.Business.IPublicTrayManager>(true);
                    // Writing the full text gives the document a full-text id.
                    tray.UpdateDocumentFulltext(letter.Object, "<OcrDocument>Rechnung 4711</OcrDocument>");
                    var fulltextId = letter.Object.FulltextId;
                    // The full text reads back unchanged under that id.
                    Assert.AreEqual("<OcrDocument>Rechnung 4711</OcrDocument>", tray.GetFulltext(fulltextId));
                    tray.DeleteFulltextFromDocument(letter.Object);
                    // Deleting sets the document's full-text id back to -1.
                    Assert.AreEqual(-1, letter.Object.FulltextId);
                    // The id kept before the delete finds no full text any more.
                    Assert.IsNull(tray.GetFulltext(fulltextId));
                }
                finally {
                    // Both variables are removed before the using disposes the server.
                    Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                    Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                }
            }
        }

        /// <summary>An automation client as the tray sees it (the PEA and Fred clients are not in this branch's build).</summary>
        public sealed class AutomationExtenderDouble : UIWorkItem, IAutomationExtender {
            /// <summary>
            /// Always enabled, so the PEA manager reports automation on.
            /// </summary>
            public bool Enabled => true;
            /// <summary>
            /// The tray shows a state column named "Automatik".
            /// </summary>
            public bool IsStateColumnVisible => true;
            public string StateColumnName => "Automatik";
            public bool ShowOcrWindow => false;
            public bool ShowContextInformation => false;
            public bool IsManualImportEnabled => false;
            /// <summary>
            /// Declared for the interface; this class never raises it.
            /// </summary>
            public event EventHandler<DataEventArgs<bool>> AutomationEnablingChanged;
            public event EventHandler NewTrayInformationReceived;
            public event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;
            /// <summary>
            /// Empty lists: no menu or context menu entries.
            /// </summary>
            public List<AutomationActionSetting> GetContextMenuEntries() => new List<AutomationActionSetting>();
            public List<AutomationActionSetting> GetMenuEntries() => new List<AutomationActionSetting>();
            /// <summary>
            /// No toolbar button.
            /// </summary>
            public AutomationActionSetting GetToolbarButtonSettings() => null;
            public AutomationSettingsHints GetAutomationSettingsHints() => null;
            /// <summary>
            /// All tray callbacks are empty, so the tray's calls have no effect here.
            /// </summary>
            public void SetDocumentState(ITrayItem trayItem) { }
            public void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments) { }
            public void OnTrayItemsMerged(ITrayItem mergedTrayItem, IList<ITrayItem> trayItems) { }
            public void OnTrayItemSplitted(ITrayItem splittedTrayItem, IList<ITrayDocument> newTrayDocuments) { }
            public void OnTrayItemMoved(ITrayItem trayItem, ITrayItem destinationItem) { }
            public void OnTrayItemsGrouped(IList<ITrayItem> trayItems) { }
            public void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext) { }
            public void LoadSettingsWorkItem(ISettingsDialogItem settingsDialogItem) { }
            public void DisposeSettingsWorkItem() { }
            public void SaveSettings() { }
            public void OnApplicationShutDown() { }
        }

        /// <summary>The index mask (002), created as the tray does through its factory for a work item with the tray's
        /// type catalog, shows only the tray's own messages (ids starting with "DK").</summary>
        [TestMethod]
        public void IndexMaskFromTheFactoryShowsOnlyTheTraysOwnMessages() {
            var root = new WorkItem();
            // DefaultValue.Mock makes the mock answer interface-typed calls with further mocks
            // instead of null.
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IDmsDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Business.IBetreffKniggeManager> { DefaultValue = DefaultValue.Mock }.Object);
            // A real rules engine built on the same root.
            root.Services.Add<IRulesEngine>(new Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.RulesEngine(root));
            root.Services.Add(new Mock<PeldeRel.Dokumentekorb.Public.Viewer.IDocTrayViewerManager> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Business.IPeaManager> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
            // The factory is found by its full name in the workflow assembly.
            var factory = typeof(Torderel.PeldeRel.DocTrayPlugIn.Workflow.PresentationBase).Assembly
                .GetType("Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask.IndexMaskFactory");
            // GetInstance is a static non-public method, so it is looked up with those binding
            // flags and invoked with no instance and the root as its argument.
            var mask = (Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask.IndexMaskPresentation)factory
                .GetMethod("GetInstance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { root });

            // A message whose id starts with "DK" is shown.
            Assert.IsTrue(mask.ConfirmMessageDisplay(new Torderel.Framework.Messages.MessageObject("DKO01011", "Dokumentenkorb", "Text")));
            // A message with another prefix is not shown.
            Assert.IsFalse(mask.ConfirmMessageDisplay(new Torderel.Framework.Messages.MessageObject("FWK00001", "Framework", "Text")));
        }
    }

    /// <summary>
    /// The tray plug-in's company (enterprise) filing mask (002's CompanyMaskPresentation), as the tray's main work item
    /// creates it, over the plug-in's DMS data access (117) reading the DMS data service's stand-in (the Sdd data file).
    /// </summary>
    [TestClass]
    public class CompanyMaskTests {
        /// <summary>
        /// {0} at the start lets a test add records before the rest; the rest holds two clients,
        /// two partner types and three partners: bp1 (type K) and bp2 (type D) of client 1000, bp3
        /// (type K) of client 2000.
        /// </summary>
        private const string Company = "{0}<Record Browsing=\"Mandant\" ID=\"m1\" Number=\"1000\" Description=\"Kanzlei Eins\"/>"
            + "<Record Browsing=\"Mandant\" ID=\"m2\" Number=\"2000\" Description=\"Kanzlei Zwei\"/>"
            + "<Record Browsing=\"BusinessPartnerType\" ID=\"D\" Description=\"Debitoren\"/>"
            + "<Record Browsing=\"BusinessPartnerType\" ID=\"K\" Description=\"Kreditoren\"/>"
            + "<Record Browsing=\"BusinessPartner\" ID=\"bp1\" Number=\"70001\" VariantNumber=\"70001\" Description=\"Mueller GmbH\" MandantNr=\"1000\" Satzart=\"K\"/>"
            + "<Record Browsing=\"BusinessPartner\" ID=\"bp2\" Number=\"10001\" VariantNumber=\"10001\" Description=\"Kunde AG\" MandantNr=\"1000\" Satzart=\"D\"/>"
            + "<Record Browsing=\"BusinessPartner\" ID=\"bp3\" Number=\"70009\" VariantNumber=\"70009\" Description=\"Fremd KG\" MandantNr=\"2000\" Satzart=\"K\"/>";

        /// <summary>
        /// Registers a DMS data access that reads the data file on the given root, then creates the
        /// company mask on it.
        /// </summary>
        private static Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation CreateMask(WorkItem root) {
            // The data access gets the root itself as its work item; its file request handler
            // reads the data file the test has set.
            root.Services.Add<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IDmsDataAccess>(new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsDataAccess(
                new Torderel.Sdd.Data.ClientInterfaces.DataObjectCollectionAccess(), new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(),
                new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(), null, root));
            // The mask is created under the root, which supplies the data access.
            var mask = root.Items.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation>();
            // Makes the business-partner panel visible, as a mask configuration would.
            mask.ConfirmConfigurationValue("panelBusinessPartner", Torderel.PeldeRel.DocTrayPlugIn.Business.ConfiguredProperty.Visible, true);
            return mask;
        }

        /// <summary>A chosen company lists only its own partners; the partner set on the mask brings its type along and
        /// goes into the index data and, with the company, into the archive attributes.</summary>
        [TestMethod]
        public void CompanyMaskListsTheCompanysPartnersAndFilesTheChosenOne() {
            // A unique data file for the company data.
            var dataFile = Path.Combine(Path.GetTempPath(), "trayco-" + Guid.NewGuid().ToString("N") + ".xml");
            // The empty string leaves out any extra records.
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Company, string.Empty) + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var mask = CreateMask(new WorkItem());
                // Client 1000 is the company.
                mask.SelectedCompany = "1000";
                // An empty search text asks for all partners of the company.
                mask.FindBusinessPartners(string.Empty);
                // Only the partners of client 1000; bp3 belongs to client 2000, and the empty-ID
                // entry is filtered out.
                CollectionAssert.AreEquivalent(new[] { "bp1", "bp2" }, mask.BusinessPartners.Select(p => p.ID).Where(id => id != "").ToList());

                // bp1 is set on the mask as the user would choose it.
                mask.SetSelectedBusinessPartner(mask.BusinessPartners.OfType<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IBusinessPartner>().Single(p => p.ID == "bp1"));
                // The type comes from the partner's record kind, K.
                Assert.AreEqual("K", mask.SelectedBusinessPartnerType);

                // The stored index data are turned into a key-value dictionary.
                var indexData = mask.GetIndexDataAsDictionary(mask.StoreIndexData());
                // The company's number.
                Assert.AreEqual("1000", indexData["IndexMask.Company"]);
                // The partner's ID, not its number.
                Assert.AreEqual("bp1", indexData["IndexMask.BusinessPartner"]);

                var document = Guid.NewGuid();
                // Builds the archive attributes for the given document.
                var archive = mask.BuildCompanyArchiveData(document);
                // The company's description.
                Assert.AreEqual("Kanzlei Eins", archive["MANDANT_BEZ"]);
                // The partner's number, 70001, not its ID.
                Assert.AreEqual("70001", archive["DEBKRED_NR"]);
                // The partner's type.
                Assert.AreEqual("K", archive["DEBKRED_CHECK"]);
                // The document's GUID in its default string form.
                Assert.AreEqual(document.ToString(), archive["UNIQUE_DOK_ID"]);
            } finally {
                // Variable removed before the file is deleted.
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>The mask's index data stored and restored again, as automation does after a change, keeps each notice
        /// user once.</summary>
        [TestMethod]
        public void CompanyMaskRestoringItsStoredIndexDataKeepsEachNoticeUserOnce() {
            // A unique data file for the company data.
            var dataFile = Path.Combine(Path.GetTempPath(), "trayco-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Company, string.Empty) + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var mask = CreateMask(new WorkItem());
                // Two notice users separated by ';'.
                mask.RestoreIndexData(new Dictionary<string, string> { { "IndexMask.Company", "1000" }, { "IndexMask.NoticeUsers", "Anna;Bernd" } });

                // Restores the mask from its own stored data, as after a change.
                mask.RestoreIndexData(mask.GetIndexDataAsDictionary(mask.StoreIndexData()));

                // Each notice user once and in order; appending on restore would list both twice.
                CollectionAssert.AreEqual(new[] { "Anna", "Bernd" }, mask.SelectedNoticeUsers);
            } finally {
                // Variable removed before the file is deleted.
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>Browsing the accounting system's partners of the chosen company (IRW stand-in's data file) takes the
        /// first supplier, missing in the DMS, over through the master-data transfer plug-in and selects it on the mask.</summary>
        [TestMethod]
        public void BrowsedSupplierIsTakenIntoTheDmsAndSelected() {
            // The company's GUID links the client record and the accounting partners.
            var companyGuid = Guid.NewGuid();
            var dataFile = Path.Combine(Path.GetTempPath(), "trayco-" + Guid.NewGuid().ToString("N") + ".xml");
            var irwFile = Path.Combine(Path.GetTempPath(), "trayco-irw-" + Guid.NewGuid().ToString("N") + ".xml");
            // The extra record puts the company into the client list with its GUID and number
            // 1000.
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Company, "<Record Browsing=\"ErweitertSteuerNrZuMandant\" ID=\"c1\" Element=\"Mandanten\">"
                + "<ErweitertSteuerNrZuMandant ID=\"" + companyGuid + "\" MandantIstKanzlei=\"false\"><Nummer>1000</Nummer><Name>Kanzlei Eins</Name></ErweitertSteuerNrZuMandant>"
                + "<Nummer>1000</Nummer></Record>") + "</Sdd>");
            // The accounting system has a customer and a supplier for the company; the supplier
            // 70002 is not among the DMS partners.
            File.WriteAllText(irwFile, "<irw><businessPartner company=\"" + companyGuid + "\" accountNumber=\"10001\" kind=\"Kunde\" name=\"Kunde AG\"/>"
                + "<businessPartner company=\"" + companyGuid + "\" accountNumber=\"70002\" kind=\"Lieferant\" name=\"Neu GmbH\"/></irw>");
            // Both data files are named through environment variables read by the request handler
            // and by the partner services.
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            Environment.SetEnvironmentVariable("Torderel.Irw.DataFile", irwFile);
            try {
                var root = new WorkItem();
                // The client data access gets the root, the file handler and a request helper; the
                // last argument is null.
                root.Services.Add<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess>(new Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.SddDataAccess(root,
                    new Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler(), new Torderel.Sdd.Data.ClientInterfaces.RequestHelper(), null));
                root.Services.Add<Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Sdd.ISddBrowsingManager>(new Torderel.PeldeRel.DocTrayPlugIn.Business.Sdd.SddBrowsingManager(root));
                // The business partner manager takes the browsed partner over into the DMS.
                root.Services.Add<IBusinessPartnerManager>(new Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company.BusinessPartnerManager(root));
                // The accounting partner services read the file named by Torderel.Irw.DataFile.
                root.Services.Add<Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerService>(new Torderel.Irw.MasterData.IrwBusinessPartnerService());
                root.Services.Add<Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.IBusinessPartnerManager>(new Torderel.Irw.MasterData.IrwBusinessPartnerManager());
                var mask = CreateMask(root);
                // The mask registers itself under its locator key only where it found its presentation extenders (none here).
                root.Items.RegisterDependency(typeof(Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation),
                    "Torderel.PeldeRel.DocTrayPlugIn.LocatorKey.CompanyMaskPresentation", mask);
                mask.SelectedCompany = "1000";
                // K asks for suppliers, so the customer is passed over.
                mask.SelectedBusinessPartnerType = "K";

                // Browses the accounting partners of the chosen company and takes over the first
                // supplier.
                mask.SelectBusinessPartnerByBrowsing();

                // The supplier's number; ?. makes a missing partner fail the assertion instead of
                // throwing.
                Assert.AreEqual("70002", mask.SelectedBusinessPartnerObject?.Number);
                // The description comes from the accounting partner's name.
                Assert.AreEqual("Neu GmbH", mask.SelectedBusinessPartnerObject.Description);
                // The application idle service is enabled after browsing.
                Assert.IsTrue(root.Services.Get<IApplicationIdleService>(true).Enabled);
            } finally {
                // Both variables removed before their files are deleted.
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                Environment.SetEnvironmentVariable("Torderel.Irw.DataFile", null);
                File.Delete(dataFile);
                File.Delete(irwFile);
            }
        }

        /// <summary>The company mask's view (071), shown, lists the mask's companies and hands the user's choice of company
        /// to the mask, which then lists that company's partners in the partner box.</summary>
        [TestMethod]
        public void CompanyViewListsTheCompaniesAndHandsTheChoiceToTheMask() {
            // A unique data file for the company data.
            var dataFile = Path.Combine(Path.GetTempPath(), "trayco-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(dataFile, "<Sdd>" + string.Format(Company, string.Empty) + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", dataFile);
            try {
                var root = new UIWorkItem();
                // The grid presentation formats the view's combo boxes.
                root.Services.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsGridPresentation, Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation>();
                // DefaultValue.Mock makes the installed-environment mock answer interface-typed
                // calls with further mocks.
                root.Services.Add(new Mock<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager> { DefaultValue = DefaultValue.Mock }.Object);
                // The view's month-of-assessment list (no implementation of the PFB data access is in the repo).
                root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb.IPfbDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
                var mask = CreateMask(root);
                // The view's controller finds the mask in the state under this key.
                root.State[Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company.CompanyMaskController.PresentationStateKey] = mask;
                // The view is created by the smart part manager under an id, for the root.
                var view = (System.Windows.Forms.Control)root.Services.Get<Torderel.Framework.PresentationModel.SmartParts.ISmartPartManager>(true)
                    .AddNewSmartPart("Torderel.PeldeRel.DocTrayPlugIn.Company.ArchiveData", typeof(Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company.CompanyArchiveDataView), root);
                using (var form = new System.Windows.Forms.Form()) {
                    form.Controls.Add(view);
                    // Showing the form creates the controls and their bindings.
                    form.Show();
                    var companies = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)view.Controls.Find("cmbCompany", true).Single();
                    var partners = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)view.Controls.Find("cmbBusinessPartner", true).Single();

                    // Three entries: the leading empty one and the two clients.
                    Assert.AreEqual(3, ((System.Windows.Forms.BindingSource)companies.DataSource).Count);
                    // Choosing a company in the combo box hands it to the mask.
                    companies.SelectedValue = "1000";
                    // The mask has the chosen company.
                    Assert.AreEqual("1000", mask.SelectedCompany);
                    // The partner box lists three entries: the leading empty one and the two
                    // partners of company 1000.
                    Assert.AreEqual(3, ((System.Windows.Forms.BindingSource)partners.DataSource).List.Count);
                }
            } finally {
                // Variable removed before the file is deleted.
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                File.Delete(dataFile);
            }
        }

        /// <summary>In a company environment the tray's company view shows the company and area of the document chosen in
        /// the tray, not those picked last on another one.</summary>
        [TestMethod]
        public void CompanyViewOfTheTrayShowsTheChosenDocumentsCompanyAndArea() {
            // A unique inbox with two documents.
            var inbox = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trayco-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(inbox, "a.pdf"), "%PDF-");
            File.WriteAllText(Path.Combine(inbox, "b.pdf"), "%PDF-");
            // The data file lies next to the inbox and adds one area to the company data.
            File.WriteAllText(inbox + ".xml", "<Sdd>" + string.Format(Company, "<Record Browsing=\"Bereich\" ID=\"B1\" Description=\"Recht\" Description_Dms=\"Recht\"/>") + "</Sdd>");
            Environment.SetEnvironmentVariable("Sdd.DataFile", inbox + ".xml");
            // A company environment, in which the tray creates its company mask.
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsCompanyBusiness", "true");
            // The company choice writes the partner settings into the DMS database DMSDB.
            var server = SqlServerStandIn.Start(inbox + "-sql", Path.Combine(RecognitionServerStandIn.Root(), "stubs", "SqlServer", "schemas"));
            // The SQL server address as host and port.
            Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", "127.0.0.1," + server.Port);
            try {
                var root = new UIWorkItem();
                var folders = new Mock<IImportFolderManager>();
                // The inbox is the only import folder, so the tray has the two documents.
                folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = inbox } });
                root.Services.Add(folders.Object);
                root.Services.Add<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(
                    new Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.InstalledEnvironmentManager());
                root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb.IPfbDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
                // The Sdd request services the tray's data layer looks up on the root.
                root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler, Torderel.Sdd.Data.ClientInterfaces.IRequestHandler>();
                root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.RequestHelper, Torderel.Sdd.Data.ClientInterfaces.IRequestHelper>();
                root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.DataObjectCollectionAccess, Torderel.Sdd.Data.ClientInterfaces.IDataObjectCollectionAccess>();
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Business");
                // Both plug-in keys: the business key for the tray, the office key for the company
                // mask.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                // Run imports the documents and selects the first.
                tray.Run();
                using (var form = new System.Windows.Forms.Form()) {
                    // The company view the tray created; Single fails if there is not exactly one.
                    form.Controls.Add(tray.Items.FindByType<Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company.CompanyArchiveDataView>().Single());
                    // Showing the form creates the controls and their bindings.
                    form.Show();
                    var company = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)form.Controls.Find("cmbCompany", true).Single();
                    var area = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)form.Controls.Find("cmbArea", true).Single();
                    // Company and area are chosen on the first document.
                    company.SelectedValue = "2000";
                    area.SelectedValue = "B1";

                    // The second document has no company and no area, so both values join to "|".
                    tray.SelectDocument(tray.Documents[1]);
                    Assert.AreEqual("|", company.SelectedValue + "|" + area.SelectedValue);
                    // Back on the first document its company and area return.
                    tray.SelectDocument(tray.Documents[0]);
                    Assert.AreEqual("2000|B1", company.SelectedValue + "|" + area.SelectedValue);
                }
            } finally {
                Environment.SetEnvironmentVariable("Sdd.DataFile", null);
                Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsCompanyBusiness", null);
                Environment.SetEnvironmentVariable("Torderel.Framework.SqlServer", null);
                // The server is disposed before its data are deleted.
                server.Dispose();
                server.DeleteData();
                // Inbox and data file are removed.
                Directory.Delete(inbox, true);
                File.Delete(inbox + ".xml");
            }
        }
    }

    /// <summary>
    /// Filing in the document tray: the tray's main work item with its documents and the plug-in's tax-office
    /// mask, the mask's external-data provider and viewer extension, the pick lists' grid helpers (071). The tests do the
    /// host's part: the import folders and the plug-in's data services that no plug-in key registers here.
    /// </summary>
    [TestClass]
    public class DocumentTrayFilingTests {
        /// <summary>
        /// Builds the host's part for the filing tests: the import folder, mocked data services and
        /// the two plug-in keys loaded in that order.
        /// </summary>
        private static WorkItem TrayRoot(string inbox) {
            var root = new UIWorkItem();
            var folders = new Mock<IImportFolderManager>();
            // The given inbox is the only import folder.
            folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = inbox } });
            root.Services.Add(folders.Object);
            // DefaultValue.Mock makes each data mock answer interface-typed calls with further
            // mocks instead of null.
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IDmsDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
            root.Services.Add(new Mock<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager> { DefaultValue = DefaultValue.Mock }.Object);
            // 133's subject manager takes its mapping tables from a configuration the repository does not hold (see README).
            root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Business.IBetreffKniggeManager> { DefaultValue = DefaultValue.Mock }.Object);
            // The plug-ins are loaded after the services are in place.
            var plugIns = root.Services.Get<IPlugInManager>(true);
            plugIns.LoadPlugIn("PeldeRel.Dokumentekorb.Business");
            plugIns.LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
            return root;
        }

        /// <summary>
        /// Creates a unique folder with one file per given name, each holding five fixed bytes;
        /// without names the folder stays empty.
        /// </summary>
        private static string Inbox(params string[] files) {
            var inbox = Path.Combine(Path.GetTempPath(), "tray-filing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(inbox);
            foreach (var file in files) {
                File.WriteAllBytes(Path.Combine(inbox, file), new byte[] { 37, 80, 68, 70, 45 });
            }

            return inbox;
        }

        /// <summary>The tray's main work item makes a document of each file of its import folder and gives the first to
        /// the tax-office mask; what the user enters is stored as the mask's index data on that document when the next
        /// one is selected, and comes back when it is selected again.</summary>
        [TestMethod]
        public void TrayMaskStoresTheEnteredIndexDataOnTheDocumentLeft() {
            var inbox = Inbox("a.pdf", "b.pdf");
            try {
                var tray = TrayRoot(inbox).WorkItems.AddNew<DokumentekorbWorkItem>();
                tray.Run();
                // The document is found by its cached file's path, so the test does not depend on
                // the tray's order.
                var first = tray.Documents.Single(d => d.GetCachedFile().FilePath.EndsWith("a.pdf", StringComparison.Ordinal));
                var second = tray.Documents.Single(d => d != first);
                // The mask gets the first document.
                tray.IndexMask.SelectDocument(first, false);

                // 25 is entered as a two-digit year and stored as its four-digit year.
                tray.IndexMask.SelectedYearOfAssessment = 25;
                tray.IndexMask.Note = "Bescheid";
                // Selecting the next document stores what was entered on the document left.
                tray.IndexMask.SelectDocument(second, false);

                // The stored index data are read back into a dictionary.
                var stored = tray.IndexMask.DeserializeIndexData(first.IndexData).IndexDataItems.ToDictionary(i => i.Key, i => i.Value);
                Assert.AreEqual("2025", stored["IndexMask.YearOfAssessment"]);
                Assert.AreEqual("Bescheid", stored["IndexMask.Note"]);
                // The second document has no index data yet.
                Assert.IsNull(second.IndexData);
                tray.IndexMask.SelectDocument(first, false);
                // Going back restores the four-digit year.
                Assert.AreEqual((short?)2025, tray.IndexMask.SelectedYearOfAssessment);
            }
            finally {
                // The inbox and its files are removed.
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>The tray's view in the shell's workspace: the documents of the import folder by name and type beside the
        /// tax-office mask's fields; choosing another document in the list stores the entered index data on the one left.</summary>
        [TestMethod]
        public void TrayViewListsTheDocumentsAndHandsTheChosenOneToTheMask() {
            // Two documents of different types.
            var inbox = Inbox("a.pdf", "b.tif");
            try {
                var root = TrayRoot(inbox);
                var workspace = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
                // Registered under the shell workspace key, where the tray shows its view.
                root.Items.RegisterDependency(typeof(Torderel.Framework.PresentationModel.Workspaces.IWorkspace), "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", workspace);
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                // Run shows the tray's view in the workspace.
                tray.Run();
                using (var form = new System.Windows.Forms.Form()) {
                    form.Controls.Add(workspace);
                    form.Show();
                    // The document list inside the workspace's active view.
                    var list = (System.Windows.Forms.ListView)((System.Windows.Forms.Control)workspace.ActiveSmartPart).Controls.Find("lvwDocuments", true).Single();
                    // Each item shows the file's name and its extension as the second column.
                    CollectionAssert.AreEquivalent(new[] { "a.pdf|.pdf", "b.tif|.tif" }, list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToList());
                    var note = (System.Windows.Forms.TextBox)form.Controls.Find("txtNote", true).Single();
                    note.Text = "Rechnung";
                    // WriteValue pushes the text into the mask at once; otherwise the binding
                    // would wait for the box to be validated.
                    note.DataBindings[0].WriteValue();

                    // Selecting another document stores the index data on the one left.
                    list.Items[1].Selected = true;

                    // The first document holds the entered note.
                    Assert.AreEqual("Rechnung", tray.IndexMask.DeserializeIndexData(tray.Documents[0].IndexData).IndexDataItems.Single(i => i.Key == "IndexMask.Note").Value);
                    // The note box is empty for the newly selected document.
                    Assert.AreEqual(string.Empty, note.Text);
                }
            }
            finally {
                // The inbox and its files are removed.
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>The tray's settings button opens the settings dialog with the global settings page; a setting ticked there
        /// is saved by OK.</summary>
        [TestMethod]
        public void SettingsButtonOpensTheSettingsDialogWithTheGlobalSettingsPage() {
            // An inbox with one document, so the tray has something to show.
            var inbox = Inbox("a.pdf");
            // The settings folder lies beside the inbox.
            var settingsFolder = Directory.CreateDirectory(inbox + "-settings").FullName;
            // The settings manager reads and writes in the folder this variable names.
            Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", settingsFolder);
            try {
                var root = TrayRoot(inbox);
                // The security manager the settings dialog needs.
                root.Services.Add<Torderel.Framework.Security.ISecurityManager>(new Torderel.Framework.Security.SecurityManager());
                var workspace = new Torderel.Framework.Windows.Forms.DeckWorkspace();
                // Registered under the shell workspace key, where the tray shows its view.
                root.Items.RegisterDependency(typeof(Torderel.Framework.PresentationModel.Workspaces.IWorkspace), "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", workspace);
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                tray.Run();
                var pages = new List<string>();
                // The settings dialog is modal and the button click below blocks until it closes,
                // so a timer ticking in the dialog's message loop does the user's part.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) => {
                    // The dialog is looked for among the application's open forms.
                    var dialog = System.Windows.Forms.Application.OpenForms.OfType<Torderel.Framework.MicroParts.SettingsDialog.SettingsDialog>().FirstOrDefault();
                    if (dialog != null) {
                        // Stopped first, so the tick does not run again while it works.
                        timer.Stop();
                        var tree = (System.Windows.Forms.TreeView)dialog.Controls.Find("tree", true).Single();
                        // Keeps the names of the pages below the tree's first node.
                        pages.AddRange(tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                        // Selecting the first page creates its controls.
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                        // Keeps the checkbox's name if the page shows it.
                        pages.AddRange(dialog.Controls.Find("chkUseBetreffAuswahl", true).Select(c => c.Name));
                        ((System.Windows.Forms.CheckBox)dialog.Controls.Find("chkUseBetreffAuswahl", true).Single()).Checked = true;
                        ((System.Windows.Forms.Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                    }
                };
                // Started before the click, which does not return until the dialog closes.
                timer.Start();

                ((System.Windows.Forms.ToolStrip)((System.Windows.Forms.Control)workspace.ActiveSmartPart).Controls.Find("tsTray", true).Single()).Items[0].PerformClick();

                // The first node has the general page, and that page holds the checkbox.
                CollectionAssert.AreEqual(new[] { "Allgemein", "chkUseBetreffAuswahl" }, pages);
                // Read from the settings folder by a fresh UIWorkItem, so the value comes from
                // what OK saved.
                Assert.IsTrue(new UIWorkItem().Services.Get<Torderel.Framework.SettingsModel.ISettingsManager>(true).ReadSettings<global::PeldeRel.Dokumentekorb.Common.GlobalSettings>(
                    "PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", true).UseLegacyBetreff);
            }
            finally {
                // The variable is removed before both folders are deleted.
                Environment.SetEnvironmentVariable("Torderel.Framework.SettingsFolder", null);
                Directory.Delete(inbox, true);
                Directory.Delete(settingsFolder, true);
            }
        }

        /// <summary>A Diva2 mailbox document's metadata (offline test mailbox) becomes its tray document's index data, so
        /// the mask shows the client and the year when the document is selected.</summary>
        [TestMethod]
        public void MailboxMetadataReachesTheMaskOfTheTrayDocument() {
            // One mailbox folder made unique by a GUID, inside the resources directory the
            // provider reads.
            var sample = Path.Combine(OfflineTestHelper.TestResourcesDirectoryPath, "Diva2_" + Guid.NewGuid().ToString("N"));
            // Remembered before the sample's creation, so only a resources directory this test
            // created is deleted.
            var createdRoot = !Directory.Exists(OfflineTestHelper.TestResourcesDirectoryPath);
            // An empty inbox into which the provider transfers the document.
            var inbox = Inbox();
            try {
                Directory.CreateDirectory(sample);
                // The metadata give the client number, the tax type and the year.
                File.WriteAllText(Path.Combine(sample, "metatData.json"),
                    "{\"tax-type\":\"ESt\",\"type\":\"Bescheid\",\"year\":2025,\"master-client-number\":\"10042\",\"date\":\"2026-03-01\",\"filename\":\"Bescheid.pdf\"}");
                // The named file with five fixed bytes.
                File.WriteAllBytes(Path.Combine(sample, "Bescheid.pdf"), new byte[] { 37, 80, 68, 70, 45 });
                var root = TrayRoot(inbox);
                // The mailbox plug-in is loaded on top of the filing host.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Communication.Diva2.Business");
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                // Run reads the mailbox into the inbox and makes a tray document of it.
                tray.Run();

                // The tray has exactly one document, whose index data are read back into a
                // dictionary.
                var items = tray.IndexMask.DeserializeIndexData(tray.Documents.Single().IndexData).IndexDataItems.ToDictionary(i => i.Key, i => i.Value);
                // The client number from the metadata.
                Assert.AreEqual("10042", items["IndexMask.Client"]);
                // The tax type from the metadata.
                Assert.AreEqual("ESt", items["IndexMask.DivaTaxType"]);
                // The mask shows the metadata's year.
                Assert.AreEqual((short?)2025, tray.IndexMask.SelectedYearOfAssessment);
            }
            finally {
                // Removes the resources directory only if this test created it; otherwise only its
                // own folder.
                Directory.Delete(createdRoot ? OfflineTestHelper.TestResourcesDirectoryPath : sample, true);
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>Without the mailbox (no offline test folder, no online client) the Diva2 provider's failed read counts as
        /// its error.</summary>
        [TestMethod]
        public void FailedMailboxReadCountsAsTheProvidersError() {
            // The test expects no offline mailbox, so it gives no verdict on a machine that has
            // one.
            if (Directory.Exists(OfflineTestHelper.TestResourcesDirectoryPath)) {
                Assert.Inconclusive("An offline test mailbox exists on this machine.");
            }

            // The filing host with an empty inbox.
            var root = TrayRoot(Inbox());
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Dokumentekorb.Communication.Diva2.Business");

            // ProvideData is called with null.
            var result = root.Services.Get<IDivaDataProviderExtender>(true).ProvideData(null);

            // The failed read gives exactly one error with this text.
            Assert.AreEqual("The online Diva2 mailbox client is not available.", result.Errors.Single());
        }

        /// <summary>The plug-in's external-data provider (002) turns the metadata of a tax-office mailbox document into
        /// the document's index data: client, year of assessment and tax type under the mask's keys.</summary>
        [TestMethod]
        public void ExternalMetadataOfAMailboxDocumentBecomesItsIndexData() {
            // An empty inbox for the document's path.
            var inbox = Inbox();
            try {
                var root = TrayRoot(inbox);
                // The metadata say the document was received from the analyser unit.
                var metadata = new Mock<IExternalMetadataContainer>();
                metadata.Setup(m => m.SourceTyp).Returns(SourceTyp.New_ReceivedDataFromAnalyserUnit);
                metadata.Setup(m => m.AssessmentPeriod).Returns(2025);
                metadata.Setup(m => m.CentralTaxClientNumber).Returns("100007");
                metadata.Setup(m => m.TaxType).Returns("ESt");
                // A tray document with number 1 and a path in the inbox.
                var document = new PeldeRel.Dokumentekorb.Business.TrayDocument(1, Path.Combine(inbox, "Bescheid.pdf"));

                // The same document object comes back, now with index data.
                Assert.AreSame(document, root.Services.Get<IExternalDataIndexMaskProvider>(true).CreateWithExternalMetadata(document, metadata.Object));

                // The index data are the XML of SerializedIndexData, read here with XmlSerializer
                // directly.
                var data = (PeldeRel.Dokumentekorb.Data.SerializedIndexData)new System.Xml.Serialization.XmlSerializer(typeof(PeldeRel.Dokumentekorb.Data.SerializedIndexData))
                    .Deserialize(new StringReader(document.IndexData));
                var items = data.IndexDataItems.ToDictionary(i => i.Key, i => i.Value);
                // The central client number.
                Assert.AreEqual("100007", items["IndexMask.Client"]);
                // The year as text.
                Assert.AreEqual("2025", items["IndexMask.YearOfAssessment"]);
                // The tax type under the mask's key.
                Assert.AreEqual("ESt", items["IndexMask.DivaTaxType"]);
            }
            finally {
                // The inbox is removed.
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>The plug-in's viewer extension (002), created as the tray's viewer asks for it, offers one live-OCR
        /// target; the text recognised for it is added to the note of the tray's mask.</summary>
        [TestMethod]
        public void LiveOcrTextOfTheViewerGoesIntoTheMasksNote() {
            // An inbox with one document.
            var inbox = Inbox("a.pdf");
            try {
                var root = TrayRoot(inbox);
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                tray.Run();
                // The viewer extension is fetched for the tray from the work item manager.
                var extension = root.Services.Get<IWorkItemManager>(true).GetWorkItem<IDocTrayViewerExtension>(tray);

                // Single fails unless exactly one live-OCR target is offered; the recognised text
                // goes to it.
                extension.ProcessLiveOcrResult(extension.GetLiveOcrTargets().Keys.Single(), "St.-Nr. 12/345/67890");

                // With an empty note, adding the text gives the text alone.
                Assert.AreEqual("St.-Nr. 12/345/67890", tray.IndexMask.Note);
            }
            finally {
                // The inbox and its file are removed.
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>The e-invoice check's result (012's OperationResult, serialised as the pipeline hands it to the tray) on a
        /// tray document: selecting it in the tax-office mask (002) fills in the invoice's amount, number and date, takes the
        /// date as document date and the invoice data as note, sets the result type by the legal check and tells the viewer
        /// ("ViewerShowInvoiceInfo").</summary>
        [TestMethod]
        public void EInvoiceResultOfATrayDocumentFillsTheMaskAndTellsTheViewer() {
            // Two documents; the e-invoice result is set only on the second.
            var inbox = Inbox("a.pdf", "r.pdf");
            try {
                var root = TrayRoot(inbox);
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                tray.Run();
                var shown = new List<KeyValuePair<string, string>>();
                // Collects each pair the viewer would get.
                EventHandler<DataEventArgs<KeyValuePair<string, string>>> viewer = (sender, e) => shown.Add(e.Data);
                // ThreadOption.Publisher runs the handler on the publishing thread, before
                // selection returns, so the list is filled when it is checked.
                root.EventTopics["PeldeRel.Dokumentekorb.DocTrayGlobals.EventKeys.ViewerShowInvoiceInfo"].AddSubscription(viewer.Target, viewer.Method, root, ThreadOption.Publisher);
                // The result holds an info, an invoice and a legal check, each of result type
                // Information.
                var result = new Torderel.Framework.ServiceBus.Crosscut.OperationResult();
                result.Results.Add(new Torderel.ZUGFeRD.Interface.BusinessObjects.InvoiceInfo { ResultType = Torderel.Framework.ServiceBus.Crosscut.ResultType.Information, XmlInvoiceType = Torderel.ZUGFeRD.Interface.BusinessObjects.XmlInvoiceType.XInvoice, InfoText = "XRechnung 3.0 gelesen" });
                // Amount, number and date of the invoice.
                result.Results.Add(new Torderel.ZUGFeRD.Interface.BusinessObjects.Invoice { ResultType = Torderel.Framework.ServiceBus.Crosscut.ResultType.Information, NumberFormatted = "R-2025-17",
                    AmountFormatted = new Torderel.ZUGFeRD.Interface.BusinessObjects.Amount { Value = 1190.5m, Currency = "EUR" }, InvoiceDateFormatted = new DateTime(2025, 3, 14) });
                // The passed legal check decides the result type.
                result.Results.Add(new Torderel.ZUGFeRD.Interface.BusinessObjects.LegalCheckResult { ResultType = Torderel.Framework.ServiceBus.Crosscut.ResultType.Information, CheckPassed = true });
                var xml = new StringWriter();
                using (var writer = System.Xml.XmlWriter.Create(xml)) {
                    // The known types are the result items' types, so DataContractSerializer can
                    // write them as items of the result.
                    new System.Runtime.Serialization.DataContractSerializer(result.GetType(), result.Results.Select(r => r.GetType())).WriteObject(writer, result);
                }
                // The document is found by its file's path.
                var document = tray.Documents.Single(d => d.GetCachedFile().FilePath.EndsWith("r.pdf", StringComparison.Ordinal));
                // Only a processed document has its result read.
                document.ZugferdStatus = ZugferdStatus.Processed;
                // The serialised result is set on the document, as the pipeline hands it over.
                document.ZugferdResult = xml.ToString();

                // Selecting the document makes the mask read its e-invoice result.
                tray.IndexMask.SelectDocument(document, false);

                var mask = tray.IndexMask;
                // The mask's stored index data are read back into a dictionary.
                var items = mask.DeserializeIndexData(mask.StoreIndexData()).IndexDataItems.ToDictionary(i => i.Key, i => i.Value);
                // Writes the e-invoice keys and the note to the test output, to help when the
                // assertions below fail.
                Console.WriteLine(string.Join(" | ", items.Where(i => i.Key.Contains("Zugferd")).Select(i => i.Key + "=" + i.Value)) + " | Note=" + mask.Note);
                var date = new DateTime(2025, 3, 14);
                // The index data hold the amount with a dot (1190.5) and the date as the helper's
                // German date string.
                Assert.AreEqual("True|1190.5|R-2025-17|" + Torderel.PeldeRel.DocTrayPlugIn.Interface.Common.DateTimeHelper.ToDeString((DateTime?)date) + "|Information", string.Join("|", items["IndexMask.IsZugferdInvoice"], items["IndexMask.ZugferdInvoiceAmount"],
                    items["IndexMask.ZugferdInvoiceNumber"], items["IndexMask.ZugferdInvoiceDate"], items["IndexMask.ZugferdResultType"]));
                // The invoice date becomes the document date.
                Assert.AreEqual(date, mask.DocumentDate);
                // The note uses a comma in the amount (1190,5) and the current culture's short
                // date.
                Assert.AreEqual("BelegDatum \"" + date.ToShortDateString() + "\" BetragBrutto \"1190,5\" BelegNr \"R-2025-17\"", mask.Note);
                // The viewer got exactly one pair: the info's result type and its text.
                CollectionAssert.AreEqual(new[] { new KeyValuePair<string, string>("Information", "XRechnung 3.0 gelesen") }, shown);
            }
            finally {
                // The inbox and its files are removed.
                Directory.Delete(inbox, true);
            }
        }

        /// <summary>A pick-list record as the masks' lists show them (test data for the grid helpers).</summary>
        public sealed class PickRecord {
            /// <summary>
            /// Has no attribute, so its column is hidden.
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// Column 1: 25 % of the combo's width but at least 120, found by the contains search.
            /// </summary>
            [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, WidthPercent = 25, MinWidth = 120,
                SearchStrategy = Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsDropDownSearchStrategy.Contains)]
            public string Number { get; set; }

            /// <summary>
            /// Column 2: a fixed width of 80.
            /// </summary>
            [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, WidthAbsolut = 80)]
            public string Name { get; set; }
        }

        /// <summary>
        /// Builds a combo box of 405 pixels on the form, bound to two pick records.
        /// </summary>
        private static Torderel.Framework.Windows.Controls.ExtendedGridComboBox PickList(System.Windows.Forms.Form form) {
            var combo = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox { Width = 405 };
            form.Controls.Add(combo);
            // A BindingContext lets the data source be bound without showing the form.
            form.BindingContext = new System.Windows.Forms.BindingContext();
            // Two records, so the search and reset below have something to filter.
            combo.DataSource = new System.ComponentModel.BindingList<PickRecord> {
                new PickRecord { Id = "m1", Number = "1000", Name = "Kanzlei Eins" },
                new PickRecord { Id = "m2", Number = "2000", Name = "Kanzlei Zwei" },
            };
            return combo;
        }

        /// <summary>The plug-in's grid presentation (071), as registered by its plug-in key, formats a pick list's columns
        /// from its record's attributes: columns without them hide, widths follow the combo box's width, and a column
        /// finds typed text by its search strategy.</summary>
        [TestMethod]
        public void GridPresentationFormatsThePickListFromTheRecordsAttributes() {
            using (var form = new System.Windows.Forms.Form()) {
                var root = new WorkItem();
                // Loading the office plug-in key registers the grid presentation.
                root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
                var combo = PickList(form);

                // Formats the combo's columns from the record's attributes.
                root.Services.Get<Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation>(true).FormatGridCombo(combo);

                // The columns by their keys.
                var columns = combo.DropDownControl.GetColumns().ToDictionary(c => c.Key);
                // The column without attribute is hidden.
                Assert.IsFalse(columns["Id"].Visible);
                // 25 % of 405 is 101.25, below the minimum, so the width is 120.
                Assert.AreEqual(120, columns["Number"].Width);
                // The fixed width.
                Assert.AreEqual(80, columns["Name"].Width);
                // The contains strategy gives the contains comparer.
                Assert.AreEqual("ContainsGridCellTextComparer", columns["Number"].GridCellTextComparer.GetType().Name);
            }
        }

        /// <summary>The pick list's search provider (071) lets its owner read the data for the typed text, then shows the
        /// rows that match it, and puts itself back as the list's provider; a reset shows every row again.</summary>
        [TestMethod]
        public void PickListSearchReadsTheDataForTheTextAndShowsTheRowsMatchingIt() {
            using (var form = new System.Windows.Forms.Form()) {
                var combo = PickList(form);
                // The provider type is found by name and created through its non-public
                // constructor, which takes the combo box.
                var provider = (Torderel.Framework.Windows.Controls.ISimpleSearchProvider)Activator.CreateInstance(
                    typeof(Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation).Assembly.GetType("Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsGridComboBoxSimpleSearchProvider"),
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { combo }, null);
                // Set as the list's search provider.
                combo.DropDownControl.SimpleSearchProvider = provider;
                var asked = new List<string>();
                // The handler keeps each text it is asked for and returns it unchanged.
                provider.SimpleSearchReadData += (sender, text) => { asked.Add(text); return text; };

                // Searches "zwei" in the Name column.
                provider.SimpleSearch("zwei", new[] { "Name" });

                // The owner was asked to read the data once, with the typed text.
                CollectionAssert.AreEqual(new[] { "zwei" }, asked);
                // Only the record whose name contains "Zwei" is visible, so the search ignores
                // case.
                CollectionAssert.AreEqual(new[] { "Kanzlei Zwei" }, combo.DropDownControl.GetVisibleRows(0).Select(r => ((PickRecord)r.BindedObject).Name).ToList());
                // The provider is the list's provider again after the search.
                Assert.AreSame(provider, combo.DropDownControl.SimpleSearchProvider);
                provider.ResetFilter();
                // A reset shows both records again.
                Assert.AreEqual(2, combo.DropDownControl.GetVisibleRows(0).Count);
            }
        }
    }
    /// <summary>
    /// Runs the tray with a subject-rule configuration file written for the test and checks the
    /// subject a picked rule gives.
    /// </summary>
    [TestClass]
    public class DocumentTraySubjectRulesTests {
        /// <summary>The plug-in's subject manager (133), as its plug-in key registers it, gets its mapping tables
        /// injected from the configuration ([ConfigurationDependency]); a rule picked in the tray's mask then writes the
        /// rule's pattern into the subject by the table of the mask's data type and mail type.</summary>
        [TestMethod]
        public void SubjectManagerTakesItsMappingTablesFromTheConfigurationAndFillsTheSubjectOfThePickedRule() {
            // A unique work folder with an inbox and a configuration folder.
            var work = Path.Combine(Path.GetTempPath(), "tray-rules-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(work, "in"));
            Directory.CreateDirectory(Path.Combine(work, "configuration"));
            // One document, so the tray has something to select.
            File.WriteAllBytes(Path.Combine(work, "in", "a.pdf"), new byte[] { 37, 80, 68, 70, 45 });
            // The configuration file is named after the plug-in key; its one table maps the rule's
            // format rules onto the subject as a rule.
            File.WriteAllText(Path.Combine(work, "configuration", "Torderel.PeldeRel.DocTrayPlugIn.Office.xml"),
                "<betreffKniggeManager xmlns=\"http://xml.vendor.example/Dms/BetreffKniggeManager/v01\"><tables><table name=\"TAXCLIENTNone\"><mappings><mapping>"
                + "<dataSourceName>FormatRules</dataSourceName><targetName>Rule</targetName><targetPropertyToSet>Topic</targetPropertyToSet><isRule>true</isRule></mapping></mappings></table></tables></betreffKniggeManager>");
            // The configuration is read from the folder this variable names.
            Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", Path.Combine(work, "configuration"));
            try {
                var root = new UIWorkItem();
                var folders = new Mock<IImportFolderManager>();
                // The inbox is the only import folder.
                folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = Path.Combine(work, "in") } });
                root.Services.Add(folders.Object);
                var dms = new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IDmsDataAccess> { DefaultValue = DefaultValue.Mock };
                // One rule, ID 7, whose format rules are a quoted literal.
                dms.Setup(d => d.ReadBetreffKnigge()).Returns(new List<Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.IBetreffKnigge> {
                    new Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsBetreffKnigge { ID = "7", Description = "Bescheid", FormatRules = "\"Steuerbescheid\"" },
                });
                root.Services.Add(dms.Object);
                // DefaultValue.Mock makes the mock answer interface-typed calls with further
                // mocks.
                root.Services.Add(new Mock<Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd.ISddDataAccess> { DefaultValue = DefaultValue.Mock }.Object);
                root.Services.Add(new Mock<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager> { DefaultValue = DefaultValue.Mock }.Object);
                var plugIns = root.Services.Get<IPlugInManager>(true);
                plugIns.LoadPlugIn("PeldeRel.Dokumentekorb.Business");
                // The office plug-in key registers the subject manager with its injected tables.
                plugIns.LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Office");
                var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
                // Run selects the document in the mask.
                tray.Run();

                // Picks rule 7 in the mask.
                tray.IndexMask.SelectedTopicRule = "7";

                // The subject is the rule's literal without its quotes.
                Assert.AreEqual("Steuerbescheid", tray.IndexMask.Topic);
            }
            finally {
                // The variable is removed before the folder is deleted.
                Environment.SetEnvironmentVariable("Torderel.Framework.ConfigurationFolder", null);
                Directory.Delete(work, true);
            }
        }
    }
}

namespace PeldeRel.Suite.Tests {
    using Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association;
    using Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association;

    /// <summary>The tray's association (chambers) filing mask (002/071 Association): created by the tray's main work item
    /// in an association environment, on the DMS lists of an Sdd data file made here.</summary>
    [TestClass]
    public class DocumentTrayAssociationMaskTests {
        /// <summary>
        /// A unique folder per test for the user list and the data file.
        /// </summary>
        private string folder;
        /// <summary>
        /// The PATH before the test, restored in cleanup.
        /// </summary>
        private string path;

        /// <summary>
        /// Runs before each test of the class.
        /// </summary>
        [TestInitialize]
        public void MakeTheDmsListsAndTheArchiveUser() {
            this.folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tray-as-" + Guid.NewGuid().ToString("N"))).FullName;
            // The user list names the current user, so the archive login in RunTray succeeds.
            File.WriteAllText(Path.Combine(this.folder, "ubiusers.txt"), Environment.UserName + Environment.NewLine);
            // The lists the mask reads: two clients of which the second is the preset one,
            // statuses, priorities, two areas, the current user with area 3, rules of areas 3 and
            // 4, and one person.
            File.WriteAllText(Path.Combine(this.folder, "sdd.xml"), "<Sdd>"
                + "<Record Browsing=\"Mandant\" ID=\"m1\" Number=\"100\" Description=\"Kammer\"/>"
                + "<Record Browsing=\"Mandant\" ID=\"m2\" Number=\"200\" Description=\"Verband\"/>"
                + "<Record Browsing=\"MandantBoVorbelegung\" ID=\"m2\" Number=\"200\" Description=\"Verband\"/>"
                + "<Record Browsing=\"DokuStatus\" ID=\"s1\" Description=\"erledigt\"/><Record Browsing=\"DokuStatus\" ID=\"s2\" Description=\"offen\"/>"
                + "<Record Browsing=\"Prioritaet\" ID=\"p1\" Description=\"Hoch\"/><Record Browsing=\"Prioritaet\" ID=\"p2\" Description=\"Normal\"/>"
                + "<Record Browsing=\"Bereich\" ID=\"3\" Description=\"Ausbildung\" Description_Dms=\"Ausbildung\"/>"
                + "<Record Browsing=\"Bereich\" ID=\"4\" Description=\"Recht\" Description_Dms=\"Recht\"/>"
                + "<Record Browsing=\"Benutzer\" ID=\"" + Environment.UserName + "\" Number=\"7\" Longname=\"Anna Arndt\" AreaID=\"3\"/>"
                + "<Record Browsing=\"BetreffKnigge\" ID=\"k1\" Description=\"Pruefung\" Area_ID=\"3\" Folder_ID=\"0\"/>"
                + "<Record Browsing=\"BetreffKnigge\" ID=\"k2\" Description=\"Klage\" Area_ID=\"4\"/>"
                + "<Record Browsing=\"Person\" ID=\"pe1\" ShortID=\"11\" Description=\"Bauer\"/></Sdd>");
            this.path = Environment.GetEnvironmentVariable("PATH");
            // Put first on PATH, where the archive access finds the user list.
            Environment.SetEnvironmentVariable("PATH", this.folder + Path.PathSeparator + this.path);
            // The request handler reads the data file this variable names.
            Environment.SetEnvironmentVariable("Sdd.DataFile", Path.Combine(this.folder, "sdd.xml"));
            // An association environment, in which the tray creates the association mask.
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsKammernUndVerbaende", "true");
        }

        /// <summary>
        /// Runs after each test, even when the test failed.
        /// </summary>
        [TestCleanup]
        public void RemoveThem() {
            // PATH and the variables are set back before the folder is deleted.
            Environment.SetEnvironmentVariable("PATH", this.path);
            Environment.SetEnvironmentVariable("Sdd.DataFile", null);
            Environment.SetEnvironmentVariable("Torderel.Arbeitsplatz.IEO.IsKammernUndVerbaende", null);
            Directory.Delete(this.folder, true);
        }

        /// <summary>The tray creates the mask and its view; the mask starts with the initial values of the lists (the
        /// preset client, status "offen", priority "Normal", the logged-in user's area and the user as author), offers
        /// only the topic rules of the chosen area, and writes all of it into its index data.</summary>
        [TestMethod]
        public void TrayCreatesTheAssociationMaskWithTheInitialValuesAndTheTopicRulesOfTheArea() {
            // RunTray with no inbox.
            var tray = RunTray(new UIWorkItem());

            var mask = tray.AssociationMask;
            Assert.IsNotNull(mask);
            // The view's controller holds the same mask.
            Assert.AreSame(mask, tray.Items.FindByType<AssociationArchiveDataView>().Single().Controller.AssociationMaskPresentation);
            // The preset client m2, status s2, priority p2, area 3 from the user's record and the
            // user's name as author.
            Assert.AreEqual("m2|s2|p2|3|" + Environment.UserName, string.Join("|", mask.SelectedClientId, mask.SelectedDocumentStatus, mask.SelectedPriority, mask.SelectedBereich, mask.SelectedDmsAuthor));
            // The empty entry and the rule of area 3; the rule of area 4 is left out.
            CollectionAssert.AreEqual(new[] { "", "k1" }, mask.TopicRulesFiltered.Select(r => r.ID).ToList());

            mask.SelectedPerson = "pe1";
            var items = mask.DeserializeIndexData(mask.StoreIndexData()).IndexDataItems.ToDictionary(i => i.Key, i => i.Value);
            // The index data hold client, area, person and today as the document date.
            Assert.AreEqual("m2|3|pe1|" + Torderel.PeldeRel.DocTrayPlugIn.Interface.Common.DateTimeHelper.ToDeString((DateTime?)DateTime.Today), string.Join("|", items["IndexMask.Client"], items["IndexMask.Area"], items["IndexMask.Person"], items["IndexMask.DocumentDate"]));
        }

        /// <summary>The mask's view, shown, fills its combo boxes from the mask's lists, shows the mask's choice and hands
        /// the user's choice to the mask.</summary>
        [TestMethod]
        public void AssociationViewShowsTheMasksListsAndChoices() {
            var root = new UIWorkItem();
            // The grid presentation formats the view's combo boxes.
            root.Services.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsGridPresentation, Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation>();
            var tray = RunTray(root);
            var view = tray.Items.FindByType<AssociationArchiveDataView>().Single();
            using (var form = new System.Windows.Forms.Form()) {
                form.Controls.Add(view);
                form.Show();
                // The client combo box is found by its control name.
                var client = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)view.Controls.Find("cmbTaxClient", true).Single();
                var persons = (Torderel.Framework.Windows.Controls.ExtendedGridComboBox)view.Controls.Find("cmbPerson", true).Single();

                // The view shows the mask's preset client.
                Assert.AreEqual("m2", client.SelectedValue);
                // Two entries: the leading empty one and the one person.
                Assert.AreEqual(2, ((System.Windows.Forms.BindingSource)persons.DataSource).Count);
                // The user chooses the other client.
                client.SelectedValue = "m1";
                // The mask has the user's choice.
                Assert.AreEqual("m1", tray.AssociationMask.SelectedClientId);
            }
        }

        /// <summary>Filing with the association mask: the tray gives it its first document; the user's choice is stored
        /// as that document's index data when the next one is selected, and comes back when it is selected again.</summary>
        [TestMethod]
        public void AssociationMaskStoresTheIndexDataOnTheDocumentLeft() {
            // An inbox with two documents inside the test's folder.
            var inbox = Directory.CreateDirectory(Path.Combine(this.folder, "in")).FullName;
            File.WriteAllText(Path.Combine(inbox, "a.pdf"), "%PDF-");
            File.WriteAllText(Path.Combine(inbox, "b.pdf"), "%PDF-");
            var tray = RunTray(new UIWorkItem(), inbox);
            var mask = tray.AssociationMask;
            // In this environment the tray has no tax-office mask.
            Assert.IsNull(tray.IndexMask);

            // The user chooses the person on the first document.
            mask.SelectedPerson = "pe1";
            // Selecting the second document stores the choice on the first.
            mask.SelectDocument(tray.Documents[1], false);
            // The first document holds the person.
            Assert.AreEqual("pe1", mask.DeserializeIndexData(tray.Documents[0].IndexData).IndexDataItems.Single(i => i.Key == "IndexMask.Person").Value);
            // The second document starts without a person.
            Assert.IsNull(mask.SelectedPerson);
            mask.SelectDocument(tray.Documents[0], false);
            // Going back restores the person.
            Assert.AreEqual("pe1", mask.SelectedPerson);
        }

        /// <summary>A date never set stays empty when the user goes back to the document, beside the date the user set.</summary>
        [TestMethod]
        public void AssociationMaskKeepsTheDatesNeverSetEmptyOnGoingBackToTheDocument() {
            // An inbox with two documents inside the test's folder.
            var inbox = Directory.CreateDirectory(Path.Combine(this.folder, "in")).FullName;
            File.WriteAllText(Path.Combine(inbox, "a.pdf"), "%PDF-");
            File.WriteAllText(Path.Combine(inbox, "b.pdf"), "%PDF-");
            var tray = RunTray(new UIWorkItem(), inbox);
            var mask = tray.AssociationMask;

            // Only the inbound date is set.
            mask.DateOfInboundCommunication = new DateTime(2025, 3, 14);
            mask.SelectDocument(tray.Documents[1], false);
            // Going back to the first document.
            mask.SelectDocument(tray.Documents[0], false);

            // The set date is restored.
            Assert.AreEqual(new DateTime(2025, 3, 14), mask.DateOfInboundCommunication);
            // Both dates never set stay null and join to "|".
            Assert.AreEqual("|", string.Join("|", mask.DateOfOutboundCommunication, mask.DocumentDeleteDate));
        }

        /// <summary>In the tray's window as it opens, the mask's last field (Vorlage) can be scrolled into view.</summary>
        [TestMethod]
        public void AssociationMasksLastFieldCanBeScrolledIntoViewInTheTraysWindow() {
            var root = new UIWorkItem();
            root.Services.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsGridPresentation, Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation>();
            // The shell form, whose workspace the tray shows its view in.
            using (var shell = new ShellForm()) {
                // Registered under the shell workspace key.
                root.Items.RegisterDependency(typeof(Torderel.Framework.PresentationModel.Workspaces.IWorkspace), "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", shell.Workspace);
                RunTray(root);
                shell.Show();
                // The template checkbox, the mask's last field.
                var template = shell.Controls.Find("chkTemplate", true).Single();

                // Each scrollable ancestor scrolls its child into view, from the checkbox up to
                // the form.
                for (var child = template; child.Parent != null; child = child.Parent) {
                    (child.Parent as System.Windows.Forms.ScrollableControl)?.ScrollControlIntoView(child);
                }

                // The checkbox's area on screen.
                var field = template.RectangleToScreen(template.ClientRectangle);
                for (var parent = template.Parent; parent != null; parent = parent.Parent) {
                    // Every ancestor's client area contains the checkbox's area; the failure
                    // message names the ancestor that hides it.
                    Assert.IsTrue(parent.RectangleToScreen(parent.ClientRectangle).Contains(field), parent.Name + " hides " + field);
                }
            }
        }

        /// <summary>A date typed key by key into the inbound date box stays in the box as typed and reaches the mask whole:
        /// stored on the document left in the tray's list, shown again on going back to it.</summary>
        [TestMethod]
        public void AssociationViewTakesADateTypedKeyByKey() {
            // An inbox with two documents inside the test's folder.
            var inbox = Directory.CreateDirectory(Path.Combine(this.folder, "in")).FullName;
            File.WriteAllText(Path.Combine(inbox, "a.pdf"), "%PDF-");
            File.WriteAllText(Path.Combine(inbox, "b.pdf"), "%PDF-");
            var root = new UIWorkItem();
            // The grid presentation formats the view's combo boxes.
            root.Services.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsGridPresentation, Torderel.PeldeRel.DocTrayPlugIn.Presentation.IDmsGridPresentation>();
            var workspace = new Torderel.Framework.Windows.Forms.DeckWorkspace { Dock = System.Windows.Forms.DockStyle.Fill };
            // Registered under the shell workspace key, where the tray shows its view.
            root.Items.RegisterDependency(typeof(Torderel.Framework.PresentationModel.Workspaces.IWorkspace), "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", workspace);
            var tray = RunTray(root, inbox);
            using (var form = new System.Windows.Forms.Form()) {
                form.Controls.Add(workspace);
                form.Show();
                // The document list of the tray's view.
                var list = (System.Windows.Forms.ListView)form.Controls.Find("lvwDocuments", true).Single();
                var box = (System.Windows.Forms.TextBox)form.Controls.Find("dtDateOfInboundCommunication", true).Single();
                // The date in the current culture's short format.
                var typed = new DateTime(2026, 11, 21).ToShortDateString();
                foreach (var key in typed) {
                    // Appends one key at a time, as typing does.
                    box.AppendText(key.ToString());
                }

                // The box holds the text as typed.
                Assert.AreEqual(typed, box.Text);
                // Leaving to the second document stores the date.
                list.Items[1].Selected = true;
                list.Items[0].Selected = true;

                // The mask has the whole date.
                Assert.AreEqual(new DateTime(2026, 11, 21), tray.AssociationMask.DateOfInboundCommunication);
                // Back on the document, the box shows the date as DateTime.ToString formats it.
                Assert.AreEqual(new DateTime(2026, 11, 21).ToString(), box.Text);
            }
        }

        /// <summary>A date set on a document and cleared alone on a later visit stays cleared on going back to it.</summary>
        [TestMethod]
        public void AssociationMaskKeepsADateClearedAloneOnGoingBackToTheDocument() {
            // An inbox with two documents inside the test's folder.
            var inbox = Directory.CreateDirectory(Path.Combine(this.folder, "in")).FullName;
            File.WriteAllText(Path.Combine(inbox, "a.pdf"), "%PDF-");
            File.WriteAllText(Path.Combine(inbox, "b.pdf"), "%PDF-");
            var tray = RunTray(new UIWorkItem(), inbox);
            var mask = tray.AssociationMask;
            // The date is set on the first document.
            mask.DateOfInboundCommunication = new DateTime(2026, 1, 14);
            tray.SelectDocument(tray.Documents[1]);
            // Back on the first document, with the date stored.
            tray.SelectDocument(tray.Documents[0]);

            // Only the date is cleared.
            mask.DateOfInboundCommunication = null;
            tray.SelectDocument(tray.Documents[1]);
            // Back on the first document again.
            tray.SelectDocument(tray.Documents[0]);

            // The cleared date stays null.
            Assert.IsNull(mask.DateOfInboundCommunication);
        }

        /// <summary>The host's part: the logged-in archive user, messages, the installed environment, the Sdd services and
        /// the plug-in's data layer, the topic rule manager, smart parts and the import folder (none where not given); then
        /// the tray's main work item runs.</summary>
        private static DokumentekorbWorkItem RunTray(UIWorkItem root, string inbox = null) {
            var folders = new Mock<IImportFolderManager>();
            // Without an inbox the import folder is a unique temporary path.
            folders.Setup(f => f.ImportFolders).Returns(new List<ImportFolderDefinition> { new ImportFolderDefinition { Path = inbox ?? Path.Combine(Path.GetTempPath(), "none-" + Guid.NewGuid().ToString("N")) } });
            root.Services.Add(folders.Object);
            var archive = new Torderel.PeldeRel.Data.Saperion.SaperionAccessController();
            // Logs in the current user, whom the user list on PATH names.
            archive.UserLogin();
            root.Services.Add<Torderel.PeldeRel.Data.Saperion.ISaperionAccessController>(archive);
            // The messages go to a mock that shows nothing.
            root.Services.Add<Torderel.Framework.Messages.IMessageManager>(new Mock<Torderel.Framework.Messages.IMessageManager>().Object);
            root.Services.Add<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>(
                new Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.InstalledEnvironmentManager());
            root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.FileRequestHandler, Torderel.Sdd.Data.ClientInterfaces.IRequestHandler>();
            root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.RequestHelper, Torderel.Sdd.Data.ClientInterfaces.IRequestHelper>();
            root.Services.AddNew<Torderel.Sdd.Data.ClientInterfaces.DataObjectCollectionAccess, Torderel.Sdd.Data.ClientInterfaces.IDataObjectCollectionAccess>();
            // Loading the data plug-in key registers the plug-in's data layer.
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.DocTrayPlugIn.Data");
            // The real topic rule manager.
            root.Services.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge.BetreffKniggeManager, IBetreffKniggeManager>();
            // The trace service registered under its interface.
            root.Services.AddNew(typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.BenchmarkTraceService), typeof(Torderel.ZUGFeRD.ServiceBus.Tracing.IBenchmarkTraceService));
            root.Services.Add<Torderel.Framework.PresentationModel.SmartParts.ISmartPartManager>(new Torderel.Framework.PresentationModel.SmartParts.SmartPartManager());
            var tray = root.WorkItems.AddNew<DokumentekorbWorkItem>();
            // Run creates the association mask and its view and selects the first document.
            tray.Run();
            return tray;
        }
    }
}
