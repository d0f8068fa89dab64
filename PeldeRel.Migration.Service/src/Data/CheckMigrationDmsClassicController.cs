/*
 * Reads counts, maximum document numbers and document metadata from the classic archive database
 * for three tables: I_ARCHIV, I_BELEG and I_KAMMER. Each public method picks a table-specific SQL
 * constant and hands it to a shared private helper. Every public call opens its own connection
 * through ConnectionController and disposes it before returning, so helpers read all rows into
 * lists first. Before most statements run, PrepareCommandTextForUserAdministration asks
 * IsBrvEncoded, which opens a further connection and queries XSUSR, and then formats the statement
 * text with one of two arguments. Rows from all three tables share one column order, which
 * GetRepositoryFromReader maps by position, and the revision queries add three timestamp columns
 * after those.
 */
using PeldeRel.Base.Interface;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Interface.Controller;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Registered as the ICheckMigrationDmsClassicController service through the Service attribute.
    /// It keeps no state beyond its constants, and every connection it uses comes from
    /// ConnectionController.
    /// </summary>
    [Service(typeof(ICheckMigrationDmsClassicController))]
    public class CheckMigrationDmsClassicController : ControllerBase, ICheckMigrationDmsClassicController
    {
        /// <summary>
        /// Used when IsBrvEncoded is true. T-SQL binds &amp; tighter than &gt;, so the test is
        /// (FLAGS &amp; 16) &gt; 0: FLAGS 18 gives 16 and is counted, while FLAGS 2 gives 0 and is
        /// not. The two listed display names are excluded from both user counts.
        /// </summary>
        private const string GetCountOfDmsClassicActiveUserAccountsEncodedStatement = "SELECT COUNT(*) FROM XSUSR WHERE FLAGS & 16 > 0 AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'Admin'";
        /// <summary>
        /// Used when IsBrvEncoded is false, and it counts exactly the accounts the other statement
        /// skips: FLAGS 2 gives 0 and is counted here, while FLAGS 18 is not.
        /// </summary>
        private const string GetCountOfDmsClassicActiveUserAccountsNotEncodedStatement = "SELECT COUNT(*) FROM XSUSR WHERE FLAGS & 16 = 0 AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'Admin'";
        /// <summary>
        /// MAX yields NULL when no row passes the filter, which GetMaxNrFromTable turns into 0.
        /// Rows with SYSINDEXSTATE above 65000 are ignored here and in every entry query.
        /// </summary>
        private const string GetMaxDokNrFromIArchivStatement = "SELECT MAX(DOKU_NR) FROM I_ARCHIV WHERE SYSINDEXSTATE <= 65000";
        private const string GetMaxBelegNrFromIBelegStatement = "SELECT MAX(BELEG_NR) FROM I_BELEG WHERE SYSINDEXSTATE <= 65000";
        private const string GetMaxDokNrFromIKammerStatement = "SELECT MAX(DOKU_NR) FROM I_KAMMER WHERE SYSINDEXSTATE <= 65000";
        /// <summary>
        /// A single XSUSR row whose PASSWD and GROUPS both begin with a dollar sign makes the count
        /// positive, and IsBrvEncoded then reports true.
        /// </summary>
        private const string IsBrvEncodedStatement = "SELECT COUNT(*) FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND PASSWD LIKE '$%' AND GROUPS LIKE '$%' AND GROUPS IS NOT NULL";
        /// <summary>
        /// The document counts admit SYSINDEXSTATE up to and including 65000, as the maximum and
        /// entry queries do. A row with exactly 65000 is therefore both fetched by the entry
        /// queries and counted here.
        /// </summary>
        private const string GetCountOfDmsClassicIArchivDocumentsStatement = "SELECT COUNT(*) FROM I_ARCHIV WHERE SYSINDEXSTATE <= 65000 ";
        private const string GetCountOfDmsClassicIBelegDocumentsStatement = "SELECT COUNT(*) FROM I_BELEG WHERE SYSINDEXSTATE <= 65000 ";
        private const string GetCountOfDmsClassicIKammerDocumentsStatement = "SELECT COUNT(*) FROM I_KAMMER WHERE SYSINDEXSTATE <= 65000 ";
        private const string GetRepositoryEntriesForIArchivStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 0, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_ARCHIV WHERE DOKU_NR >= @dokuNrVon AND DOKU_NR < @dokuNrBis AND SYSINDEXSTATE <= 65000 ORDER BY DOKU_NR";
        /// <summary>
        /// Same shape as the I_ARCHIV query, but keyed and sorted by BELEG_NR, with archive code 1,
        /// the fixed domain text 'Belege' and Buchungstext as description.
        /// </summary>
        private const string GetRepositoryEntriesForIBelegStatement = "SELECT UNIQUE_DOK_ID, BELEG_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 1, 'Belege' As Domain, Buchungstext As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_BELEG WHERE BELEG_NR >= @dokuNrVon AND BELEG_NR < @dokuNrBis AND SYSINDEXSTATE <= 65000 ORDER BY BELEG_NR";
        /// <summary>
        /// Same as the I_ARCHIV query but reads I_KAMMER and returns archive code 2.
        /// </summary>
        private const string GetRepositoryEntriesForIKammerStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 2, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_KAMMER WHERE DOKU_NR >= @dokuNrVon AND DOKU_NR < @dokuNrBis AND SYSINDEXSTATE <= 65000 ORDER BY DOKU_NR";
        private const string GetRevisionRepositoryEntriesForIArchivStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_ARCHIV.SYSTIMESTAMP END AS ModifyDate, 0, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName, xr.SYSTIMESTAMP As Xrevise_Systimestamp, I_ARCHIV.SYSTIMESTAMP as Archive_Systimestamp, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE NULL END As UserModifyTimestamp FROM I_ARCHIV LEFT JOIN XREVISE AS xr ON xr.OBJECTTYPE = 3 AND I_ARCHIV.SYSROWID = xr.DOCROWID AND xr.SYSTIMESTAMP=(select MAX(SYSTIMESTAMP) from XREVISE where DOCROWID = I_ARCHIV.SYSROWID) WHERE SYSINDEXSTATE <= 65000 AND CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_ARCHIV.SYSTIMESTAMP END > @startDate ORDER BY DOKU_NR OFFSET @offset ROWS FETCH NEXT @chunkSize ROWS ONLY ";
        /// <summary>
        /// I_BELEG variant with archive code 1, the fixed 'Belege' domain and paging in BELEG_NR
        /// order.
        /// </summary>
        private const string GetRevisionRepositoryEntriesForIBelegStatement = "SELECT UNIQUE_DOK_ID, BELEG_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_BELEG.SYSTIMESTAMP END AS ModifyDate, 1, 'Belege' As Domain, Buchungstext As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName, xr.SYSTIMESTAMP As Xrevise_Systimestamp, I_BELEG.SYSTIMESTAMP as Archive_Systimestamp, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE NULL END As UserModifyTimestamp FROM I_BELEG LEFT JOIN XREVISE AS xr ON xr.OBJECTTYPE = 3 AND I_BELEG.SYSROWID = xr.DOCROWID AND xr.SYSTIMESTAMP=(select MAX(SYSTIMESTAMP) from XREVISE where DOCROWID = I_BELEG.SYSROWID) WHERE SYSINDEXSTATE <= 65000 AND CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_BELEG.SYSTIMESTAMP END > @startDate ORDER BY BELEG_NR OFFSET @offset ROWS FETCH NEXT @chunkSize ROWS ONLY ";
        /// <summary>
        /// I_KAMMER variant with archive code 2, paged in DOKU_NR order.
        /// </summary>
        private const string GetRevisionRepositoryEntriesForIKammerStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_KAMMER.SYSTIMESTAMP END AS ModifyDate, 2, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName, xr.SYSTIMESTAMP As Xrevise_Systimestamp, I_KAMMER.SYSTIMESTAMP as Archive_Systimestamp, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE NULL END As UserModifyTimestamp FROM I_KAMMER LEFT JOIN XREVISE AS xr ON xr.OBJECTTYPE = 3 AND I_KAMMER.SYSROWID = xr.DOCROWID AND xr.SYSTIMESTAMP=(select MAX(SYSTIMESTAMP) from XREVISE where DOCROWID = I_KAMMER.SYSROWID) WHERE SYSINDEXSTATE <= 65000 AND CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE I_KAMMER.SYSTIMESTAMP END > @startDate ORDER BY DOKU_NR OFFSET @offset ROWS FETCH NEXT @chunkSize ROWS ONLY ";
        /// <summary>
        /// Looks up one document by UNIQUE_DOK_ID and returns the same eight columns as the range
        /// query.
        /// </summary>
        private const string GetRepositoryEntryForIArchivStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 0, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_ARCHIV WHERE UNIQUE_DOK_ID = @guid AND SYSINDEXSTATE <= 65000 ";
        private const string GetRepositoryEntryForIBelegStatement = "SELECT UNIQUE_DOK_ID, BELEG_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 1, 'Belege' As Domain, Buchungstext As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_BELEG WHERE UNIQUE_DOK_ID = @guid AND SYSINDEXSTATE <= 65000 ";
        private const string GetRepositoryEntryForIKammerStatement = "SELECT UNIQUE_DOK_ID, DOKU_NR, CASE WHEN USER_MODIFYDATE IS NOT NULL AND USER_MODIFYTIME IS NOT NULL THEN CAST(USER_MODIFYDATE AS DATETIME) + CAST(USER_MODIFYTIME AS TIME) ELSE SYSTIMESTAMP END AS ModifyDate, 2, ARP_BEREICH_BEZ As Domain, BETREFF As Description, MANDANT_NR AS ClientId, MANDANT_BEZ AS ClientName FROM I_KAMMER WHERE UNIQUE_DOK_ID = @guid AND SYSINDEXSTATE <= 65000 ";

        /// <summary>
        /// Applied to every command here. CommandTimeout is in seconds, so a statement may run up
        /// to 30 minutes before SqlClient aborts it.
        /// </summary>
        private const int SqlCommandTimeout = 1800;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CheckMigrationDmsClassicController" /> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public CheckMigrationDmsClassicController(WorkItem workItem)
            : base(workItem)
        {
        }

        /// <summary>
        /// Property that indicates whether the migration DMS Classic is available.
        /// </summary>
        public bool IsDmsClassicAvailable
        {
            // Reports availability only by creating a connection handler; no statement is run
            // against the database.
            get
            {
                try
                {
                    // The handler is disposed at once, since only creating it matters for the
                    // result.
                    using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
                    {
                        return connectionHandler != null;
                    }
                }
                catch (Exception exception) when (!exception.IsSystemException())
                {
                    // Exceptions for which IsSystemException is false become a false result; all
                    // others reach the caller.
                    return false;
                }
            }
        }

        /// <summary>
        /// Path of the <see cref="IConnectionController.DbPathDmsClassic" /> as UNC path.
        /// </summary>
        public string DmsClassicDbPath
        {
            // Passes straight through to ConnectionController. Nothing is cached here, so reads
            // always return ConnectionController's current value.
            get => ConnectionController.DbPathDmsClassic;
            set => ConnectionController.DbPathDmsClassic = value;
        }

        /// <summary>
        /// Gets the count of DMS Classic user accounts that are activated.
        /// </summary>
        public int GetCountOfDmsClassicActivateUserAccounts()
        {
            // This connection stays open while IsBrvEncoded opens and closes its own connection to
            // decide which statement to run.
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                if (IsBrvEncoded())
                {
                    using (var command = new SqlCommand(cmdText: GetCountOfDmsClassicActiveUserAccountsEncodedStatement, connection: connectionHandler.SqlConnection, transaction: connectionHandler.SqlTransaction))
                    {
                        command.CommandTimeout = SqlCommandTimeout;
                        // COUNT(*) yields an int, so the unboxing cast holds. The handler is
                        // disposed after the value is returned.
                        return (int)CommandExecutionService.ExecuteScalar(command);
                    }
                }

                // Reached only when IsBrvEncoded is false.
                using (var command = new SqlCommand(cmdText: GetCountOfDmsClassicActiveUserAccountsNotEncodedStatement, connection: connectionHandler.SqlConnection, transaction: connectionHandler.SqlTransaction))
                {
                    command.CommandTimeout = SqlCommandTimeout;
                    return (int)CommandExecutionService.ExecuteScalar(command);
                }
            }
        }

        /// <summary>
        /// Gets the maximum DokNr from the I_ARCHIV table, considering index states up to 65000.
        /// </summary>
        /// <returns>Maximal doku number.</returns>
        public int GetMaxDokNrFromIArchiv()
        {
            // Returns 0 when no I_ARCHIV row passes the filter.
            return GetMaxNrFromTable(GetMaxDokNrFromIArchivStatement);
        }

        /// <summary>
        /// Gets the maximum BelegNr from the I_BELEG table, considering index states up to 65000.
        /// </summary>
        /// <returns>Maximal DokuNr</returns>
        public int GetMaxBelegNrFromIBeleg()
        {
            return GetMaxNrFromTable(GetMaxBelegNrFromIBelegStatement);
        }

        /// <summary>
        /// Gets the maximum DokNr from the I_KAMMER table, considering index states up to 65000.
        /// </summary>
        /// <returns>Maximal DokuNr</returns>
        public int GetMaxBelegNrFromIKammer()
        {
            // Reads DOKU_NR from I_KAMMER, with 0 when no row qualifies.
            return GetMaxNrFromTable(GetMaxDokNrFromIKammerStatement);
        }

        /// <summary>
        /// Gets the count of documents for the I_ARCHIV table.
        /// </summary>
        /// <returns>Die Anzahl Dokumente.</returns>
        public int GetCountOfDmsClassicIArchivDocuments()
        {
            // The statement goes through the same formatting step as the entry queries before it
            // runs.
            return GetCountDmsClassicDocumentsForTable(GetCountOfDmsClassicIArchivDocumentsStatement);
        }

        /// <summary>
        /// Gets the count of documents for the I_BELEG table.
        /// </summary>
        /// <returns>Die Anzahl Dokumente.</returns>
        public int GetCountOfDmsClassicIBelegDocuments()
        {
            return GetCountDmsClassicDocumentsForTable(GetCountOfDmsClassicIBelegDocumentsStatement);
        }

        /// <summary>
        /// Gets the count of documents for the I_KAMMER table.
        /// </summary>
        /// <returns>Die Anzahl Dokumente.</returns>
        public int GetCountOfDmsClassicIKammerDocuments()
        {
            return GetCountDmsClassicDocumentsForTable(GetCountOfDmsClassicIKammerDocumentsStatement);
        }

        /// <summary>
        /// Gets the repository entries from the I_ARCHIV table.
        /// </summary>
        /// <param name="startDocumentId">The start document id.</param>
        /// <param name="chunkSize">Count of entries the method should read from the archive table.</param>
        /// <returns>A list of <see cref="RemoteDmsClassicRepositoryEntry" /></returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIArchiv(int startDocumentId, int chunkSize)
        {
            // The helper reads every row into its list before returning, so disposing the
            // connection at the end of this block leaves the returned entries intact.
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntriesByDocumentId(GetRepositoryEntriesForIArchivStatement, startDocumentId, chunkSize, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets the repository entries from the I_BELEG table.
        /// </summary>
        /// <param name="startDocumentId">The start document id.</param>
        /// <param name="chunkSize">Count of entries the method should read from the archive table.</param>
        /// <returns>A list of <see cref="RemoteDmsClassicRepositoryEntry" /></returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIBeleg(int startDocumentId, int chunkSize)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntriesByDocumentId(GetRepositoryEntriesForIBelegStatement, startDocumentId, chunkSize, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets the repository entries from the I_KAMMER table.
        /// </summary>
        /// <param name="startDocumentId">The start document id.</param>
        /// <param name="chunkSize">Count of entries the method should read from the archive table.</param>
        /// <returns>A list of <see cref="RemoteDmsClassicRepositoryEntry" /></returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIKammer(int startDocumentId, int chunkSize)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntriesByDocumentId(GetRepositoryEntriesForIKammerStatement, startDocumentId, chunkSize, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets the repository entry from the I_ARCHIV table.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns>The <see cref="RemoteDmsClassicRepositoryEntry" /> or null if none was found.</returns>
        public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIArchiv(string guid)
        {
            // Returns null when no row has the given id.
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntryByGuid(GetRepositoryEntryForIArchivStatement, guid, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets the repository entry from the I_BELEG table.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns>The <see cref="RemoteDmsClassicRepositoryEntry" /> or null if none was found.</returns>
        public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIBeleg(string guid)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntryByGuid(GetRepositoryEntryForIBelegStatement, guid, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets the repository entry from the I_KAMMER table.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns>The <see cref="RemoteDmsClassicRepositoryEntry" /> or null if none was found.</returns>
        public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIKammer(string guid)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryEntryByGuid(GetRepositoryEntryForIKammerStatement, guid, connectionHandler.SqlConnection);
            }
        }

        /// <summary>
        /// Gets all entries of the DMS Classic I_ARCHIV Repository which are revised.
        /// </summary>
        /// <param name="migrationStartDate">The migration start date. Only repository entries which are revised after the migration start date will be returned.</param>
        /// <param name="offset">Row offset where the select statement will be started.</param>
        /// <param name="chunkSize">Count of entries the select statement should return.</param>
        /// <returns>All entries of the DMS Classic Repository which are revised sorted by DokuNr.</returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIArchiv(DateTime migrationStartDate, int offset, int chunkSize)
        {
            // To page, offset grows by chunkSize on each call. Offset 0 with chunkSize 100 returns
            // the first 100 matching rows and offset 100 the next 100. A list shorter than
            // chunkSize means the last page was reached.
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryRevisionEntries(migrationStartDate, offset, chunkSize, connectionHandler.SqlConnection, GetRevisionRepositoryEntriesForIArchivStatement);
            }
        }

        /// <summary>
        /// Gets all entries of the DMS Classic I_BELEG Repository which are revised.
        /// </summary>
        /// <param name="migrationStartDate">The migration start date. Only repository entries which are revised after the migration start date will be returned.</param>
        /// <param name="offset">Row offset where the select statement will be started.</param>
        /// <param name="chunkSize">Count of entries the select statement should return.</param>
        /// <returns>All entries of the DMS Classic Repository which are revised sorted by BelegNr.</returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIBeleg(DateTime migrationStartDate, int offset, int chunkSize)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryRevisionEntries(migrationStartDate, offset, chunkSize, connectionHandler.SqlConnection, GetRevisionRepositoryEntriesForIBelegStatement);
            }
        }

        /// <summary>
        /// Gets all entries of the DMS Classic I_KAMMER Repository which are revised.
        /// </summary>
        /// <param name="migrationStartDate">The migration start date. Only repository entries which are revised after the migration start date will be returned.</param>
        /// <param name="offset">Row offset where the select statement will be started.</param>
        /// <param name="chunkSize">Count of entries the select statement should return.</param>
        /// <returns>All entries of the DMS Classic Repository which are revised sorted by DokuNr.</returns>
        public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRevisionRepositoryEntriesForIKammer(DateTime migrationStartDate, int offset, int chunkSize)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                return GetRepositoryRevisionEntries(migrationStartDate, offset, chunkSize, connectionHandler.SqlConnection, GetRevisionRepositoryEntriesForIKammerStatement);
            }
        }

        /// <summary>
        /// Shared by the three maximum-number methods. It opens its own connection and runs the
        /// statement directly, without the transaction or CommandExecutionService that the count
        /// methods use.
        /// </summary>
        private int GetMaxNrFromTable(string sqlStatement)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                using (var command = new SqlCommand(sqlStatement, connectionHandler.SqlConnection))
                {
                    command.CommandTimeout = SqlCommandTimeout;
                    // ExecuteScalar runs once for the DBNull check and once more for the value. A
                    // NULL from MAX becomes 0, and the unboxing cast succeeds only when the column
                    // is an int.
                    return (command.ExecuteScalar() == DBNull.Value) ? default(int) : (int)command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Shared by the three document-count methods. Formatting the statement calls IsBrvEncoded,
        /// which opens one more connection before the count itself runs.
        /// </summary>
        private int GetCountDmsClassicDocumentsForTable(string sql)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                using (var command = new SqlCommand(cmdText: PrepareCommandTextForUserAdministration(sqlSelectCmd: sql), connection: connectionHandler.SqlConnection, transaction: connectionHandler.SqlTransaction))
                {
                    command.CommandTimeout = SqlCommandTimeout;
                    // The count comes back through CommandExecutionService. COUNT(*) is an int, so
                    // the cast holds.
                    return (int)CommandExecutionService.ExecuteScalar(command);
                }
            }
        }

        /// <summary>
        /// Runs one page of a revision statement on a connection the caller owns and leaves it
        /// open. The list is filled completely before returning.
        /// </summary>
        private IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntries(DateTime migrationStartDate, int offset, int chunkSize, SqlConnection dmsDbConnection, string sql)
        {
            var repositoryRevisionEntries = new List<RemoteDmsClassicRepositoryRevisionEntry>();

            sql = PrepareCommandTextForUserAdministration(sql);
            using (var command = new SqlCommand(sql, dmsDbConnection))
            {
                command.CommandTimeout = SqlCommandTimeout;
                // The names carry no @ prefix; SqlClient still binds them to @offset, @chunkSize
                // and @startDate in the statement.
                command.Parameters.AddWithValue("offset", offset);
                command.Parameters.AddWithValue("chunkSize", chunkSize);
                // The start date is sent as a DateTime, and the query keeps only rows whose
                // computed modify date is strictly later.
                command.Parameters.AddWithValue("startDate", migrationStartDate);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Base fields come from the first eight columns via
                        // GetRepositoryFromReader. Columns 8 to 10 then fill the nullable
                        // timestamps, with NULL becoming no value.
                        var result = new RemoteDmsClassicRepositoryRevisionEntry(GetRepositoryFromReader(reader))
                        {
                            XreviseSystimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(8, default(DateTime?)),
                            ArchiveSystimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(9, default(DateTime?)),
                            UserModifyTimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(10, default(DateTime?))
                        };

                        // SqlClient returns these DateTime values with Kind Unspecified, and
                        // ToLocalTime treats Unspecified as UTC. The stored values are therefore
                        // read as UTC and shifted to local time, while UserModifyTimestamp and
                        // ModifyDate are left as read.
                        if (result.XreviseSystimestamp.HasValue)
                        {
                            result.XreviseSystimestamp = result.XreviseSystimestamp.Value.ToLocalTime();
                        }

                        if (result.ArchiveSystimestamp.HasValue)
                        {
                            result.ArchiveSystimestamp = result.ArchiveSystimestamp.Value.ToLocalTime();
                        }

                        repositoryRevisionEntries.Add(result);
                    }
                }
            }

            // Returns an empty list, not null, when nothing matches or the offset lies past the
            // last row.
            return repositoryRevisionEntries;
        }

        /// <summary>
        /// Formats the statement with a single argument that fills any {0} placeholder: an empty
        /// string when IsBrvEncoded is false, the text "^ 0x8916" when it is true. A statement
        /// without a placeholder comes back unchanged, and a stray brace in the SQL would make
        /// string.Format throw.
        /// </summary>
        private string PrepareCommandTextForUserAdministration(string sqlSelectCmd)
        {
            // Each call runs IsBrvEncoded again, so every prepared statement costs one extra
            // connection and query.
            if (!IsBrvEncoded())
            {
                return string.Format(CultureInfo.InvariantCulture, sqlSelectCmd, string.Empty);
            }

            return string.Format(CultureInfo.InvariantCulture, sqlSelectCmd, "^ 0x8916");
        }

        /// <summary>
        /// Opens its own connection rather than taking the caller's, so a caller that already holds
        /// a connection briefly has two open.
        /// </summary>
        private bool IsBrvEncoded()
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                using (var command = new SqlCommand(cmdText: IsBrvEncodedStatement, connection: connectionHandler.SqlConnection, transaction: connectionHandler.SqlTransaction))
                {
                    command.CommandTimeout = SqlCommandTimeout;
                    // Any positive count gives true and zero gives false.
                    return (int)CommandExecutionService.ExecuteScalar(command) > 0;
                }
            }
        }

        /// <summary>
        /// Reads one numeric range on the caller's connection, from startDocumentId up to but
        /// excluding startDocumentId plus chunkSize.
        /// </summary>
        private IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesByDocumentId(string sqlStatement, int startDocumentId, int chunkSize, SqlConnection dmsDbConnection)
        {
            var repositoryEntries = new List<RemoteDmsClassicRepositoryEntry>();

            sqlStatement = PrepareCommandTextForUserAdministration(sqlStatement);
            using (var command = new SqlCommand(sqlStatement, dmsDbConnection))
            {
                command.CommandTimeout = SqlCommandTimeout;
                command.Parameters.AddWithValue("dokuNrVon", startDocumentId);
                // With startDocumentId 1000 and chunkSize 500, rows numbered 1000 through 1499 are
                // read. Gaps in the numbering can return fewer than chunkSize rows, so the next
                // range starts at 1500, not at 1000 plus the row count.
                command.Parameters.AddWithValue("dokuNrBis", startDocumentId + chunkSize);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Rows arrive in document-number order, as the SQL sorts them.
                    while (reader.Read())
                    {
                        RemoteDmsClassicRepositoryEntry result = GetRepositoryFromReader(reader);
                        repositoryEntries.Add(result);
                    }
                }
            }

            return repositoryEntries;
        }

        /// <summary>
        /// Returns the first matching row mapped to an entry, or null when the reader yields no
        /// row.
        /// </summary>
        private RemoteDmsClassicRepositoryEntry GetRepositoryEntryByGuid(string sqlStatement, string guid, SqlConnection dmsDbConnection)
        {
            sqlStatement = PrepareCommandTextForUserAdministration(sqlStatement);
            using (var command = new SqlCommand(sqlStatement, dmsDbConnection))
            {
                command.CommandTimeout = SqlCommandTimeout;
                // The id is sent as a string parameter and compared with UNIQUE_DOK_ID on the
                // server.
                command.Parameters.AddWithValue("guid", guid);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is read; if the id occurs more than once, later rows are
                    // ignored.
                    if (reader.Read())
                    {
                        return GetRepositoryFromReader(reader);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Maps by column position, so every SELECT passed to it must keep the order id, number,
        /// modify date, archive code, domain, description, client id, client name.
        /// </summary>
        private static RemoteDmsClassicRepositoryEntry GetRepositoryFromReader(SqlDataReader reader)
        {
            // Guid.Parse throws FormatException when the id column is NULL or not a GUID. Convert
            // throws when the number or archive code is NULL. A NULL modify date becomes the
            // current local time, and NULL text columns become empty strings. Archive receives 0,
            // 1 or 2 from the literal column, depending on the table queried.
            return new RemoteDmsClassicRepositoryEntry
            {
                UniqueDokId = Guid.Parse(reader[0].ToString()),
                DocumentId = Convert.ToInt32(reader[1], CultureInfo.CurrentCulture),
                ModifyDate = reader.GetValueOrDefaultValueIfDbNull<DateTime>(2, DateTime.Now),
                Archive = Convert.ToInt16(reader[3], CultureInfo.CurrentCulture),
                Domain = reader.GetValueOrDefaultValueIfDbNull<string>(4, string.Empty),
                Description = reader.GetValueOrDefaultValueIfDbNull<string>(5, string.Empty),
                ClientId = reader.GetValueOrDefaultValueIfDbNull<string>(6, string.Empty),
                ClientName = reader.GetValueOrDefaultValueIfDbNull<string>(7, string.Empty)
            };
        }
    }
}
