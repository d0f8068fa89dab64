/*
 * Tracks how far documents have moved from the old store into the TORDEREL tables. It keeps two
 * helper tables: u_dok_dmsclassicguids holds the old document ids and u_dok_dmsclassicrevisions
 * holds the old revision timestamps. Both are compared against u_dok_dokumente, u_dok_revisionen
 * and the u_dok_logbuch rows whose aktion is 2. The helper tables are dropped and created over the
 * admin connection and then filled in parameterized batches. Every query runs over the normal
 * connection with a long timeout. Lists of ids are checked in chunks spliced into a VALUES list,
 * and XML stored in u_dok_migrationinfos is turned back into scheduler settings and change logs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Business;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Every method opens and disposes its own connection through ConnectionController, so calls
    /// share no state beyond the constants below. Callers must create the helper tables before
    /// adding entries or deleting from them.
    /// </summary>
    [Service(typeof (ICheckMigrationDmsController))]
    public class CheckMigrationDmsController : ControllerBase, ICheckMigrationDmsController
    {
        /// <summary>
        /// Matches the nvarchar(255) Description column of both helper tables; longer descriptions
        /// are cut to this length before insert.
        /// </summary>
        public const int MaxDescriptionLength = 255;
        /// <summary>
        /// Timeout in seconds (1800 s = 30 minutes), applied to every command because the NOT IN
        /// subqueries scan whole tables.
        /// </summary>
        private const int SqlCommandTimeout = 1800;
        /// <summary>
        /// Rows per INSERT. With 8 parameters per document row (800) or 11 per revision row (1100),
        /// a batch stays below SQL Server's limit of 2100 parameters per command.
        /// </summary>
        private const int InsertRowsPerStatement = 100;

        /// <summary>
        /// The count is the number of documents in u_dok_dokumente whose id is in the old-id table,
        /// plus the distinct logbook guids with aktion 2 that are in the old-id table but no longer
        /// in u_dok_dokumente. For example, 40 present documents and 3 such logged guids give 43.
        /// </summary>
        private const string GetCountOfMigratedDocumentsInDmsStatement =
            "SELECT COUNT(UniqueDokId) + (SELECT COUNT(distinct [guid]) FROM TORDEREL.u_dok_logbuch WHERE aktion = 2 "
            + "AND [guid] IN (SELECT UniqueDokId FROM [TORDEREL].[u_dok_dmsclassicguids]) AND [guid] NOT IN "
            + "(SELECT UniqueDokId FROM TORDEREL.u_dok_dokumente)) "
            + "FROM TORDEREL.u_dok_dokumente WHERE uniquedokid in (SELECT UniqueDokId FROM [TORDEREL].[u_dok_dmsclassicguids])";

        /// <summary>
        /// The IF EXISTS guard against sys.objects (type U, user table) makes the drop do nothing
        /// when the table is absent, so it can run before every create.
        /// </summary>
        private const string DropTableForDmsClassicGuidsStatement =
            "IF EXISTS(SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[TORDEREL].[u_dok_dmsclassicguids]') AND type in (N'U'))"
            + "DROP TABLE [torderel].[u_dok_dmsclassicguids]";

        private const string DropTableForDmsClassicRevisionsStatement =
            "IF EXISTS(SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[TORDEREL].[u_dok_dmsclassicrevisions]') AND type in (N'U'))"
            + "DROP TABLE [torderel].[u_dok_dmsclassicrevisions]";

        /// <summary>
        /// The table has no key, so duplicate ids can be inserted. The grants give INTERN, the
        /// account used for inserts, reads and deletes, access to the table that the admin
        /// connection creates.
        /// </summary>
        private const string CreateTableForDmsClassicGuidsStatement =
            "CREATE TABLE [torderel].u_dok_dmsclassicguids " +
            "(UniqueDokId uniqueidentifier NOT NULL, Doku_Nr int NULL, ModifyDate DateTime2 NOT NULL, Archiv smallint NOT NULL, Domain nvarchar(61) NOT NULL, " +
            "Description nvarchar(255), ClientId varchar(11) NOT NULL, ClientName varchar(51)) " +
            "GRANT INSERT ON [TORDEREL].[u_dok_dmsclassicguids] TO INTERN " +
            "GRANT SELECT ON [TORDEREL].[u_dok_dmsclassicguids] TO INTERN " +
            "GRANT DELETE ON [TORDEREL].[u_dok_dmsclassicguids] TO INTERN";

        /// <summary>
        /// Same columns as the old-id table plus three nullable timestamps; INTERN gets only INSERT
        /// and SELECT here, no DELETE.
        /// </summary>
        private const string CreateTableForDmsClassicRevisionsStatement =
            "CREATE TABLE [torderel].u_dok_dmsclassicrevisions "
            + "(UniqueDokId uniqueidentifier NOT NULL, Doku_Nr int NULL, ModifyDate DateTime2 NOT NULL, Archiv smallint NOT NULL, "
            + "Domain nvarchar(61) NOT NULL, Description nvarchar(255), ClientId varchar(11) NOT NULL, ClientName varchar(51) NULL, "
            + "XReviseSystimestamp DateTime2 NULL, ArchivSystimestamp DateTime2 NULL, UserModifyTimestamp DateTime2 NULL) "
            + "GRANT INSERT ON [TORDEREL].[u_dok_dmsclassicrevisions] TO INTERN GRANT SELECT ON [TORDEREL].[u_dok_dmsclassicrevisions] TO INTERN";

        /// <summary>
        /// An old id counts as missing when it is neither in u_dok_dokumente nor among the logbook
        /// guids with aktion 2.
        /// </summary>
        private const string GetMissingDocumentsStatement =
            "SELECT UniqueDokId, Doku_Nr, ModifyDate, Archiv, Domain, Description, ClientId, ClientName "
            + "FROM [TORDEREL].[u_dok_dmsclassicguids] WHERE UniqueDokId NOT IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dokumente) "
            + "and UniqueDokId NOT IN (SELECT [GUID] FROM TORDEREL.u_dok_logbuch WHERE aktion = 2)";

        private const string GetMissingRevisionsStatement =
            "SELECT torderel.u_dok_dmsclassicrevisions.*, torderel.u_dok_dokumente.dokumenteid, torderel.u_dok_revisionen.timestamp "
            + "FROM torderel.u_dok_dmsclassicrevisions INNER JOIN torderel.u_dok_dokumente ON torderel.u_dok_dmsclassicrevisions.uniquedokid = torderel.u_dok_dokumente.uniquedokid "
            + "INNER JOIN torderel.u_dok_revisionen ON torderel.u_dok_dokumente.dokumenteid = torderel.u_dok_revisionen.dokument "
            + "AND torderel.u_dok_revisionen.nummer=(select MAX(nummer) FROM torderel.u_dok_revisionen WHERE dokument = torderel.u_dok_dokumente.dokumenteid) "
            + "WHERE torderel.u_dok_dmsclassicrevisions.XReviseSystimestamp > torderel.u_dok_revisionen.timestamp "
            + "AND torderel.u_dok_dmsclassicrevisions.ArchivSystimestamp > torderel.u_dok_revisionen.timestamp "
            + "AND torderel.u_dok_dmsclassicrevisions.UserModifyTimestamp > torderel.u_dok_revisionen.timestamp "
            + "AND torderel.u_dok_dmsclassicrevisions.XReviseSystimestamp > torderel.u_dok_dokumente.aenderungsdatum "
            + "AND torderel.u_dok_dmsclassicrevisions.ArchivSystimestamp > torderel.u_dok_dokumente.aenderungsdatum "
            + "AND torderel.u_dok_dmsclassicrevisions.UserModifyTimestamp > torderel.u_dok_dokumente.aenderungsdatum "
            + "AND torderel.u_dok_revisionen.timestamp < @finishedDate AND torderel.u_dok_dokumente.aenderungsdatum < @finishedDate ";

        /// <summary>
        /// {0} is filled with a list such as ('guid1'),('guid2'); only ids present in the old-id
        /// table and absent from both u_dok_dokumente and the aktion 2 logbook are returned.
        /// </summary>
        private const string GetNotExistingDocumentsWithDmsClassicGuidsStatement =
            "SELECT UniqueDokId FROM (VALUES {0} ) AS TempTable (UniqueDokId) "
            + "WHERE UniqueDokId IN (SELECT UniqueDokId FROM [TORDEREL].[u_dok_dmsclassicguids]) "
            + "AND TempTable.UniqueDokId NOT IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dokumente) "
            + "AND TempTable.UniqueDokId NOT IN (SELECT [guid] FROM [TORDEREL].u_dok_logbuch WHERE aktion = 2)";

        /// <summary>
        /// Returns the listed ids that are in the revisions helper table and in u_dok_dokumente,
        /// and are not logged with aktion 2.
        /// </summary>
        private const string GetExistingDocumentRevisionsWithDmsClassicRevionsStatement =
            "SELECT UniqueDokId FROM (VALUES {0} ) AS TempTable (UniqueDokId) "
            + "WHERE UniqueDokId IN (SELECT UniqueDokId FROM [TORDEREL].[u_dok_dmsclassicrevisions]) "
            + "AND TempTable.UniqueDokId IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dokumente) "
            + "AND TempTable.UniqueDokId NOT IN (SELECT [guid] FROM [TORDEREL].u_dok_logbuch WHERE aktion = 2)";

        /// <summary>
        /// Used when the old-id table does not exist: the check against the helper table is left
        /// out.
        /// </summary>
        private const string GetNotExistingDocumentsStatement =
            "SELECT UniqueDokId FROM (VALUES {0} ) AS TempTable (UniqueDokId) "
            + "WHERE TempTable.UniqueDokId NOT IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dokumente) "
            + "AND TempTable.UniqueDokId NOT IN (SELECT [guid] FROM [TORDEREL].u_dok_logbuch WHERE aktion = 2)";

        /// <summary>
        /// Used when the revisions helper table does not exist: only presence in u_dok_dokumente
        /// and absence from the aktion 2 logbook are checked.
        /// </summary>
        private const string GetExistingDocumentRevisionsStatement =
            "SELECT UniqueDokId FROM (VALUES {0} ) AS TempTable (UniqueDokId) "
            + "WHERE TempTable.UniqueDokId IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dokumente) "
            + "AND TempTable.UniqueDokId NOT IN (SELECT [guid] FROM [TORDEREL].u_dok_logbuch WHERE aktion = 2)";

        /// <summary>
        /// Yields a single 1 when the table exists and no row otherwise.
        /// </summary>
        private const string GetAreDmsClassicGuidsAvailableStatement =
            "SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[TORDEREL].[u_dok_dmsclassicguids]') AND type in (N'U')";

        private const string GetAreDmsClassicRevisionsAvailableStatement =
            "SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[TORDEREL].[u_dok_dmsclassicrevisions]') AND type in (N'U')";

        private const string GetSchedulerSettingsStatement =
            "SELECT wert FROM [torderel].[u_dok_migrationinfos] WHERE name = 'SchedulerSettings.xml'";

        private const string GetDocumentChangeLogStatement =
            "SELECT wert FROM [torderel].[u_dok_migrationinfos] WHERE name = 'DocumentChangeLog.xml'";

        /// <summary>
        /// Removes the old ids of one archive from the given document number upward.
        /// </summary>
        private const string DeleteNotMidratedDocumentsStatement =
            "DELETE FROM [TORDEREL].[u_dok_dmsclassicguids] where Doku_Nr >= @nextDocumentId and Archiv = @table";

        /// <summary>
        /// Removes the old ids of one archive changed after the given date.
        /// </summary>
        private const string DeleteNotMidratedDocumentsWithDeltaDateStatement =
            "DELETE FROM [TORDEREL].[u_dok_dmsclassicguids] where ModifyDate > @modifyDate and Archiv = @table";

        public CheckMigrationDmsController(WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// The statement returns one int from COUNT arithmetic, which the cast unboxes. It runs
        /// inside the connection's transaction, unlike the other commands.
        /// </summary>
        public int GetCountOfMigratedDocumentsInPeldeRel()
        {
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(GetCountOfMigratedDocumentsInDmsStatement, connection.SqlConnection,
                connection.SqlTransaction))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                return (int) CommandExecutionService.ExecuteScalar(cmd);
            }
        }

        /// <summary>
        /// Runs with admin rights because it creates a table and grants on it. It fails if the
        /// table already exists, so DropTableForDmsClassicGuids comes first.
        /// </summary>
        public void CreateTableForDmsClassicGuids()
        {
            ExecuteNonQueryWithAdminConnection(CreateTableForDmsClassicGuidsStatement);
        }

        public void DropTableForDmsClassicGuids()
        {
            ExecuteNonQueryWithAdminConnection(DropTableForDmsClassicGuidsStatement);
        }

        public void CreateTableForDmsClassicRevisions()
        {
            ExecuteNonQueryWithAdminConnection(CreateTableForDmsClassicRevisionsStatement);
        }

        public void DropTableForDmsClassicRevisions()
        {
            ExecuteNonQueryWithAdminConnection(DropTableForDmsClassicRevisionsStatement);
        }

        /// <summary>
        /// Sends the entries in slices of InsertRowsPerStatement, one INSERT per slice, on one
        /// connection. For example, 250 entries give statements of 100, 100 and 50 rows.
        /// </summary>
        public void AddRepositoryEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> dmsClassicRepositoryEntries)
        {
            using (var connection = ConnectionController.CreateDokorgConnection())
            {
                for (var start = 0; start < dmsClassicRepositoryEntries.Count; start += InsertRowsPerStatement)
                {
                    // Skip/Take re-enumerates from the start for each slice, so the total work
                    // grows with the square of the entry count.
                    var chunk = dmsClassicRepositoryEntries.Skip(start).Take(InsertRowsPerStatement).ToList();
                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = connection.SqlConnection;
                        cmd.CommandTimeout = SqlCommandTimeout;
                        // Builds the VALUES text and fills cmd.Parameters at the same time; the
                        // table name follows the type of the slice's first entry.
                        cmd.CommandText = GetSqlStatementToInsertDmsClassicRepositoryEntries(chunk, cmd.Parameters);
                        // A slice made only of null entries adds no parameters and leaves a bare
                        // INSERT ... VALUES, so it is skipped rather than executed.
                        if (cmd.Parameters.Count == 0)
                        {
                            continue;
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Runs up to two deletes on separate connections. The date delete runs only when a real
        /// date is given; the document-number delete runs on every call.
        /// </summary>
        public void DeleteNotMidratedDocuments(short table, int? nextDocumentId, DateTime? modifyDate)
        {
            // For a DateTime? the default is null, so this skips both null and DateTime.MinValue.
            if (modifyDate != default && modifyDate != DateTime.MinValue)
            {
                using (var connection = ConnectionController.CreateDokorgConnection())
                using (var cmd = new SqlCommand(DeleteNotMidratedDocumentsWithDeltaDateStatement, connection.SqlConnection))
                {
                    cmd.CommandTimeout = SqlCommandTimeout;
                    cmd.Parameters.AddWithValue("table", table);
                    cmd.Parameters.AddWithValue("modifyDate", modifyDate);
                    cmd.ExecuteNonQuery();
                }
            }

            // Runs whether or not the date delete ran, removing rows of the archive with Doku_Nr
            // at or above nextDocumentId.
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(DeleteNotMidratedDocumentsStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                cmd.Parameters.AddWithValue("nextDocumentId", (object) nextDocumentId ?? DBNull.Value);
                cmd.Parameters.AddWithValue("table", table);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every old-id row that has no document in u_dok_dokumente and no aktion 2 log
        /// entry, read in the column order of GetMissingDocumentsStatement.
        /// </summary>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList()
        {
            var migrationActionManager = WorkItem.Services.Get<IMigrationActionsManager>();
            IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> migrationActions = new ConcurrentDictionary<RemoteDocumentIdentifier, MigrationActionDocument>();
            // The import path is read into the dictionary before the query runs.
            migrationActionManager.ReadMigrationActionsFromImportPath(migrationActions);

            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(GetMissingDocumentsStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                using (var reader = cmd.ExecuteReader())
                {
                    var documentRepositoryEntries = new List<RemoteDmsClassicRepositoryEntry>();
                    while (reader.Read())
                    {
                        var documentRepositoryEntry = GetDmsClassicRepositoryEntryFromReader(reader);
                        documentRepositoryEntries.Add(documentRepositoryEntry);
                    }

                    return documentRepositoryEntries;
                }
            }
        }

        /// <summary>
        /// Relies on the first eight columns being UniqueDokId, Doku_Nr, ModifyDate, Archiv,
        /// Domain, Description, ClientId and ClientName in that order; it serves both the
        /// missing-document and missing-revision queries. Text columns that are NULL become empty
        /// strings.
        /// </summary>
        private static RemoteDmsClassicRepositoryEntry GetDmsClassicRepositoryEntryFromReader(SqlDataReader reader)
        {
            return new RemoteDmsClassicRepositoryEntry
            {
                UniqueDokId = Guid.Parse(reader[0].ToString()),
                DocumentId = Convert.ToInt32(reader[1], CultureInfo.CurrentCulture),
                ModifyDate = Convert.ToDateTime(reader[2], CultureInfo.CurrentCulture),
                Archive = Convert.ToInt16(reader[3], CultureInfo.CurrentCulture),
                Domain = reader.GetValueOrDefaultValueIfDbNull(4, string.Empty),
                Description = reader.GetValueOrDefaultValueIfDbNull(5, string.Empty),
                ClientId = reader.GetValueOrDefaultValueIfDbNull(6, string.Empty),
                ClientName = reader.GetValueOrDefaultValueIfDbNull(7, string.Empty)
            };
        }

        /// <summary>
        /// Combines the revision query with the migration actions read from the import path, so
        /// each returned entry can carry the error reason recorded for its old id.
        /// </summary>
        public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetMissingRevisionsList(DateTime? finishedDate)
        {
            var migrationActionManager = WorkItem.Services.Get<IMigrationActionsManager>();
            IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> migrationActions = new ConcurrentDictionary<RemoteDocumentIdentifier, MigrationActionDocument>();
            migrationActionManager.ReadMigrationActionsFromImportPath(migrationActions);

            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(GetMissingRevisionsStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                // A null finishedDate becomes DateTime.MaxValue, so the date limit then excludes
                // no rows.
                cmd.Parameters.AddWithValue("finishedDate", finishedDate ?? DateTime.MaxValue);
                using (var reader = cmd.ExecuteReader())
                {
                    var documentRepositoryEntries = new List<RemoteDmsClassicRepositoryRevisionEntry>();
                    while (reader.Read())
                    {
                        // Columns 0 to 7 of the revision table have the same layout as the old-id
                        // table, so the shared reader mapping applies before the three timestamp
                        // columns 8 to 10 are added.
                        var documentRepositoryEntry = GetDmsClassicRepositoryEntryFromReader(reader);
                        var repositoryRevisionEntry = new RemoteDmsClassicRepositoryRevisionEntry(
                            documentRepositoryEntry)
                        {
                            XreviseSystimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(8, default),
                            ArchiveSystimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(9, default),
                            UserModifyTimestamp = reader.GetValueOrDefaultValueIfDbNull<DateTime?>(10, default)
                        };

                        // The Xrevise and Archive timestamps are turned to local time;
                        // UserModifyTimestamp keeps the value as read.
                        if (repositoryRevisionEntry.XreviseSystimestamp != null)
                        {
                            repositoryRevisionEntry.XreviseSystimestamp =
                                repositoryRevisionEntry.XreviseSystimestamp.Value.ToLocalTime();
                        }

                        if (repositoryRevisionEntry.ArchiveSystimestamp != null)
                        {
                            repositoryRevisionEntry.ArchiveSystimestamp =
                                repositoryRevisionEntry.ArchiveSystimestamp.Value.ToLocalTime();
                        }

                        // Linear search over all actions for each row. The dictionary key, not the
                        // value, holds the old guid and the error reason; a missing match gives a
                        // default pair whose Key is null.
                        var migrationAction = migrationActions.FirstOrDefault(i => i.Key.DocumentGuidClassic == repositoryRevisionEntry.UniqueDokId);
                        if (migrationAction.Key != null)
                        {
                            repositoryRevisionEntry.ErrorReason = migrationAction.Key.ErrorReason;
                        }
                        documentRepositoryEntries.Add(repositoryRevisionEntry);
                    }

                    return documentRepositoryEntries;
                }
            }
        }

        /// <summary>
        /// Returns the input entries that are not yet present in the new store, checked chunk by
        /// chunk.
        /// </summary>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentsNotInDmsDb(
            IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents)
        {
            return IterateWithChunkSize(documents, GetNotExistingDocuments);
        }

        /// <summary>
        /// Returns the input entries whose documents are present in the new store and are not
        /// logged with aktion 2.
        /// </summary>
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentRevisionsInDmsDb(
            IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents)
        {
            return IterateWithChunkSize(documents, GetExistingDocumentsForRevisions);
        }

        /// <summary>
        /// Returns null when no row named SchedulerSettings.xml exists; otherwise the stored XML is
        /// deserialized.
        /// </summary>
        public ISchedulerSettings GetSchedulerSettings()
        {
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(GetSchedulerSettingsStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                var escapedSchedulerSettings = cmd.ExecuteScalar();
                if (escapedSchedulerSettings == null)
                {
                    return null;
                }

                return DeserializeSchedulerSettings(escapedSchedulerSettings.ToString());
            }
        }

        /// <summary>
        /// Returns null when no DocumentChangeLog.xml row exists; otherwise the stored XML is read
        /// as a list of MigrationLog.
        /// </summary>
        public IReadOnlyList<MigrationLog> GetMigrationLogs()
        {
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(GetDocumentChangeLogStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                var migrationLog = cmd.ExecuteScalar();
                if (migrationLog == null)
                {
                    return null;
                }

                return DeserializeMigrationLogs(migrationLog.ToString());
            }
        }

        /// <summary>
        /// Builds the ('guid'), VALUES text and calls getDocumentsFunc once per chunk, collecting
        /// all results. A null list gives an empty result.
        /// </summary>
        private static IReadOnlyList<RemoteDmsClassicRepositoryEntry> IterateWithChunkSize(
            IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents,
            Func<IReadOnlyList<RemoteDmsClassicRepositoryEntry>, string, IEnumerable<RemoteDmsClassicRepositoryEntry>>
                getDocumentsFunc)
        {
            var migratedDocumentsInDmsDb = new List<RemoteDmsClassicRepositoryEntry>();
            if (documents == null)
            {
                return migratedDocumentsInDmsDb;
            }

            var count = documents.Count;
            var stringBuilder = new StringBuilder();
            for (var i = 0; i < count; i++)
            {
                // Guid interpolation uses the default hyphenated format, which SQL Server reads as
                // a uniqueidentifier literal.
                stringBuilder.Append($"('{documents[i].UniqueDokId}'),");
                // A chunk is flushed after each index divisible by 100. For 250 documents the
                // calls cover index 0 alone, then 1 to 100, 101 to 200, and the final 201 to 249
                // in the block below.
                if (i % 100 != 0)
                {
                    continue;
                }

                migratedDocumentsInDmsDb.AddRange(
                    getDocumentsFunc.Invoke(documents, stringBuilder.ToString().TrimEnd(',')));
                stringBuilder.Clear();
            }

            // Sends the ids left after the last multiple of 100; nothing is left when the loop
            // just flushed.
            if (stringBuilder.Length > 0)
            {
                migratedDocumentsInDmsDb.AddRange(
                    getDocumentsFunc.Invoke(documents, stringBuilder.ToString().TrimEnd(',')));
            }

            return migratedDocumentsInDmsDb;
        }

        private static ISchedulerSettings DeserializeSchedulerSettings(string schedulerSettings)
        {
            using (var stringReader = new System.IO.StringReader(schedulerSettings))
            {
                // Deserializes to the concrete SchedulerSettings type, because XmlSerializer needs
                // a concrete type; the result is then cast to the interface.
                var serializer = new XmlSerializer(typeof (SchedulerSettings));
                return (ISchedulerSettings) serializer.Deserialize(stringReader);
            }
        }

        private static IReadOnlyList<MigrationLog> DeserializeMigrationLogs(string documentMigrationLog)
        {
            using (var stringReader = new System.IO.StringReader(documentMigrationLog))
            {
                var serializer = new XmlSerializer(typeof (List<MigrationLog>));
                return (List<MigrationLog>) serializer.Deserialize(stringReader);
            }
        }

        /// <summary>
        /// Used only for DROP/CREATE with grants; all other commands use the normal connection.
        /// </summary>
        private void ExecuteNonQueryWithAdminConnection(string sql)
        {
            using (var connection = ConnectionController.CreateDokorgAdminConnection())
            using (var cmd = new SqlCommand(sql, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                cmd.ExecuteNonQuery();
            }
        }

        private static string GetSqlStatementToInsertDmsClassicRepositoryEntries(
            IReadOnlyCollection<RemoteDmsClassicRepositoryEntry> dmsClassicRepositoryEntries,
            SqlParameterCollection parameters)
        {
            // The first entry decides the target table for the whole slice. An empty slice or a
            // null first entry gives the old-id table.
            var isRevision = dmsClassicRepositoryEntries.FirstOrDefault() is RemoteDmsClassicRepositoryRevisionEntry;
            var tableName = isRevision ? "u_dok_dmsclassicrevisions" : "u_dok_dmsclassicguids";
            var stringBuilder = new StringBuilder($"INSERT INTO [TORDEREL].{tableName} VALUES ");
            var row = 0;
            foreach (var entry in dmsClassicRepositoryEntries)
            {
                // Null entries are skipped without using a row number, so parameter names stay
                // consecutive.
                if (entry == null)
                {
                    continue;
                }

                var castedEntry = entry;
                // The row counter makes names unique within the statement, for example @r0_id and
                // then @r1_id.
                var prefix = "@r" + row.ToString(CultureInfo.InvariantCulture) + "_";
                row++;
                stringBuilder.Append("(");
                stringBuilder.Append(AddParameter(parameters, prefix + "id", System.Data.SqlDbType.UniqueIdentifier, castedEntry.UniqueDokId));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "nr", System.Data.SqlDbType.Int, castedEntry.DocumentId));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "md", System.Data.SqlDbType.DateTime2, castedEntry.ModifyDate));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "ar", System.Data.SqlDbType.SmallInt, castedEntry.Archive));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "do", System.Data.SqlDbType.NVarChar, castedEntry.Domain));
                stringBuilder.Append(",");
                // Cuts the description to 255 characters to fit the column. For example, a
                // 300-character text keeps its first 255 characters.
                stringBuilder.Append(AddParameter(parameters, prefix + "de", System.Data.SqlDbType.NVarChar,
                    castedEntry.Description.Length > MaxDescriptionLength
                        ? castedEntry.Description.Substring(0, MaxDescriptionLength)
                        : castedEntry.Description));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "ci", System.Data.SqlDbType.NVarChar, castedEntry.ClientId));
                stringBuilder.Append(",");
                stringBuilder.Append(AddParameter(parameters, prefix + "cn", System.Data.SqlDbType.NVarChar, castedEntry.ClientName));
                // In a revision slice, an entry of the base type gets no timestamp parameters, so
                // its row would have 8 values against 11 columns.
                if (isRevision)
                {
                    if (castedEntry is RemoteDmsClassicRepositoryRevisionEntry revisionEntry)
                    {
                        ExtendStringBuilderWithRevisionInfos(stringBuilder, revisionEntry, parameters, prefix);
                    }
                }

                // Every row ends with a trailing comma, which TrimEnd removes after the last row.
                stringBuilder.Append("),");
            }

            return stringBuilder.ToString().TrimEnd(',');
        }

        private static string AddParameter(SqlParameterCollection parameters, string name,
            System.Data.SqlDbType type, object value)
        {
            // Null values are sent as DBNull, because a parameter with a null Value would not be
            // sent to the server at all.
            parameters.Add(name, type).Value = value ?? DBNull.Value;
            return name;
        }

        /// <summary>
        /// Adds the three timestamp parameters after ClientName, in the column order of the
        /// revisions table.
        /// </summary>
        private static void ExtendStringBuilderWithRevisionInfos(StringBuilder builder,
            RemoteDmsClassicRepositoryRevisionEntry remoteDmsClassicRepositoryRevisionEntry,
            SqlParameterCollection parameters, string prefix)
        {
            builder.Append(",");
            builder.Append(AddParameter(parameters, prefix + "xr", System.Data.SqlDbType.DateTime2,
                remoteDmsClassicRepositoryRevisionEntry.XreviseSystimestamp));
            builder.Append(",");
            builder.Append(AddParameter(parameters, prefix + "as", System.Data.SqlDbType.DateTime2,
                remoteDmsClassicRepositoryRevisionEntry.ArchiveSystimestamp));
            builder.Append(",");
            builder.Append(AddParameter(parameters, prefix + "um", System.Data.SqlDbType.DateTime2,
                remoteDmsClassicRepositoryRevisionEntry.UserModifyTimestamp));
        }

        /// <summary>
        /// Checks on each call whether the old-id table exists and picks the statement that filters
        /// by it; the table test costs one extra query per chunk.
        /// </summary>
        private IEnumerable<RemoteDmsClassicRepositoryEntry> GetNotExistingDocuments(
            IReadOnlyCollection<RemoteDmsClassicRepositoryEntry> documents, string values)
        {
            // The values text is placed straight into the SQL with string.Format and is not passed
            // as a parameter.
            var statement = AreDmsClassicGuidsAvailable()
                ? string.Format(CultureInfo.InvariantCulture,
                    GetNotExistingDocumentsWithDmsClassicGuidsStatement,
                    values)
                : string.Format(CultureInfo.InvariantCulture,
                    GetNotExistingDocumentsStatement,
                    values);

            return FilterDocumentsListByStatement(documents, statement);
        }

        private IEnumerable<RemoteDmsClassicRepositoryEntry> GetExistingDocumentsForRevisions(
            IReadOnlyCollection<RemoteDmsClassicRepositoryEntry> documents, string values)
        {
            // Picks the revision statement with or without the helper-table filter, depending on
            // whether the revisions helper table exists.
            var statement = AreDmsClassicRevisionsAvailable()
                ? string.Format(CultureInfo.InvariantCulture,
                    GetExistingDocumentRevisionsWithDmsClassicRevionsStatement,
                    values)
                : string.Format(CultureInfo.InvariantCulture,
                    GetExistingDocumentRevisionsStatement,
                    values);

            return FilterDocumentsListByStatement(documents, statement);
        }

        /// <summary>
        /// Runs the statement and maps each returned id back to the first input entry with that id.
        /// The results follow the order of the database rows, not of the input.
        /// </summary>
        private IEnumerable<RemoteDmsClassicRepositoryEntry> FilterDocumentsListByStatement(
            IReadOnlyCollection<RemoteDmsClassicRepositoryEntry> documents, string selectStatement)
        {
            var missingDocuments = new List<RemoteDmsClassicRepositoryEntry>();
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(selectStatement, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Rows that do not parse as a Guid are skipped.
                    if (Guid.TryParse(reader[0].ToString(), out var uniqueDokId))
                    {
                        // An id with no match in the input would add a null here; each match is a
                        // linear scan of the input.
                        missingDocuments.Add(documents.FirstOrDefault(x => x.UniqueDokId == uniqueDokId));
                    }
                }
            }

            return missingDocuments;
        }

        private bool AreDmsClassicGuidsAvailable()
        {
            return IsTableAvailable(GetAreDmsClassicGuidsAvailableStatement);
        }

        private bool AreDmsClassicRevisionsAvailable()
        {
            return IsTableAvailable(GetAreDmsClassicRevisionsAvailableStatement);
        }

        /// <summary>
        /// True when the query returns a value greater than 0, that is, when the sys.objects row
        /// for the table exists.
        /// </summary>
        private bool IsTableAvailable(string cmdTxt)
        {
            using (var connection = ConnectionController.CreateDokorgConnection())
            using (var cmd = new SqlCommand(cmdTxt, connection.SqlConnection))
            {
                cmd.CommandTimeout = SqlCommandTimeout;
                return cmd.ExecuteScalar().ConvertTo<int>() > 0;
            }
        }
    }
}
