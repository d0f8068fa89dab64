/*
 * Runs a SqlServer.exe child process as a test database server and checks, through
 * System.Data.SqlClient, the statements and client features the suite's data code depends on.
 * Start builds the instance and Launch starts the process with port 0, then reads the real port
 * from the first line the process prints; ConnectionString is only usable after that. The test
 * class keeps one instance in a static field for all its tests, each test using its own database
 * name, and a schema test starts a second instance of its own. Restart relaunches on the same data
 * folder, so data must survive while the port may change. Cleanup calls Dispose before DeleteData,
 * leaving the folder in place until then.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace PeldeRel.Suite.Tests {
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port with its own data folder, for the
    /// tests that need a database; Dispose stops it. The data folder stays until <see cref="DeleteData"/>.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable {
        /// <summary>
        /// Null before Launch and after Stop; Stop checks it, so stopping twice or disposing after
        /// a failed relaunch does nothing.
        /// </summary>
        private Process _process;
        public string DataDirectory { get; }
        /// <summary>
        /// Zero until Launch parses the startup line; because the process is started with port 0,
        /// the value can differ after every Restart.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>Folder of &lt;database&gt;.sql files a new database runs first (null: none).</summary>
        public string SchemaDirectory { get; }

        /// <summary>
        /// Private, so Start is the only way to get an instance, and every instance returned has
        /// already been launched.
        /// </summary>
        private SqlServerStandIn(string dataDirectory, string schemaDirectory) { DataDirectory = dataDirectory; SchemaDirectory = schemaDirectory; }

        public static SqlServerStandIn Start(string dataDirectory = null, string schemaDirectory = null) {
            // Without a data folder, a fresh temp path is used, for example sqlserver- followed by
            // 32 hex digits from the "N" GUID format, so separate runs never share data; the path
            // is only handed to the process here.
            var server = new SqlServerStandIn(dataDirectory ?? Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N")), schemaDirectory);
            server.Launch();
            return server;
        }

        /// <summary>The stand-in's program: stubs/SqlServer/bin/&lt;configuration&gt;/net48/SqlServer.exe of this checkout.</summary>
        private static string ProgramPath() {
            // Walks up from the test output folder to the first directory holding Suite.sln and
            // throws if none is found.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Suite.sln"))) dir = dir.Parent;
            if (dir == null) throw new FileNotFoundException("Suite.sln above " + AppDomain.CurrentDomain.BaseDirectory);
            // Takes the configuration from the folder above the output folder: a base directory of
            // .../bin/Release/net48/ gives "Release", and "Debug" is used when there is no parent.
            var configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent?.Name ?? "Debug";
            var path = Path.Combine(dir.FullName, "stubs", "SqlServer", "bin", configuration, "net48", "SqlServer.exe");
            // Falls back to the Debug build when the configuration's build is absent; that
            // fallback path is not checked, so a missing program shows up only when Process.Start
            // runs.
            return File.Exists(path) ? path : Path.Combine(dir.FullName, "stubs", "SqlServer", "bin", "Debug", "net48", "SqlServer.exe");
        }

        private void Launch() {
            var path = ProgramPath();
            // The data and schema paths are quoted so folders with spaces stay one argument; the
            // -schemas option is added only when a schema folder was given.
            var args = "-port 0 -data \"" + DataDirectory + "\"" + (SchemaDirectory == null ? "" : " -schemas \"" + SchemaDirectory + "\"");
            // Type "Mono.Runtime" exists only under Mono, where the exe is run through the mono
            // launcher with its path as the first argument; otherwise the exe is started directly.
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : path, mono ? "\"" + path + "\" " + args : args) {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true,
                WorkingDirectory = Path.GetDirectoryName(path)
            };
            _process = Process.Start(start);
            // Standard error is forwarded line by line with a prefix, so server messages appear in
            // the test output and the error pipe is drained.
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("SqlServer: " + e.Data); };
            _process.BeginErrorReadLine();
            // Blocks until the process prints its first line; null means it exited before printing
            // anything.
            var line = _process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening on 127.0.0.1,")) throw new InvalidOperationException("SqlServer stand-in did not start: " + line);
            Port = int.Parse(line.Substring("listening on 127.0.0.1,".Length).Split(' ')[0]);
        }

        /// <summary>The connection string the framework's connection manager builds, pointed at this stand-in.</summary>
        public string ConnectionString(string database) =>
            "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=sa;Password=stand-in;Pooling=false";

        /// <summary>
        /// Keeps DataDirectory and SchemaDirectory, so the new process opens the same data, but
        /// callers must rebuild connection strings because Port is read again.
        /// </summary>
        public void Restart() { Stop(); Launch(); }

        private void Stop() {
            if (_process == null) return;
            // Kills a running process and waits at most 10 seconds for it to end; a process that
            // has already exited is only disposed.
            if (!_process.HasExited) { _process.Kill(); _process.WaitForExit(10000); }
            _process.Dispose();
            _process = null;
        }

        /// <summary>
        /// Stops the process only; the data folder stays until DeleteData.
        /// </summary>
        public void Dispose() => Stop();

        /// <summary>
        /// Deletes the whole folder recursively, including anything tests put inside it; StopServer
        /// calls it after Dispose.
        /// </summary>
        public void DeleteData() { if (Directory.Exists(DataDirectory)) Directory.Delete(DataDirectory, true); }
    }

    /// <summary>The SQL Server stand-in, through Mono's System.Data.SqlClient as the suite's data code uses it.</summary>
    [TestClass]
    public class SqlServerTests {
        /// <summary>
        /// One server for every test of the class, created in StartServer and replaced in place
        /// only by Restart.
        /// </summary>
        private static SqlServerStandIn _server;

        [ClassInitialize]
        public static void StartServer(TestContext context) { _server = SqlServerStandIn.Start(); }

        [ClassCleanup]
        public static void StopServer() { _server.Dispose(); _server.DeleteData(); }

        /// <summary>
        /// Builds the connection string from the current Port on every call, so connections opened
        /// after Restart reach the new port.
        /// </summary>
        private static SqlConnection Open(string database) {
            var connection = new SqlConnection(_server.ConnectionString(database));
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The transaction must be passed when the connection has a pending local transaction,
        /// because SqlClient rejects commands that are not enlisted in it; the result is the
        /// affected row count.
        /// </summary>
        private static int Execute(SqlConnection connection, string sql, SqlTransaction transaction = null) {
            using (var command = new SqlCommand(sql, connection, transaction)) return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row as an object; the asserts compare it with
        /// boxed int values, so a result typed as bigint or decimal would not compare equal to 1 or
        /// 7.
        /// </summary>
        private static object Scalar(SqlConnection connection, string sql) {
            using (var command = new SqlCommand(sql, connection)) return command.ExecuteScalar();
        }

        [TestMethod]
        public void Open_ByDatabaseFilePath_ReachesTheDatabaseOfThatName() {
            // Opens with a file path as Initial Catalog and expects the connection to report only
            // the file name without extension as its database.
            using (var byPath = Open(@"C:\TORDEREL\DATEN\K0005210\DATA\PEA.mdf")) {
                Assert.AreEqual("PEA", byPath.Database);
                Execute(byPath, "CREATE TABLE [smartfix].[OPENTEST] ([ID] int NOT NULL)");
                Execute(byPath, "INSERT INTO smartfix.OPENTEST (ID) VALUES (7)");
            }
            // A second connection by bare name reads the row written through the path connection,
            // showing that both names reach the same database.
            using (var byName = Open("PEA")) Assert.AreEqual(7, Scalar(byName, "SELECT TOP 1 ID FROM [smartfix].[OPENTEST]"));
        }

        [TestMethod]
        public void ParameterizedInsertAndSelect_OnSchemaQualifiedTable_KeepTheTypes() {
            // The milliseconds end in 3, one of the endings SQL datetime stores exactly, so the
            // value read back can equal the value sent.
            var when = new DateTime(2021, 3, 4, 5, 6, 7, 123);
            var guid = Guid.NewGuid();
            // 70,003 characters, far more than 4,000, so the value exceeds any sized nvarchar
            // parameter and needs the nvarchar(max) column; the non-ASCII character checks the
            // Unicode round trip.
            var longText = new string('ä', 70000) + "end";
            using (var c = Open("TYPES")) {
                Execute(c, @"CREATE TABLE [smartfix].[MANDANT] ([ID] int IDENTITY(1,1) NOT NULL, [NAME] nvarchar(50) NULL, [WANN] datetime NULL,
                    [G] uniqueidentifier NULL, [AKTIV] bit NOT NULL, [DATEN] varbinary(max) NULL, [BETRAG] decimal(18,2) NULL, [TEXT] nvarchar(max) NULL,
                    CONSTRAINT [PK_MANDANT] PRIMARY KEY CLUSTERED ([ID] ASC)) ON [PRIMARY]");
                int id;
                // The batch returns the new identity as its result; SCOPE_IDENTITY yields a
                // decimal, and the CAST is what lets the (int) unbox below succeed.
                using (var insert = new SqlCommand("INSERT INTO smartfix.MANDANT (NAME, WANN, G, AKTIV, DATEN, BETRAG, TEXT) VALUES (@n, @w, @g, @a, @d, @b, @t); SELECT CAST(SCOPE_IDENTITY() AS int)", c)) {
                    insert.Parameters.AddWithValue("@n", "Müller & Söhne");
                    insert.Parameters.AddWithValue("@w", when);
                    insert.Parameters.AddWithValue("@g", guid);
                    insert.Parameters.AddWithValue("@a", true);
                    insert.Parameters.AddWithValue("@d", new byte[] { 0, 1, 254, 255 });
                    insert.Parameters.AddWithValue("@b", 1234.56m);
                    insert.Parameters.AddWithValue("@t", longText);
                    id = (int)insert.ExecuteScalar();
                }
                using (var select = new SqlCommand("SELECT ID, NAME, WANN, G, AKTIV, DATEN, BETRAG, TEXT FROM [smartfix].[MANDANT] WITH (NOLOCK) WHERE G = @g", c)) {
                    select.Parameters.AddWithValue("@g", guid);
                    using (var r = select.ExecuteReader()) {
                        Assert.IsTrue(r.Read());
                        Assert.AreEqual(id, r.GetInt32(0));
                        Assert.AreEqual("Müller & Söhne", r.GetString(1));
                        Assert.AreEqual(when, r.GetDateTime(2));
                        Assert.AreEqual(guid, r.GetGuid(3));
                        Assert.IsTrue(r.GetBoolean(4));
                        // The varbinary value is read through GetValue as byte[]; the bytes
                        // include both 0 and 255 to cover the ends of the byte range.
                        CollectionAssert.AreEqual(new byte[] { 0, 1, 254, 255 }, (byte[])r.GetValue(5));
                        Assert.AreEqual(1234.56m, r.GetDecimal(6));
                        Assert.AreEqual(longText, r.GetString(7));
                        // Exactly one row matches the new GUID.
                        Assert.IsFalse(r.Read());
                    }
                }
            }
        }

        [TestMethod]
        public void StatementOnMissingTable_ReachesTheClientAsSqlException() {
            using (var c = Open("ERRORS")) {
                var e = Assert.ThrowsException<SqlException>(() => Scalar(c, "SELECT COUNT(*) FROM torderel.u_dok_fehlt"));
                // 208 is SQL Server's error number for an invalid object name, and it must reach
                // the client unchanged.
                Assert.AreEqual(208, e.Number);
                // After the error the connection is still open and runs a further query, so one
                // failing statement does not end the session.
                Assert.AreEqual(ConnectionState.Open, c.State);
                Assert.AreEqual(1, Scalar(c, "SELECT 1"));
            }
        }

        [TestMethod]
        public void TransactionRollback_DiscardsRows_CommitKeepsThem() {
            using (var c = Open("TRANSACTIONS")) {
                Execute(c, "CREATE TABLE torderel.u_dmsmig_log (id int NOT NULL, text nvarchar(100) NULL)");
                using (var tx = c.BeginTransaction()) {
                    // The first transaction is rolled back, so its row with id 1 must not remain.
                    Execute(c, "INSERT torderel.u_dmsmig_log (id, text) VALUES (1, N'rolled back')", tx);
                    tx.Rollback();
                }
                using (var tx = c.BeginTransaction()) {
                    Execute(c, "INSERT torderel.u_dmsmig_log (id, text) VALUES (2, N'committed')", tx);
                    tx.Commit();
                }
                // Only the committed row is left, so SUM gives 2; a committed rollback would give
                // 3, and ISNULL turns the NULL of an empty table into 0.
                Assert.AreEqual(2, Scalar(c, "SELECT ISNULL(SUM(id), 0) FROM torderel.u_dmsmig_log"));
            }
        }

        [TestMethod]
        public void MergeOfTheSenderController_UpdatesAMatchIgnoringCase_AndInsertsOtherwise() {
            const string merge = @"MERGE [TORDEREL].[u_dok_absender] WITH ( UPDLOCK ) AS target
                USING (SELECT @bezeichnung AS [bezeichnung])
                AS source ON source.[bezeichnung] = target.[bezeichnung]
                WHEN MATCHED THEN
                        UPDATE SET target.[anrede] = @anrede
                WHEN NOT MATCHED THEN
                        INSERT ([absenderid], [bezeichnung], [anrede]) VALUES (@absenderid, @bezeichnung, @anrede);";
            using (var c = Open("DOKORG")) {
                Execute(c, "CREATE TABLE [TORDEREL].[u_dok_absender] ([absenderid] int NOT NULL PRIMARY KEY, [bezeichnung] nvarchar(100) NOT NULL, [anrede] nvarchar(50) NULL)");
                // Trace: sender 1 inserts a row; sender 2 differs only in letter case, matches it,
                // and updates its salutation to "Frau" without using id 2; sender 3 inserts. Every
                // MERGE therefore affects exactly one row.
                foreach (var sender in new[] { new object[] { 1, "Kanzlei A", "Herr" }, new object[] { 2, "kanzlei a", "Frau" }, new object[] { 3, "Kanzlei B", "Herr" } }) {
                    using (var command = new SqlCommand(merge, c)) {
                        command.Parameters.AddWithValue("@absenderid", sender[0]);
                        command.Parameters.AddWithValue("@bezeichnung", sender[1]);
                        command.Parameters.AddWithValue("@anrede", sender[2]);
                        Assert.AreEqual(1, command.ExecuteNonQuery());
                    }
                }
                Assert.AreEqual(2, Scalar(c, "SELECT COUNT(*) FROM torderel.u_dok_absender"));
                Assert.AreEqual("Frau", Scalar(c, "SELECT anrede FROM torderel.u_dok_absender WHERE absenderid = 1"));
                // Leaves 2 rows, row 1 holding "Frau", and a highest id of 3 because id 2 was
                // never inserted.
                Assert.AreEqual(3, Scalar(c, "SELECT max(absenderid) as maxabsenderid FROM torderel.u_dok_absender"));
            }
        }

        [TestMethod]
        public void InsertBatchOfTheDataModelManagers_RunsTheDatabasesFunctionAndProcedure_FromItsSchemaScript() {
            // The schema folder sits inside the shared server's data folder, so DeleteData in
            // StopServer removes it as well.
            var schemas = Path.Combine(_server.DataDirectory, "schemas");
            Directory.CreateDirectory(schemas);
            // The file is named after the database that should run it; GO splits the script into
            // batches because CREATE FUNCTION and CREATE PROCEDURE must each start a batch.
            File.WriteAllText(Path.Combine(schemas, "KANZLEI.sql"), @"
CREATE TABLE [dbo].[N_KZL_KST] ([KZL_KST_ID] varchar(10) NOT NULL PRIMARY KEY, [KZL_KST_BEZ] nvarchar(50) NULL)
CREATE TABLE [dbo].[N_ARP_ORDNER] ([ARP_ORDNER_ID] int NOT NULL PRIMARY KEY, [ARP_ORDNER_BEZ] nvarchar(50) NULL)
GO
CREATE FUNCTION [TORDEREL].[fn_dms_GenerateId] (@guid uniqueidentifier) RETURNS varchar(10)
AS
BEGIN
    RETURN LEFT(REPLACE(CONVERT(varchar(36), @guid), '-', ''), 10)
END
GO
CREATE PROCEDURE [TORDEREL].[p_dms_GetNextFreeARP_ORDNER_ID]
AS
BEGIN
    DECLARE @id int
    SELECT @id = ISNULL(MAX(ARP_ORDNER_ID), 0) + 1 FROM [dbo].[N_ARP_ORDNER]
    RETURN @id
END
GO");
            // A separate server with its own data folder and the schema folder, so the KANZLEI
            // database is new and runs the script; it is disposed when the using block ends.
            using (var server = SqlServerStandIn.Start(Path.Combine(_server.DataDirectory, "withschemas"), schemas))
            using (var c = new SqlConnection(server.ConnectionString("KANZLEI"))) {
                c.Open();
                using (var insert = new SqlCommand(@"
                    DECLARE @NEW_ID varchar(10);
                    SET @NEW_ID = @KZL_KST_ID;
                    IF @NEW_ID is NULL
                    BEGIN
                        SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        WHILE(EXISTS(SELECT 1 FROM [dbo].[N_KZL_KST] WHERE [KZL_KST_ID] = @NEW_ID))
                        BEGIN
                            SET @NEW_ID = [TORDEREL].fn_dms_GenerateId(newid());
                        END;
                    END;
                    INSERT INTO [dbo].[N_KZL_KST] ([KZL_KST_ID], [KZL_KST_BEZ]) VALUES (@NEW_ID, @KZL_KST_BEZ);
                    SELECT @NEW_ID;", c)) {
                    // DBNull.Value sends SQL NULL and so takes the generate-an-id branch of the
                    // batch.
                    insert.Parameters.AddWithValue("@KZL_KST_ID", DBNull.Value);
                    insert.Parameters.AddWithValue("@KZL_KST_BEZ", "Kostenstelle");
                    var id = (string)insert.ExecuteScalar();
                    // The function keeps the first 10 characters of the GUID with its dashes
                    // removed, so the id is always 10 long.
                    Assert.AreEqual(10, id.Length);
                    Assert.AreEqual("Kostenstelle", Scalar(c, "SELECT KZL_KST_BEZ FROM N_KZL_KST WHERE KZL_KST_ID = '" + id + "'"));
                }
                // The procedure returns MAX(ARP_ORDNER_ID)+1, or 1 on an empty table, through
                // RETURN, and EXEC @NEW_ID = captures that value; passing 0 takes the same branch
                // as NULL, so two runs give 1 and then 2.
                foreach (var expected in new[] { 1, 2 }) {
                    using (var insert = new SqlCommand(@"
                        DECLARE @NEW_ID INT;
                        SET @NEW_ID = @ARP_ORDNER_ID;
                        IF @NEW_ID IS NULL OR @NEW_ID = 0
                        BEGIN
                            EXEC @NEW_ID = [TORDEREL].p_dms_GetNextFreeARP_ORDNER_ID
                        END;
                        INSERT INTO [dbo].[N_ARP_ORDNER] ([ARP_ORDNER_ID], [ARP_ORDNER_BEZ]) VALUES (@NEW_ID, N'Ordner');
                        SELECT @NEW_ID;", c)) {
                        insert.Parameters.AddWithValue("@ARP_ORDNER_ID", 0);
                        Assert.AreEqual(expected, insert.ExecuteScalar());
                    }
                }
            }
        }

        [TestMethod]
        public void XmlBatchOfTheConsistencyManagers_UpdatesTheRowsWhoseKeyMatchesIgnoringCase() {
            using (var c = Open("MANDANTEN")) {
                Execute(c, "CREATE TABLE [dbo].[N_MANDANT] ([MANDANT_ID] nvarchar(10) NOT NULL, [MANDANT_GUID] nvarchar(128) NULL, [SYSMODIFYUSER] nvarchar(50) NULL)");
                // Three rows with no GUID yet; only M1 and M3 are named in the XML below.
                Execute(c, "INSERT INTO [dbo].[N_MANDANT] ([MANDANT_ID]) VALUES ('M1'), ('M2'), ('M3')");
                // sp_xml_preparedocument parses @doc into a handle, OPENXML with flag 2 maps child
                // elements to the Id and Guid columns, and sp_xml_removedocument frees the handle.
                using (var update = new SqlCommand(@"DECLARE @hdoc int
                            EXEC sp_xml_preparedocument @hdoc OUTPUT, @doc;
                            UPDATE [dbo].[N_MANDANT]
                                SET [MANDANT_GUID] = mapping.Guid, [SYSMODIFYUSER] = @SYSMODIFYUSER
                            FROM [dbo].[N_MANDANT] mdt
                                INNER JOIN OPENXML (@hdoc, 'ArrayOfGuidIdMapping/GuidIdMapping', 2)
                                    WITH (Id nvarchar(10), Guid nvarchar(128)) as mapping
                                ON mdt.MANDANT_ID = mapping.Id;
                            EXEC sp_xml_removedocument @hdoc", c)) {
                    update.Parameters.AddWithValue("@SYSMODIFYUSER", "dq");
                    // The second mapping uses "m3" in lower case and must still update row M3; M2
                    // has no mapping and stays untouched.
                    update.Parameters.AddWithValue("@doc", "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfGuidIdMapping>" +
                        "<GuidIdMapping><Id>M1</Id><Guid>g1</Guid></GuidIdMapping><GuidIdMapping><Id>m3</Id><Guid>g3</Guid></GuidIdMapping></ArrayOfGuidIdMapping>");
                    // Exactly M1 and M3 are updated.
                    Assert.AreEqual(2, update.ExecuteNonQuery());
                }
                Assert.AreEqual("g1", Scalar(c, "SELECT MANDANT_GUID FROM N_MANDANT WHERE MANDANT_ID = 'M1'"));
                // The row exists but its column is NULL, so ExecuteScalar returns DBNull.Value
                // rather than null.
                Assert.AreEqual(DBNull.Value, Scalar(c, "SELECT MANDANT_GUID FROM N_MANDANT WHERE MANDANT_ID = 'M2'"));
                Assert.AreEqual("g3", Scalar(c, "SELECT MANDANT_GUID FROM N_MANDANT WHERE MANDANT_ID = 'M3'"));
            }
        }

        [TestMethod]
        public void BulkCopyOfTheMigrationActions_InsertsTheRowsInTheTransaction_AndNumbersTheIdentity() {
            using (var c = Open("DMS_MIGRATION")) {
                Execute(c, "CREATE TABLE [Torderel].[u_dmsmig_document_actions] ([id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [uniqueDokId] uniqueidentifier NOT NULL, [datapathId] int NOT NULL, [action] nvarchar(50) NULL, [created] datetime NULL)");
                var table = new DataTable();
                // The source includes the identity column with 0 in every row; with
                // SqlBulkCopyOptions.Default those values are dropped and the server numbers the
                // rows 1 and 2.
                table.Columns.Add("id", typeof(int));
                table.Columns.Add("uniqueDokId", typeof(Guid));
                table.Columns.Add("datapathId", typeof(int));
                table.Columns.Add("action", typeof(string));
                table.Columns.Add("created", typeof(DateTime));
                var first = Guid.NewGuid();
                table.Rows.Add(0, first, 7, "Export", new DateTime(2020, 1, 2, 3, 4, 5));
                // Nulls for action and created must arrive as SQL NULL, which the reader checks
                // below.
                table.Rows.Add(0, Guid.NewGuid(), 7, null, null);
                using (var tx = c.BeginTransaction()) {
                    // The bulk copy runs inside the transaction and is only committed afterwards,
                    // so the rows count only after Commit.
                    using (var bulk = new SqlBulkCopy(c, SqlBulkCopyOptions.Default, tx) { DestinationTableName = "[Torderel].[u_dmsmig_document_actions]" })
                        bulk.WriteToServer(table);
                    tx.Commit();
                }
                // ORDER BY id fixes the row order so the first row read is the one with the known
                // GUID.
                using (var r = new SqlCommand("SELECT id, uniqueDokId, action, created FROM torderel.u_dmsmig_document_actions ORDER BY id", c).ExecuteReader()) {
                    Assert.IsTrue(r.Read());
                    Assert.AreEqual(1, r.GetInt32(0));
                    Assert.AreEqual(first, r.GetGuid(1));
                    Assert.AreEqual("Export", r.GetString(2));
                    Assert.AreEqual(new DateTime(2020, 1, 2, 3, 4, 5), r.GetDateTime(3));
                    Assert.IsTrue(r.Read());
                    Assert.AreEqual(2, r.GetInt32(0));
                    Assert.IsTrue(r.IsDBNull(2));
                    Assert.IsFalse(r.Read());
                }
            }
        }

        [TestMethod]
        public void Data_PersistsAcrossARestartOfTheStandIn() {
            using (var c = Open("DMSDB")) {
                Execute(c, "CREATE TABLE dbo.N_KZL_KST (KZL_KST_ID varchar(10) NOT NULL, KZL_KST_BEZ nvarchar(100) NULL)");
                Execute(c, "INSERT INTO [dbo].[N_KZL_KST] ([KZL_KST_ID], [KZL_KST_BEZ]) VALUES ('K1', N'Kostenstelle')");
            }
            // Kills the server and starts it again on the same data folder; Open below builds its
            // connection string from the new port.
            _server.Restart();
            // The lookup uses 'k1' against the stored 'K1', so this also relies on comparisons
            // ignoring case.
            using (var c = Open("DMSDB")) Assert.AreEqual("Kostenstelle", Scalar(c, "SELECT KZL_KST_BEZ FROM N_KZL_KST WHERE KZL_KST_ID = 'k1'"));
        }
    }
}
