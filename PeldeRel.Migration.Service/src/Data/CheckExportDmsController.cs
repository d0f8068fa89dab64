/*
 * Keeps a record of which old-archive documents were already exported and lists the rest. A
 * tracking table holds one GUID row per exported document. Creating and dropping that table use
 * the admin connection to the Dokorg database. Adding rows and reading the not-exported list use
 * the regular Dokorg connection. The tracking table must exist before
 * AddExportedDmsClassicGuidsToRepository or GetNotExportedDocumentList run, because the listing
 * query reads it in its subquery.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Data;

    /// <summary>
    /// <see cref="CheckExportDmsController"/> is the data controller for export dms check
    /// methods.
    /// </summary>
    [Service(typeof(ICheckExportDmsController))]
    public class CheckExportDmsController : ControllerBase, ICheckExportDmsController
    {
        #region Constants

        /// <summary>
        /// Full statement to drop the table that holds the exported dms guids.
        /// </summary>
        private const string DropTableForExportedDmsClassicGuidsStatement =
            "IF EXISTS(SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[TORDEREL].[u_dok_dmsclassicexportedguids]') AND type in (N'U'))" +
            "DROP TABLE [torderel].[u_dok_dmsclassicexportedguids]";

        /// <summary>
        /// Full sql statement to create the table for the exported dms classic guids.
        /// </summary>
        private const string CreateTableForExportedDmsClassicGuidsStatement =
            "CREATE TABLE [torderel].u_dok_dmsclassicexportedguids " +
            "(id int IDENTITY(1,1) NOT NULL, UniqueDokId uniqueidentifier NOT NULL) " +
            "GRANT INSERT ON [TORDEREL].[u_dok_dmsclassicexportedguids] TO INTERN " +
            "GRANT SELECT ON [TORDEREL].[u_dok_dmsclassicexportedguids] TO INTERN";

        /// <summary>
        /// Full sql statement to get all not copied documents.
        /// </summary>
        private const string GetNotExportedDocumentsStatement =
            "SELECT UniqueDokId, Doku_Nr, ModifyDate, Archiv, Domain, Description, ClientId, ClientName " +
            "FROM [TORDEREL].[u_dok_dmsclassicguids] " +
            "WHERE UniqueDokId NOT IN (SELECT UniqueDokId FROM [TORDEREL].u_dok_dmsclassicexportedguids)";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckExportDmsController"/> class.
        /// </summary>
        /// <param name="workItem">The worker item.</param>
        public CheckExportDmsController(WorkItem workItem) : base(workItem)
        {
        }

        #endregion

        #region Public Methods
        
        /// <inheritdoc />
        public void CreateTableForExportedDmsClassicGuids()
        {
            // The admin connection is used here because the statement creates a table and grants
            // INSERT and SELECT to INTERN. Those are the two rights the add and list methods use
            // on this table. CREATE TABLE fails in SQL Server when the table already exists, so
            // recreating it needs DropTableForExportedDmsClassicGuids first.
            using var connectionHandler = ConnectionController.CreateDokorgAdminConnection();
            using var sqlCommand =
                new SqlCommand(CreateTableForExportedDmsClassicGuidsStatement, connectionHandler.SqlConnection);
            sqlCommand.ExecuteNonQuery();
        }

        /// <inheritdoc />
        public void DropTableForExportedDmsClassicGuids()
        {
            // The statement checks sys.objects before dropping, so calling this when the table is
            // absent does nothing. After a drop, GetNotExportedDocumentList cannot run until the
            // table is created again. A drop followed by a create makes every document count as
            // not exported.
            using var connectionHandler = ConnectionController.CreateDokorgAdminConnection();
            using var sqlCommand =
                new SqlCommand(DropTableForExportedDmsClassicGuidsStatement, connectionHandler.SqlConnection);
            sqlCommand.ExecuteNonQuery();
        }

        /// <inheritdoc />
        public void AddExportedDmsClassicGuidsToRepository(IReadOnlyList<Guid> exportedDocuments)
        {
            // All GUIDs go into one multi-row INSERT statement, so the whole list is sent in a
            // single round trip.
            var sqlStatement = GetSqlStatementToInsertExportedDocumentsEntries(exportedDocuments);
            using var connectionHandler = ConnectionController.CreateDokorgConnection();
            using var sqlCommand = new SqlCommand(sqlStatement, connectionHandler.SqlConnection);
            sqlCommand.ExecuteNonQuery();
        }

        /// <inheritdoc />
        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetNotExportedDocumentList()
        {
            // The tracking table has no unique constraint, so adding the same GUID twice stores
            // two rows. NOT IN still excludes that document only once. UniqueDokId is declared NOT
            // NULL, so the NOT IN subquery never meets a NULL.
            using var connectionHandler = ConnectionController.CreateDokorgConnection();
            using var command = new SqlCommand(GetNotExportedDocumentsStatement, connectionHandler.SqlConnection);
            using var reader = command.ExecuteReader();
            var resultList = new List<RemoteDmsClassicRepositoryEntry>();
            while (reader.Read())
            {
                // Columns are read by position, so the order must match the SELECT list: 0
                // UniqueDokId, 1 Doku_Nr, 2 ModifyDate, 3 Archiv, then four text columns. Only
                // columns 4 to 7 fall back to an empty string on DBNull. Columns 0 to 3 are
                // converted directly.
                var item = new RemoteDmsClassicRepositoryEntry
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
                resultList.Add(item);
            }

            return resultList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the statement text by concatenation. Each GUID is written in its default
        /// hyphenated form inside quotes and brackets.
        /// </summary>
        private static string GetSqlStatementToInsertExportedDocumentsEntries(IReadOnlyList<Guid> exportedDocuments)
        {
            var valueCollection = new System.Text.StringBuilder("INSERT INTO [TORDEREL].u_dok_dmsclassicexportedguids VALUES ");
            foreach (Guid exportedDocument in exportedDocuments)
            {
                valueCollection.Append("('");
                valueCollection.Append(exportedDocument);
                valueCollection.Append("'),");
            }

            // Every value group is followed by a comma, so the last one is trimmed. For two GUIDs
            // the result ends with "VALUES ('…'),('…')".
            return valueCollection.ToString().TrimEnd(',');
        }

        #endregion
    }
