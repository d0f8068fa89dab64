/*
 * Integration tests that run each data-quality plug-in through DQToolHost against a DMSDB database
 * on a local SQL Server process started once for the whole class. StartServer finds the solution
 * root, starts the server with the schema directory and writes an ini file naming DMSDB. Before
 * each test, PointAtServer saves two environment variables and points them at that ini file and
 * the server's TCP address; RestoreSettings puts the saved values back after the test. Each test
 * inserts its rows with Execute, then calls Run, which keeps only findings whose XXSYSID lies in a
 * 100-wide window starting at the given base. The test then asserts which rows were reported and
 * with what validation type, issue keys, incorrect data and proposed data. Rows are not deleted
 * between tests, so the window is the only thing separating one test's findings from rows left in
 * the tables by earlier tests.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId;
using Torderel.PeldeRel.DQTool.Host;
using Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr;

namespace PeldeRel.Suite.Tests
{
    /// <summary>
    /// The DQ tool's checks, each run by the DQ host example against the classic archive database DMSDB on the SQL
    /// Server stand-in (schema: stubs/SqlServer/schemas/DMSDB.sql), with rows each check must find and rows it must pass.
    /// </summary>
    [TestClass]
    public class DQToolTests
    {
        /// <summary>
        /// Names of the two environment variables that PointAtServer overrides. PointAtServer
        /// addresses them by index, so the order matters: index 0 receives the ini file path and
        /// index 1 receives the server address.
        /// </summary>
        private static readonly string[] Settings = { "Torderel.PeldeRel.DmsConfigurationFile", "Torderel.Framework.SqlServer" };
        /// <summary>
        /// Shared by every test in the class. StartServer creates it once and StopServer disposes
        /// it once; Execute and PointAtServer read its connection string, data directory and port
        /// in between.
        /// </summary>
        private static SqlServerStandIn _server;
        /// <summary>
        /// Holds each variable's value from before the current test, filled again in every
        /// PointAtServer call. A variable that was unset is stored as null, and restoring null
        /// through Environment.SetEnvironmentVariable removes it again.
        /// </summary>
        private Dictionary<string, string> _settings;

        /// <summary>
        /// Runs once before the first test of the class, so all tests share one server and one
        /// database.
        /// </summary>
        [ClassInitialize]
        public static void StartServer(TestContext context)
        {
            // Climbs from the test binary's directory toward the root until a directory holds
            // Suite.sln. If no ancestor has it, dir eventually becomes null and the loop throws,
            // which stops the class before any test runs.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            // The schema directory holds the DMSDB schema that the class summary names, so the
            // tables the tests insert into exist from the start.
            _server = SqlServerStandIn.Start(schemaDirectory: Path.Combine(dir.FullName, "stubs", "SqlServer", "schemas"));
            // The data directory must exist before the ini file can be written into it;
            // CreateDirectory does nothing if it is already there.
            Directory.CreateDirectory(_server.DataDirectory);
            // Writes a one-section ini file with CRLF line endings whose Database entry is DMSDB.
            // PointAtServer later hands the path of this file to the host through the first
            // environment variable.
            File.WriteAllText(Path.Combine(_server.DataDirectory, "PeldeRel.ini"), "[TORDEREL Database]\r\nDatabase=DMSDB\r\n");
        }

        /// <summary>The DMS connection settings point at this class's stand-in during each test (other classes set their own).</summary>
        [TestInitialize]
        public void PointAtServer()
        {
            // Environment.GetEnvironmentVariable serves as the value selector, so every name maps
            // to its current value, or to null when unset. This snapshot is what RestoreSettings
            // writes back.
            _settings = Settings.ToDictionary(s => s, Environment.GetEnvironmentVariable);
            // Points the first variable at the ini file written in StartServer.
            Environment.SetEnvironmentVariable(Settings[0], Path.Combine(_server.DataDirectory, "PeldeRel.ini"));
            Environment.SetEnvironmentVariable(Settings[1], "127.0.0.1," + _server.Port);
        }

        /// <summary>
        /// Runs after every test, including one whose assertions failed, so the overridden
        /// variables never leak into other test classes.
        /// </summary>
        [TestCleanup]
        public void RestoreSettings()
        {
            // Writes back every saved value; a null value deletes a variable that did not exist
            // before the test.
            foreach (var setting in _settings) Environment.SetEnvironmentVariable(setting.Key, setting.Value);
        }

        /// <summary>
        /// Runs once after the last test of the class.
        /// </summary>
        [ClassCleanup]
        public static void StopServer()
        {
            // The null-conditional calls keep cleanup from throwing when StartServer failed before
            // the server was assigned.
            _server?.Dispose();
            _server?.DeleteData();
        }

        /// <summary>
        /// Runs one SQL batch against DMSDB and discards any result. Each call opens and closes its
        /// own connection, so the inserted rows are committed before the plug-in reads the tables.
        /// </summary>
        private static void Execute(string sql)
        {
            // Uses the server's connection string for the DMSDB database, the same database the
            // ini file names.
            using (var connection = new SqlConnection(_server.ConnectionString("DMSDB")))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>Runs the plug-in through the host; gives the issue documents among the rows XXSYSID from .. from + 99 (each test's own rows).</summary>
        private static IList<DQToolDocumentResult> Run(IDQToolPlugIn plugIn, int from, out DQToolPlugInStatus status)
        {
            // A new host on every call; the findings are read back from this host's
            // IssueDocumentHolder after Run has returned.
            var host = new DQToolHost();
            // The status goes out to the caller, and every test asserts HasErrors is false before
            // it looks at the findings.
            status = host.Run(plugIn);
            // Keeps only this plug-in's findings whose XXSysId lies in [from, from + 100). For
            // example, from = 100 keeps 100 through 199, so row 99 and row 200 drop out. ToList
            // fixes the result once, so later Single and index lookups see the same list.
            return host.IssueDocumentHolder.GetIssueDocuments(plugIn.PlugInId).Where(i => i.XXSysId >= from && i.XXSysId < from + 100).ToList();
        }

        /// <summary>
        /// Row 101 has a well-formed id used once. Rows 102 and 103 have a malformed and an empty
        /// id. Rows 104 and 105 share an id that differs only in letter case. Rows 106 and 107
        /// share an id, but 106 has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void UniqueDocId_FindsMalformedEmptyAndSharedIdsOfActiveChamberDocuments()
        {
            // Row 104 gets DOKU_NR 1104 instead of matching its XXSYSID, so the assertion on its
            // key can tell the document number apart from the system id.
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, SYSINDEXSTATE) VALUES
                (101, 'U1', '0EC20177-D3E5-4C6A-9123-2165F73C789D', 101, 0),
                (102, 'U2', 'kein-guid', 102, 0),
                (103, 'U3', '', 103, 0),
                (104, 'U4', '5A3C1E2F-0000-4C6A-9123-2165F73C7890', 1104, 0),
                (105, 'U5', '5a3c1e2f-0000-4c6a-9123-2165f73c7890', 105, 0),
                (106, 'U6', '7B3C1E2F-0000-4C6A-9123-2165F73C7890', 106, 65000),
                (107, 'U7', '7B3C1E2F-0000-4C6A-9123-2165F73C7890', 107, 0)");

            // Base 100 restricts the findings to rows 101 through 107.
            var issues = Run(new UidEntryPoint(), 100, out var status);

            Assert.IsFalse(status.HasErrors);
            // Row 105 being reported shows that ids are compared without regard to case. Row 107
            // not being reported shows that sharing an id with a row of SYSINDEXSTATE 65000 does
            // not count as sharing.
            CollectionAssert.AreEquivalent(new[] { 102, 103, 104, 105 }, issues.Select(i => i.XXSysId).ToList());
            var wrong = issues.Single(i => i.XXSysId == 102);
            // A malformed id is repaired automatically rather than only reported.
            Assert.AreEqual(DQToolValidationType.AutomaticRepair, wrong.Validation.ValidationType);
            // IncorrectData entries carry their text in a Value property, while ProposedData maps
            // a column name straight to a string.
            Assert.AreEqual("kein-guid", wrong.Validation.IncorrectData["UNIQUE_DOK_ID"].Value);
            // The proposed id is freshly generated, so only its form can be checked, not its exact
            // text.
            Assert.IsTrue(Guid.TryParse(wrong.Validation.ProposedData["UNIQUE_DOK_ID"], out _));
            // Row 104 gets exactly one issue key, and that key starts with the message for an id
            // shared by several records.
            StringAssert.StartsWith(issues.Single(i => i.XXSysId == 104).IssueKeys.Single(), "Der Datensatz ist mehreren Kammermitgliedern zugeordnet.");
            // Each finding carries its own DOKU_NR, and its key names it before the XXSYSID.
            Assert.AreEqual(1104, issues.Single(i => i.XXSysId == 104).DocumentNumber);
            StringAssert.EndsWith(issues.Single(i => i.XXSysId == 104).IssueKeys.Single(), "_1104_104");
            // One query proposes the new ids of both duplicates: each row its own.
            Assert.AreNotEqual(issues.Single(i => i.XXSysId == 104).Validation.ProposedData["UNIQUE_DOK_ID"], issues.Single(i => i.XXSysId == 105).Validation.ProposedData["UNIQUE_DOK_ID"]);
        }

        /// <summary>
        /// Row 201 has the slash form. Row 202 already has the target form. Row 203 has
        /// SYSINDEXSTATE 70000. Row 204 has a slash but no number after it.
        /// </summary>
        [TestMethod]
        public void RebuildAuftragAjNr_ProposesTheYearNumberFormOfOrderNumbersWithASlash()
        {
            // These rows go into I_ARCHIV, not I_KAMMER, so this check reads the archive table.
            Execute(@"INSERT INTO I_ARCHIV (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, AUFTRAG_AJ_NR, SYSINDEXSTATE) VALUES
                (201, 'A1', '1EC20177-D3E5-4C6A-9123-2165F73C789D', 201, '2023/15', 0),
                (202, 'A2', '2EC20177-D3E5-4C6A-9123-2165F73C789D', 202, '2023 - 000015', 0),
                (203, 'A3', '3EC20177-D3E5-4C6A-9123-2165F73C789D', 203, '2024/7', 70000),
                (204, 'A4', '4EC20177-D3E5-4C6A-9123-2165F73C789D', 204, '2024 / ', 0)");

            var issues = Run(new RebuildAuftragAjNrEntryPoint(), 200, out var status);

            Assert.IsFalse(status.HasErrors);
            // Rows 202 and 203 must not be reported: 202 is already in the target form and 203 is
            // excluded by its state.
            CollectionAssert.AreEquivalent(new[] { 201, 204 }, issues.Select(i => i.XXSysId).ToList());
            // Traces the conversion: "2023/15" becomes the year, " - ", then the number padded to
            // six digits, giving "2023 - 000015".
            Assert.AreEqual("2023 - 000015", issues.Single(i => i.XXSysId == 201).Validation.ProposedData["AUFTRAG_AJ_NR"]);
            // With nothing after the slash, the proposal equals the stored value unchanged.
            Assert.AreEqual("2024 / ", issues.Single(i => i.XXSysId == 204).Validation.ProposedData["AUFTRAG_AJ_NR"]);
            // Checks the validation type on whichever finding comes first in the list; both
            // findings are expected to be warnings.
            Assert.AreEqual(DQToolValidationType.Warning, issues[0].Validation.ValidationType);
        }
    
        /// <summary>
        /// The user table has a name held by two active users (301 and 302), a name held by one
        /// active user (303), and a name held only by the user with SYSINDEXSTATE 65000 (304).
        /// </summary>
        [TestMethod]
        public void Erlediger_FindsCompletedByNamesThatAreAmbiguousEmptyOrNoActiveUser()
        {
            Execute(@"INSERT INTO XSUSR_SCHEMA (ID, LANGNAME, SYSINDEXSTATE, SYSROWID) VALUES
                (301, 'Anna Berg', 0, 'X301'), (302, 'Anna Berg', 0, 'X302'), (303, 'Carl Dorn', 0, 'X303'), (304, 'Ex Mitarbeiter', 65000, 'X304')");
            // Document 301 names the uniquely held user. Document 302 names the doubly held user.
            // Documents 303 and 304 hold an empty string and "0". Document 305 names the inactive
            // user. Document 306 has SYSINDEXSTATE 65000.
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ERLEDIGUNG_BEZ, SYSINDEXSTATE) VALUES
                (301, 'E1', '31C20177-D3E5-4C6A-9123-2165F73C789D', 301, 'Carl Dorn', 0),
                (302, 'E2', '32C20177-D3E5-4C6A-9123-2165F73C789D', 302, 'Anna Berg', 0),
                (303, 'E3', '33C20177-D3E5-4C6A-9123-2165F73C789D', 303, '', 0),
                (304, 'E4', '34C20177-D3E5-4C6A-9123-2165F73C789D', 304, '0', 0),
                (305, 'E5', '35C20177-D3E5-4C6A-9123-2165F73C789D', 305, 'Ex Mitarbeiter', 0),
                (306, 'E6', '36C20177-D3E5-4C6A-9123-2165F73C789D', 306, 'Niemand', 65000)");

            var issues = Run(new ErledigerEntryPoint(), 300, out var status);

            Assert.IsFalse(status.HasErrors);
            // Empty and "0" both count as findings, while document 306 is skipped because of its
            // own state.
            CollectionAssert.AreEquivalent(new[] { 302, 303, 304, 305 }, issues.Select(i => i.XXSysId).ToList());
            // A name matching two active users is reported as not current rather than as missing.
            CollectionAssert.Contains(issues.Single(i => i.XXSysId == 302).IssueKeys.ToList(), "Erlediger: BEZ ist nicht aktuell");
            // A name held only by an inactive user is reported as not present.
            CollectionAssert.Contains(issues.Single(i => i.XXSysId == 305).IssueKeys.ToList(), "Erlediger: BEZ nicht vorhanden");
        }

        /// <summary>
        /// Master persons P401 and P402. Document 401 agrees with the master data. Document 402 has
        /// a different short name. Document 403 has P402's id with a foreign KENNUMMER. Document
        /// 404 has an id absent from the master data. Document 405 has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void Person_FindsChamberDocumentsWhosePersonDisagreesWithThePersonMasterData()
        {
            Execute(@"INSERT INTO N_PERSON (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE, SYSROWID) VALUES
                ('P401', '4001', 'Anna', 0, 'NP401'), ('P402', '4002', 'Bert', 0, 'NP402')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE) VALUES
                (401, 'P1', '41D20177-D3E5-4C6A-9123-2165F73C789D', 401, 'P401', '4001', 'Anna', 0),
                (402, 'P2', '42D20177-D3E5-4C6A-9123-2165F73C789D', 402, 'P401', '4001', 'Anne', 0),
                (403, 'P3', '43D20177-D3E5-4C6A-9123-2165F73C789D', 403, 'P402', '4999', 'Bert', 0),
                (404, 'P4', '44D20177-D3E5-4C6A-9123-2165F73C789D', 404, 'PX', '4998', 'Bert', 0),
                (405, 'P5', '45D20177-D3E5-4C6A-9123-2165F73C789D', 405, 'P401', '4001', 'Anne', 65000)");

            var issues = Run(new PersonEntryPoint(), 400, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 402, 403, 404 }, issues.Select(i => i.XXSysId).ToList());
            // For a short-name mismatch, the proposal is the master row's short name, looked up
            // through the document's PERSON_ID.
            Assert.AreEqual("Anna", issues.Single(i => i.XXSysId == 402).Validation.ProposedData["PERSON_KURZNAME"]);
            // For a KENNUMMER mismatch, the proposal is the master KENNUMMER of the same
            // PERSON_ID, "4002" for P402.
            Assert.AreEqual("4002", issues.Single(i => i.XXSysId == 403).Validation.ProposedData["PERSON_KENNUMMER"]);
            // An id with no master row gets its own validation type instead of a proposal.
            Assert.AreEqual(DQToolValidationType.IncorrectPerson, issues.Single(i => i.XXSysId == 404).Validation.ValidationType);
        }

        /// <summary>
        /// Rows 1801 and 1802 point at the same master person but have DOKU_NR 1801 and 15801, far
        /// apart. If the check reads documents in DOKU_NR ranges, these land in different ranges,
        /// and each must still get its proposal.
        /// </summary>
        [TestMethod]
        public void Person_ProposesThePersonInEveryWindowOfDocumentNumbers()
        {
            Execute(@"INSERT INTO N_PERSON (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE, SYSROWID) VALUES ('P1801', '18001', 'Carla', 0, 'NP1801')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE) VALUES
                (1801, 'W1', '81D20177-D3E5-4C6A-9123-2165F73C789D', 1801, 'P1801', '18001', 'Karla', 0),
                (1802, 'W2', '82D20177-D3E5-4C6A-9123-2165F73C789D', 15801, 'P1801', '18999', 'Carla', 0)");

            var issues = Run(new PersonEntryPoint(), 1800, out var status);

            Assert.IsFalse(status.HasErrors);
            // The short name is corrected for the row with the low DOKU_NR.
            Assert.AreEqual("Carla", issues.Single(i => i.XXSysId == 1801).Validation.ProposedData["PERSON_KURZNAME"]);
            // The KENNUMMER is corrected for the row with the high DOKU_NR, 15801.
            Assert.AreEqual("18001", issues.Single(i => i.XXSysId == 1802).Validation.ProposedData["PERSON_KENNUMMER"]);
        }

        /// <summary>
        /// A second master row with a NULL short name sits next to the row the document refers to.
        /// The NULL must not stop the comparison for the other person.
        /// </summary>
        [TestMethod]
        public void Person_FindsChamberDocumentsAlsoWhenAMasterPersonHasNoShortName()
        {
            Execute(@"INSERT INTO N_PERSON (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE, SYSROWID) VALUES
                ('P2001', '20001', 'Dora', 0, 'NP2001'), ('P2002', '20002', NULL, 0, 'NP2002')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE) VALUES
                (2001, 'N1', '01F20177-D3E5-4C6A-9123-2165F73C789D', 2001, 'P2001', '20001', 'Dori', 0)");

            var issues = Run(new PersonEntryPoint(), 2000, out var status);

            Assert.IsFalse(status.HasErrors);
            // The proposal comes from the master row that has a short name, despite the NULL in
            // the neighbouring row.
            Assert.AreEqual("Dora", issues.Single(i => i.XXSysId == 2001).Validation.ProposedData["PERSON_KURZNAME"]);
        }

        /// <summary>
        /// The master tree has area 601, folder 611 and register 621 on one branch, and area 602,
        /// folder 612 and register 622 on the other. Document 601 follows the tree. Document 602
        /// misspells the area name. Document 603 puts register 622, which belongs to folder 612,
        /// under folder 611. Document 604 has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void Arp_FindsChamberDocumentsFiledOutsideTheFilingPlan()
        {
            Execute(@"INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSROWID) VALUES (601, 'Recht', 0, 'B601'), (602, 'Bildung', 0, 'B602')");
            Execute(@"INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, SYSINDEXSTATE, SYSROWID) VALUES (611, 'Satzung', 601, 0, 'O611'), (612, 'Kurse', 602, 0, 'O612')");
            Execute(@"INSERT INTO N_ARP_REGISTER (ARP_REGISTER_ID, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSINDEXSTATE, SYSROWID) VALUES (621, 'Fassung', 611, 0, 'R621'), (622, 'Termine', 612, 0, 'R622')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE) VALUES
                (601, 'R1', '61D20177-D3E5-4C6A-9123-2165F73C789D', 601, 601, 'Recht', 611, 'Satzung', 621, 'Fassung', 0),
                (602, 'R2', '62D20177-D3E5-4C6A-9123-2165F73C789D', 602, 601, 'Rechte', 611, 'Satzung', 621, 'Fassung', 0),
                (603, 'R3', '63D20177-D3E5-4C6A-9123-2165F73C789D', 603, 601, 'Recht', 611, 'Satzung', 622, 'Termine', 0),
                (604, 'R4', '64D20177-D3E5-4C6A-9123-2165F73C789D', 604, 601, 'Rechte', 611, 'Satzung', 621, 'Fassung', 65000)");

            var issues = Run(new ARPEntryPoint(), 600, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 602, 603 }, issues.Select(i => i.XXSysId).ToList());
            // The error text quotes the document's wrong area name, not the master name.
            StringAssert.Contains(issues.Single(i => i.XXSysId == 602).Validation.ErrorText, "Bereich 'Rechte'");
            // The error text names both the register and the folder it was wrongly filed under.
            StringAssert.Contains(issues.Single(i => i.XXSysId == 603).Validation.ErrorText, "Register 'Termine' gehört nicht zu Ordner 'Satzung'");
        }

        /// <summary>
        /// Client 701 is active and client 702 has SYSINDEXSTATE 65000. Archive document 702 refers
        /// to client 799, which has no master row. Receipt 751 refers to the inactive client 702,
        /// and receipt 752 to the active one.
        /// </summary>
        [TestMethod]
        public void DeletedMandant_FindsDocumentsAndReceiptsOfDeletedOrMissingClients()
        {
            Execute(@"INSERT INTO N_MANDANT (MANDANT_ID, MANDANT_NR, MANDANT_BEZ, SYSINDEXSTATE, SYSROWID) VALUES
                ('000000701', '701', 'Muster GmbH', 0, 'M701'), ('000000702', '702', 'Alt KG', 65000, 'M702')");
            Execute(@"INSERT INTO I_ARCHIV (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, MANDANT_ID, MANDANT_NR, SYSINDEXSTATE) VALUES
                (701, 'D1', '71E20177-D3E5-4C6A-9123-2165F73C789D', 701, '000000701', '701', 0),
                (702, 'D2', '72E20177-D3E5-4C6A-9123-2165F73C789D', 702, '000000799', '799', 0),
                (703, 'D3', '73E20177-D3E5-4C6A-9123-2165F73C789D', 703, '000000799', '799', 65000)");
            // Receipts live in I_BELEG and are numbered by BELEG_NR rather than DOKU_NR; the check
            // covers both tables in one run.
            Execute(@"INSERT INTO I_BELEG (XXSYSID, XHDOC, UNIQUE_DOK_ID, BELEG_NR, MANDANT_ID, MANDANT_NR, SYSINDEXSTATE) VALUES
                (751, 'B1', '75E20177-D3E5-4C6A-9123-2165F73C789D', 751, '000000702', '702', 0),
                (752, 'B2', '76E20177-D3E5-4C6A-9123-2165F73C789D', 752, '000000701', '701', 0)");

            var issues = Run(new DeletedMandantDataEntryPoint(), 700, out var status);

            Assert.IsFalse(status.HasErrors);
            // Both a missing client and an inactive client count as findings, and rows with
            // SYSINDEXSTATE 65000 are skipped.
            CollectionAssert.AreEquivalent(new[] { 702, 751 }, issues.Select(i => i.XXSysId).ToList());
            // DDCName tells which table a finding came from, since the two tables share one
            // XXSYSID window.
            Assert.AreEqual("I_BELEG", issues.Single(i => i.XXSysId == 751).DDCName);
            Assert.AreEqual(DQToolValidationType.Warning, issues.Single(i => i.XXSysId == 702).Validation.ValidationType);
        }

        [TestMethod]
        public void FillZerosInMandantId_ProposesShortClientIdsPaddedToNineDigits_AlsoOfReceiptsNumberedAboveEveryDocument()
        {
            // Row 801 has a four-digit client id, row 802 the same id already padded to nine
            // digits, and row 803 the short id with SYSINDEXSTATE 65000.
            Execute(@"INSERT INTO I_ARCHIV (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, MANDANT_ID, SYSINDEXSTATE) VALUES
                (801, 'Z1', '81E20177-D3E5-4C6A-9123-2165F73C789D', 801, '4711', 0),
                (802, 'Z2', '82E20177-D3E5-4C6A-9123-2165F73C789D', 802, '000004711', 0),
                (803, 'Z3', '83E20177-D3E5-4C6A-9123-2165F73C789D', 803, '4711', 65000)");
            // BELEG_NR 150851 is far above every DOKU_NR in this test, so the receipt is reached
            // only if receipts are read across their own number range.
            Execute(@"INSERT INTO I_BELEG (XXSYSID, XHDOC, UNIQUE_DOK_ID, BELEG_NR, MANDANT_ID, SYSINDEXSTATE) VALUES
                (851, 'B1', '85E20177-D3E5-4C6A-9123-2165F73C789D', 150851, '12', 0)");

            var issues = Run(new FillZerosInMandantIdEntryPoint(), 800, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 801, 851 }, issues.Select(i => i.XXSysId).ToList());
            // Left-padding with zeros to nine characters: "4711" gets five zeros and becomes
            // "000004711".
            Assert.AreEqual("000004711", issues.Single(i => i.XXSysId == 801).Validation.ProposedData["MANDANT_ID"]);
            // The same rule applied to a two-digit id: "12" gets seven zeros and becomes
            // "000000012".
            Assert.AreEqual("000000012", issues.Single(i => i.XXSysId == 851).Validation.ProposedData["MANDANT_ID"]);
        }

        /// <summary>
        /// Row 901 has matching dates. Row 902's creation date differs from its document date. Row
        /// 903 has no creation date. Row 904 has no creation date but SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void ErstellDatum_ProposesTheDocumentDateWhereTheCreationDateIsMissingOrOther()
        {
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, DOKU_DATUM, ERSTELL_DATUM, SYSINDEXSTATE) VALUES
                (901, 'T1', '91E20177-D3E5-4C6A-9123-2165F73C789D', 901, '2024-03-01', '2024-03-01', 0),
                (902, 'T2', '92E20177-D3E5-4C6A-9123-2165F73C789D', 902, '2024-03-02', '2024-05-01', 0),
                (903, 'T3', '93E20177-D3E5-4C6A-9123-2165F73C789D', 903, '2024-03-03', NULL, 0),
                (904, 'T4', '94E20177-D3E5-4C6A-9123-2165F73C789D', 904, '2024-03-04', NULL, 65000)");

            var issues = Run(new ErstellDatumEntryPoint(), 900, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 902, 903 }, issues.Select(i => i.XXSysId).ToList());
            // Checks the type on the first finding; both findings are expected to use Retype.
            Assert.AreEqual(DQToolValidationType.Retype, issues[0].Validation.ValidationType);
            // The stored creation date is kept as incorrect data, rendered in yyyy-MM-dd form.
            Assert.AreEqual("2024-05-01", issues.Single(i => i.XXSysId == 902).Validation.IncorrectData["ERSTELL_DATUM"].Value);
            // A missing creation date is filled with the row's DOKU_DATUM, here "2024-03-03".
            Assert.AreEqual("2024-03-03", issues.Single(i => i.XXSysId == 903).Validation.ProposedData["ERSTELL_DATUM"]);
        }

        /// <summary>
        /// Only P1001 exists in the person master data; rows 1002 and 1003 refer to P1099, and 1003
        /// has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void DeletedPerson_FindsChamberDocumentsOfPersonsNoLongerInThePersonMasterData()
        {
            Execute(@"INSERT INTO N_PERSON (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE, SYSROWID) VALUES ('P1001', '10001', 'Ida', 0, 'NP1001')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE) VALUES
                (1001, 'Q1', 'A1E20177-D3E5-4C6A-9123-2165F73C789D', 1001, 'P1001', '10001', 'Ida', 0),
                (1002, 'Q2', 'A2E20177-D3E5-4C6A-9123-2165F73C789D', 1002, 'P1099', '10099', 'Weg', 0),
                (1003, 'Q3', 'A3E20177-D3E5-4C6A-9123-2165F73C789D', 1003, 'P1099', '10099', 'Weg', 65000)");

            var issues = Run(new DeletedPersonEntryPoint(), 1000, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1002 }, issues.Select(i => i.XXSysId).ToList());
            // The error text carries the document's own short name, since the master data has no
            // row to take one from.
            StringAssert.Contains(issues[0].Validation.ErrorText, "Weg");
        }

        /// <summary>
        /// The only master person has a NULL short name. The document's person P1999 must still be
        /// found as absent, not hidden by the NULL.
        /// </summary>
        [TestMethod]
        public void DeletedPerson_FindsChamberDocumentsOfDeletedPersonsAlsoWhenAPersonHasNoShortName()
        {
            Execute(@"INSERT INTO N_PERSON (PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE, SYSROWID) VALUES ('P1901', '19001', NULL, 0, 'NP1901')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE) VALUES
                (1901, 'O1', 'E1F20177-D3E5-4C6A-9123-2165F73C789D', 1901, 'P1999', '19099', 'Fort', 0)");

            var issues = Run(new DeletedPersonEntryPoint(), 1900, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1901 }, issues.Select(i => i.XXSysId).ToList());
        }

        /// <summary>
        /// The event master row has no SYSINDEXSTATE column, so presence is matched by the
        /// EREIGNIS_KÜRZEL code alone. Row 1102 uses a code absent from it, and row 1103 does the
        /// same with SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void DeletedEreignis_FindsChamberDocumentsOfEventsNoLongerInTheEventMasterData()
        {
            Execute(@"INSERT INTO N_KAMMER_EREIGNIS (EREIGNIS_KÜRZEL, EREIGNIS_TYP, EREIGNIS_GREMIUM, EREIGNIS_JAHR, SYSROWID) VALUES ('VV1101', 'VV', 'Vollversammlung', 2024, 'E1101')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, EREIGNIS_KÜRZEL, EREIGNIS_TYP, EREIGNIS_GREMIUM, SYSINDEXSTATE) VALUES
                (1101, 'V1', 'B1E20177-D3E5-4C6A-9123-2165F73C789D', 1101, 'VV1101', 'VV', 'Vollversammlung', 0),
                (1102, 'V2', 'B2E20177-D3E5-4C6A-9123-2165F73C789D', 1102, 'XX1199', 'VV', 'Vollversammlung', 0),
                (1103, 'V3', 'B3E20177-D3E5-4C6A-9123-2165F73C789D', 1103, 'XX1199', 'VV', 'Vollversammlung', 65000)");

            var issues = Run(new DeletedEreignisEntryPoint(), 1100, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1102 }, issues.Select(i => i.XXSysId).ToList());
            // The error text quotes the missing event code.
            StringAssert.Contains(issues[0].Validation.ErrorText, "XX1199");
        }

        /// <summary>
        /// The master file number B/1207/2023 is split into area, area number, year and
        /// description. Row 1201 agrees. Row 1202 has another area. Row 1203 has a number with no
        /// master row. Row 1204 has the same number with SYSINDEXSTATE 65001. Row 1205 has empty or
        /// NULL parts but the master description.
        /// </summary>
        [TestMethod]
        public void FileNumber_FindsFileNumbersWhoseFieldsDisagreeOrThatDoNotExist()
        {
            Execute(@"INSERT INTO N_KAMMER_AKTENZEICHEN (AKTENZEICHEN, BEREICH, BEREICHNR, JAHR, BEZEICHNUNG, SYSINDEXSTATE, SYSROWID) VALUES ('B/1207/2023', 'B', '1207', '2023', 'Akte B', 0, 'AZ1207')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_BEZEICHNUNG, SYSINDEXSTATE) VALUES
                (1201, 'F1', 'C1E20177-D3E5-4C6A-9123-2165F73C789D', 1201, 'B/1207/2023', 'B', '1207', '2023', 'Akte B', 0),
                (1202, 'F2', 'C2E20177-D3E5-4C6A-9123-2165F73C789D', 1202, 'B/1207/2023', 'C', '1207', '2023', 'Akte B', 0),
                (1203, 'F3', 'C3E20177-D3E5-4C6A-9123-2165F73C789D', 1203, 'Z/1209/2020', 'Z', '1209', '2020', '', 0),
                (1204, 'F4', 'C4E20177-D3E5-4C6A-9123-2165F73C789D', 1204, 'Z/1209/2020', 'Z', '1209', '2020', '', 65001),
                (1205, 'F5', 'C5E20177-D3E5-4C6A-9123-2165F73C789D', 1205, 'B/1207/2023', '', NULL, '', 'Akte B', 0)");

            var issues = Run(new FileNumberEntryPoint(), 1200, out var status);

            Assert.IsFalse(status.HasErrors);
            // Row 1204 being absent shows the skipping also holds for a state of 65001, not only
            // 65000.
            CollectionAssert.AreEquivalent(new[] { 1202, 1203, 1205 }, issues.Select(i => i.XXSysId).ToList());
            CollectionAssert.Contains(issues.Single(i => i.XXSysId == 1202).IssueKeys.ToList(), "FileNumberKeysAreDifferent");
            CollectionAssert.Contains(issues.Single(i => i.XXSysId == 1203).IssueKeys.ToList(), "FileNumberNotFound");
            // Empty single fields are also keys that differ from the file number: the first (specific) finding stays.
            var emptyFields = issues.Single(i => i.XXSysId == 1205);
            // Row 1205 carries exactly one key, so the general key for differing parts must not be
            // added on top of the specific one.
            CollectionAssert.AreEqual(new[] { "FileNumberAllKeysAreEmptyButDescriptionIsEqual" }, emptyFields.IssueKeys.ToList());
            // The empty area number is filled from the master row, "1207", although the document
            // stored NULL for it.
            Assert.AreEqual("1207", emptyFields.Validation.ProposedData["AZ_BEREICHNR"]);
        }

        /// <summary>
        /// Master seminar L1301 is active. Rows 1302 and 1303 refer to L1399, which has no master
        /// row; 1303 has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void DeletedSeminar_FindsChamberDocumentsOfSeminarsNoLongerInTheSeminarMasterData()
        {
            Execute(@"INSERT INTO N_LEHRGANG (LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE, SYSROWID) VALUES ('L1301', 'K1301', 'Meisterkurs', 2024, 0, 'NL1301')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE) VALUES
                (1301, 'S1', 'D1E20177-D3E5-4C6A-9123-2165F73C789D', 1301, 'L1301', 'K1301', 'Meisterkurs', 2024, 0),
                (1302, 'S2', 'D2E20177-D3E5-4C6A-9123-2165F73C789D', 1302, 'L1399', 'K1399', 'Alter Kurs', 2020, 0),
                (1303, 'S3', 'D3E20177-D3E5-4C6A-9123-2165F73C789D', 1303, 'L1399', 'K1399', 'Alter Kurs', 2020, 65000)");

            var issues = Run(new DeletedSeminarEntryPoint(), 1300, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1302 }, issues.Select(i => i.XXSysId).ToList());
            // The error text carries the document's seminar short name.
            StringAssert.Contains(issues[0].Validation.ErrorText, "Alter Kurs");
        }

        /// <summary>
        /// One active master branch: area 1401, folder 1411, register 1421. Document 1402 misspells
        /// the area name. Document 1403 misspells the register name. Document 1404 misspells both
        /// but has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void ArpConsolidation_ProposesTheActiveAreaFolderOrRegisterWhereNameAndIdHaveNoMasterRow()
        {
            Execute(@"INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSROWID) VALUES (1401, 'Vertrieb', 0, 'B1401')");
            Execute(@"INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, SYSINDEXSTATE, SYSROWID) VALUES (1411, 'Angebote', 1401, 0, 'O1411')");
            Execute(@"INSERT INTO N_ARP_REGISTER (ARP_REGISTER_ID, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSINDEXSTATE, SYSROWID) VALUES (1421, 'Kunden', 1411, 0, 'R1421')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE) VALUES
                (1401, 'C1', 'E1E20177-D3E5-4C6A-9123-2165F73C789D', 1401, 1401, 'Vertrieb', 1411, 'Angebote', 1421, 'Kunden', 0),
                (1402, 'C2', 'E2E20177-D3E5-4C6A-9123-2165F73C789D', 1402, 1401, 'Vertriebe', 1411, 'Angebote', 1421, 'Kunden', 0),
                (1403, 'C3', 'E3E20177-D3E5-4C6A-9123-2165F73C789D', 1403, 1401, 'Vertrieb', 1411, 'Angebote', 1421, 'Kunde', 0),
                (1404, 'C4', 'E4E20177-D3E5-4C6A-9123-2165F73C789D', 1404, 1401, 'Vertriebe', 1411, 'Angebote', 1421, 'Kunde', 65000)");

            var issues = Run(new ArpConsolidationEntryPoint(), 1400, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1402, 1403 }, issues.Select(i => i.XXSysId).ToList());
            // The proposal is the active master name for the area id the document already holds.
            Assert.AreEqual("Vertrieb", issues.Single(i => i.XXSysId == 1402).Validation.ProposedData["ARP_BEREICH_BEZ"]);
            Assert.AreEqual("Kunden", issues.Single(i => i.XXSysId == 1403).Validation.ProposedData["ARP_REGISTER_BEZ"]);
            // The register id is proposed as text ("1421") alongside the register name, so both
            // columns are set together.
            Assert.AreEqual("1421", issues.Single(i => i.XXSysId == 1403).Validation.ProposedData["ARP_REGISTER_ID"]);
        }

        [TestMethod]
        public void ArpConsolidation_FindsAnAreaWhoseNameAndIdOnlyJoinLikeAnotherAreasMasterRow()
        {
            // Two areas whose name-plus-id strings collide when joined without a separator; only
            // area 12 has a folder and register under it.
            Execute(@"INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSROWID) VALUES (12, 'Nord', 0, 'B2112'), (2, 'Süd', 0, 'B2102')");
            Execute(@"INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, SYSINDEXSTATE, SYSROWID) VALUES (2111, 'Akten', 12, 0, 'O2111')");
            Execute(@"INSERT INTO N_ARP_REGISTER (ARP_REGISTER_ID, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSINDEXSTATE, SYSROWID) VALUES (2121, 'Belege', 2111, 0, 'R2121')");
            // Nord1 with id 2 reads Nord12 like the area Nord with id 12 when joined without a separator.
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE) VALUES
                (2101, 'A1', 'A1E20177-D3E5-4C6A-9123-2165F73C789D', 2101, 12, 'Nord', 2111, 'Akten', 2121, 'Belege', 0),
                (2102, 'A2', 'A2E20177-D3E5-4C6A-9123-2165F73C789D', 2102, 2, 'Nord1', 2111, 'Akten', 2121, 'Belege', 0)");

            var issues = Run(new ArpConsolidationEntryPoint(), 2100, out var status);

            Assert.IsFalse(status.HasErrors);
            // Document 2101 matches area 12 exactly and must not be reported.
            Assert.AreEqual(2102, issues.Single().XXSysId);
            // The proposal keeps the document's own area id, 2, as text.
            Assert.AreEqual("2", issues[0].Validation.ProposedData["ARP_BEREICH_ID"]);
        }

        /// <summary>
        /// Master area 33 is upper case. Document 1501 differs only in case. Document 1502 matches
        /// exactly. Document 1503 differs in more than case. Document 1504 differs only in case but
        /// has SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void BereichToUpperCase_ProposesTheAreaDescriptionWhereTheDocumentsAreaNameDiffersOnlyInCase()
        {
            Execute(@"INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSROWID) VALUES (33, 'STEUERN', 'STEUERN', 0, 'B33')");
            Execute(@"INSERT INTO I_ARCHIV (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, ARP_BEREICH_ID, ARP_BEREICH_BEZ, SYSINDEXSTATE) VALUES
                (1501, 'G1', 'F1E20177-D3E5-4C6A-9123-2165F73C789D', 1501, 33, 'Steuern', 0),
                (1502, 'G2', 'F2E20177-D3E5-4C6A-9123-2165F73C789D', 1502, 33, 'STEUERN', 0),
                (1503, 'G3', 'F3E20177-D3E5-4C6A-9123-2165F73C789D', 1503, 33, 'Steuer', 0),
                (1504, 'G4', 'F4E20177-D3E5-4C6A-9123-2165F73C789D', 1504, 33, 'Steuern', 65000)");

            var issues = Run(new BereichToUpperCaseEntryPoint(), 1500, out var status);

            Assert.IsFalse(status.HasErrors);
            // Document 1503 must not be reported: a name that differs in more than letter case is
            // outside this check.
            Assert.AreEqual(1501, issues.Single().XXSysId);
            // The proposal is the master spelling, "STEUERN", for the document's "Steuern".
            Assert.AreEqual("STEUERN", issues[0].Validation.ProposedData["ARP_BEREICH_BEZ"]);
            Assert.AreEqual(DQToolValidationType.ProposeValueDifferently, issues[0].Validation.ValidationType);
        }

        /// <summary>
        /// Master client 000001601 is active. Document 1602 has a shorter name. Document 1603 has
        /// another client number. Document 1604 has the shorter name with SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void Mandant_FindsChamberDocumentsWhoseClientDisagreesWithTheClientMasterData()
        {
            Execute(@"INSERT INTO N_MANDANT (MANDANT_ID, MANDANT_NR, MANDANT_BEZ, SYSINDEXSTATE, SYSROWID) VALUES ('000001601', '1601', 'Alpha GmbH', 0, 'M1601')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, MANDANT_ID, MANDANT_NR, MANDANT_BEZ, SYSINDEXSTATE) VALUES
                (1601, 'M1', '01F20177-D3E5-4C6A-9123-2165F73C789D', 1601, '000001601', '1601', 'Alpha GmbH', 0),
                (1602, 'M2', '02F20177-D3E5-4C6A-9123-2165F73C789D', 1602, '000001601', '1601', 'Alpha', 0),
                (1603, 'M3', '03F20177-D3E5-4C6A-9123-2165F73C789D', 1603, '000001601', '1699', 'Alpha GmbH', 0),
                (1604, 'M4', '04F20177-D3E5-4C6A-9123-2165F73C789D', 1604, '000001601', '1601', 'Alpha', 65000)");

            var issues = Run(new MandantEntryPoint(), 1600, out var status);

            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1602, 1603 }, issues.Select(i => i.XXSysId).ToList());
            var wrongName = issues.Single(i => i.XXSysId == 1602);
            // A name mismatch with an active master row is a definite finding, proposing the
            // master name.
            Assert.AreEqual(DQToolValidationType.Definite, wrongName.Validation.ValidationType);
            Assert.AreEqual("Alpha GmbH", wrongName.Validation.ProposedData["MANDANT_BEZ"]);
        }

        [TestMethod]
        public void Mandant_VoidsEveryDocumentOfAGroupWhoseClientIsNoLongerActive()
        {
            // The only master row for this client has SYSINDEXSTATE 70000, and both documents
            // below refer to it with the same id, number and name.
            Execute(@"INSERT INTO N_MANDANT (MANDANT_ID, MANDANT_NR, MANDANT_BEZ, SYSINDEXSTATE, SYSROWID) VALUES ('000001901', '1901', 'Delta GmbH', 70000, 'M1901')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, MANDANT_ID, MANDANT_NR, MANDANT_BEZ, SYSINDEXSTATE) VALUES
                (1901, 'M5', '05F20177-D3E5-4C6A-9123-2165F73C789D', 1901, '000001901', '1901', 'Delta', 0),
                (1902, 'M6', '06F20177-D3E5-4C6A-9123-2165F73C789D', 1902, '000001901', '1901', 'Delta', 0)");

            var issues = Run(new MandantEntryPoint(), 1900, out var status);

            // one group; the provider finds no active client for it, so no document of it keeps a definite issue
            Assert.IsFalse(status.HasErrors);
            CollectionAssert.AreEquivalent(new[] { 1901, 1902 }, issues.Select(i => i.XXSysId).ToList());
            // Both documents appear in the findings, but every one of them has validation type
            // NoIssue.
            Assert.IsTrue(issues.All(i => i.Validation.ValidationType == DQToolValidationType.NoIssue));
        }

        /// <summary>
        /// Master seminar L1701 is active. Document 1702 has a misspelled short name. Document 1703
        /// has the same misspelling with SYSINDEXSTATE 65000.
        /// </summary>
        [TestMethod]
        public void Seminar_FindsChamberDocumentsWhoseSeminarDisagreesWithTheSeminarMasterData()
        {
            Execute(@"INSERT INTO N_LEHRGANG (LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE, SYSROWID) VALUES ('L1701', 'K1701', 'Grundkurs', 2025, 0, 'NL1701')");
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE) VALUES
                (1701, 'H1', '11F20177-D3E5-4C6A-9123-2165F73C789D', 1701, 'L1701', 'K1701', 'Grundkurs', 2025, 0),
                (1702, 'H2', '12F20177-D3E5-4C6A-9123-2165F73C789D', 1702, 'L1701', 'K1701', 'Grundkurz', 2025, 0),
                (1703, 'H3', '13F20177-D3E5-4C6A-9123-2165F73C789D', 1703, 'L1701', 'K1701', 'Grundkurz', 2025, 65000)");

            var issues = Run(new SeminarEntryPoint(), 1700, out var status);

            Assert.IsFalse(status.HasErrors);
            Assert.AreEqual(1702, issues.Single().XXSysId);
            // The short name is proposed from the master row with the same LEHRGANG_ID.
            Assert.AreEqual("Grundkurs", issues[0].Validation.ProposedData["LEHRGANG_KURZNAME"]);
            // The year is proposed as the string "2025", although it is stored as a number.
            Assert.AreEqual("2025", issues[0].Validation.ProposedData["LEHRGANG_JAHR"]);
        }

        [TestMethod]
        public void Seminar_FindsADocumentWhoseKeyIdAndNameOnlyConcatenateLikeAnotherSeminarsMasterRow()
        {
            // Row L2001 has key K2; row 2001 has key KL. Both have the same name and year, so only
            // key and id tell them apart.
            Execute(@"INSERT INTO N_LEHRGANG (LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE, SYSROWID) VALUES
                ('L2001', 'K2', 'Aufbaukurs', 2025, 0, 'NL2001'), ('2001', 'KL', 'Aufbaukurs', 2025, 0, 'NL2002')");
            // key K, id L2001: the seminar L2001 has key K2; K + L2001 + Aufbaukurs reads as KL + 2001 + Aufbaukurs
            Execute(@"INSERT INTO I_KAMMER (XXSYSID, XHDOC, UNIQUE_DOK_ID, DOKU_NR, LEHRGANG_ID, LEHRGANG_SCHLUESSEL, LEHRGANG_KURZNAME, LEHRGANG_JAHR, SYSINDEXSTATE) VALUES
                (2001, 'H4', '21F20177-D3E5-4C6A-9123-2165F73C789D', 2001, 'L2001', 'K', 'Aufbaukurs', 2025, 0)");

            var issues = Run(new SeminarEntryPoint(), 2000, out var status);

            Assert.IsFalse(status.HasErrors);
            // Exactly this document must be found, so key, id and name have to be matched as
            // separate fields rather than as one joined string.
            Assert.AreEqual(2001, issues.Single().XXSysId);
        }
    }
}
