/*
 * Keeps per-document migration actions for each data path in a database table, and reads excluded
 * documents from an XML error log. AddDocuments first deletes any stored rows for the given
 * documents through RemoveDocuments, which sends DELETE statements in blocks. It then bulk-inserts
 * fresh rows built by CreateDataTableForInsert, so adding a document replaces its earlier action.
 * The read methods turn result rows into migration action documents, either as a dictionary for
 * one data path or as a collection across all data paths. ReadMigrationActionsFromImportPath fills
 * a caller's dictionary from the import folder and never touches the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Controller zur DB-Verwaltung der MigrationAction.
    /// </summary>
    [Service(typeof(IMigrationActionsController))]
    public class MigrationActionsController : ControllerBase, IMigrationActionsController
    {
        /// <summary>
        /// Block size for RemoveDocumentsInBlocks; it bounds how many value rows go into one DELETE
        /// statement.
        /// </summary>
        private const int RemoveStatementDocumentCount = 500;

        /// <summary>
        /// {0} is replaced by a list of (guid, id, datapathId) tuples built by
        /// GetDocumentBlockParameter. Joining on that VALUES list deletes only rows that match all
        /// three columns.
        /// </summary>
        private const string RemoveStatement =
            "DELETE [u_dmsmig_document_actions] FROM [Torderel].[u_dmsmig_document_actions] JOIN (VALUES {0}) AS t(guid, id, datapathId) ON " +
            "[u_dmsmig_document_actions].documentGuidClassic = t.guid AND [u_dmsmig_document_actions].documentIdClassic = t.id AND [u_dmsmig_document_actions].datapathId = t.dataPathId ";

        /// <summary>
        /// Reads the rows of one data path. The selected column names must match the constants
        /// below, which the converters use to index each row.
        /// </summary>
        private const string GetStatement =
            "SELECT [documentGuidClassic], [documentIdClassic], [userId], [action], [isExcluded], [timestamp] FROM [Torderel].[u_dmsmig_document_actions] WHERE [datapathId] = @datapathId";

        /// <summary>
        /// Selects the same columns as GetStatement but without a filter, so it returns rows of
        /// every data path.
        /// </summary>
        private const string GetAllStatement =
            "SELECT [documentGuidClassic], [documentIdClassic], [userId], [action], [isExcluded], [timestamp] FROM [Torderel].[u_dmsmig_document_actions] ";

        /// <summary>
        /// Column names shared by the insert table and the readers; each one must match its
        /// database column.
        /// </summary>
        private const string DocumentGuidClassic = "documentGuidClassic";
        private const string DocumentIdClassic = "documentIdClassic";
        private const string UserId = "userId";
        private const string DataPathId = "datapathId";
        private const string Timestamp = "timestamp";
        private const string Action = "action";
        private const string IsExcluded = "isExcluded";

        #region Constructor

        public MigrationActionsController(
            [ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
        }

        #endregion

        #region Implementation of IMigrationActionsController

        /// <summary>
        /// Fügt die MigrationActions in die DB.
        /// </summary>
        /// <param name="documents">Die Menge der Documents.</param>
        /// <param name="dataPathId">Id des DataPath.</param>
        public void AddDocuments(IList<MigrationActionDocument> documents, int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.AddDocuments, ""))
            {
                Guard.ArgumentNotNull(documents, "documents");

                // Deleting first makes AddDocuments a replace: documents already stored for this
                // data path lose their old row before the new one is inserted. The delete and the
                // insert use separate connection handlers.
                RemoveDocuments(documents, dataPathId);

                // The whole insert table is built before the connection for the bulk copy is
                // opened.
                using (var dataTable = CreateDataTableForInsert(documents, dataPathId))
                using (var connectionHandler = ConnectionController.CreateConnection())
                using (
                    var sqlBulkCopy = new SqlBulkCopy(connectionHandler.SqlConnection,
                        SqlBulkCopyOptions.Default,
                        connectionHandler.SqlTransaction)
                    { DestinationTableName = "[Torderel].[u_dmsmig_document_actions]" })
                {
                    // SqlBulkCopy gets no column mappings here, so it maps DataTable columns by
                    // position. Their order in CreateDataTableForInsert must therefore follow the
                    // column order of the destination table.
                    CommandExecutionService.ExecuteWriteToServer(sqlBulkCopy, dataTable);
                }
            }
        }

        /// <summary>
        /// Entfernt Einträge aus der DB.
        /// </summary>
        /// <param name="documents">Die Menge der Documents.</param>
        /// <param name="dataPathId">Tenant ID.</param>
        public void RemoveDocuments(IList<MigrationActionDocument> documents, int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.RemoveDocuments, string.Empty))
            {
                Guard.ArgumentNotNull(documents, "documents");

                using (var connectionHandler = ConnectionController.CreateConnection())
                {
                    // The whole list is deleted block by block over this one connection handler.
                    RemoveDocumentsInBlocks(documents, dataPathId, connectionHandler);
                }
            }
        }

        /// <summary>
        /// Gets the MigrationActions with data path id
        /// </summary>
        /// <param name="dataPathId">Tenant ID.</param>
        /// <returns>migrations actions.</returns>
        public IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> GetMigrationActions(int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.GetMigrationActions, string.Empty))
            using (var connectionHandler = ConnectionController.CreateConnection())
            using (var command = new SqlCommand(GetStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue(DataPathId, dataPathId);
                var dataTable = CommandExecutionService.ExecuteDataTable(command);
                // The rows become a dictionary keyed by identifier; duplicate rows are handled in
                // CreateMigrationActionDocumentDictionary.
                return CreateMigrationActionDocumentDictionary(dataTable);
            }
        }

        /// <summary>
        /// Gets all MigrationActions
        /// </summary>
        /// <returns>Returns <see cref="RemoteExtendedMigrationActionDocumentsCollection"/>.</returns>
        public RemoteExtendedMigrationActionDocumentsCollection GetMigrationActions()
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.GetMigrationActions, string.Empty))
            using (var connectionHandler = ConnectionController.CreateConnection())
            using (var command = new SqlCommand(GetAllStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                var dataTable = CommandExecutionService.ExecuteDataTable(command);
                return CreateMigrationActionDocumentCollection(dataTable);
            }
        }

        /// <summary>
        /// Reads the migration actions from error log in the import path.
        /// </summary>
        /// <param name="getDataPath">The import path.</param>
        /// <param name="liste">The liste of <see cref="RemoteDocumentIdentifier"/>.</param>
        public void ReadMigrationActionsFromImportPath(string getDataPath,
            IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> liste)
        {
            // The log is read from an import subfolder of the given path. If the file is missing,
            // the method returns with liste unchanged.
            string filePathName = Path.Combine(getDataPath, "import", "DocumentErrorLog.xml");
            if (!File.Exists(filePathName))
            {
                return;
            }

            var doc = new XmlDocument();
            doc.Load(filePathName);

            foreach (XmlNode node in doc.GetElementsByTagName("MigrationLog"))
            {
                // A missing or unparsable UniqueDocId leaves Guid.Empty, and a missing or
                // unparsable DokNr leaves 0. Such entries are still added with those values.
                Guid.TryParse(node["UniqueDocId"] != null ? node["UniqueDocId"].InnerText : "", out Guid uniqueDocId);

                int.TryParse(node["DokNr"] != null ? node["DokNr"].InnerText : "", out int tabId);

                // FehlerNummer is kept as text and becomes the identifier's ErrorReason.
                string errorNumber = node["FehlerNummer"] != null ? node["FehlerNummer"].InnerText : String.Empty;

                bool isExluded;
                // A missing ExcludeFromMigration counts as false. A value that is present but is
                // not true or false (case ignored) makes the whole node be skipped.
                if (bool.TryParse(node["ExcludeFromMigration"] != null ? node["ExcludeFromMigration"].InnerText : "false",
                    out isExluded))
                {
                    // Doppelte nicht reinnehmen, da sonst Exception
                    if (liste.FirstOrDefault(i => i.Key.DocumentGuidClassic == uniqueDocId).Key == null)
                    {
                        // Only the GUID is compared, by a linear scan over liste, so the first log
                        // entry for a GUID wins and later entries with a different DokNr are
                        // dropped. Each scan takes time in proportion to the entries already
                        // present. Only IsExcluded is set on the added action document.
                        liste.Add(new RemoteDocumentIdentifier
                        {
                            DocumentGuidClassic = uniqueDocId,
                            DocumentIdClassic = tabId,
                            ErrorReason = errorNumber
                        },
                            new MigrationActionDocument
                            {
                                IsExcluded = isExluded
                            }
                        );
                    }
                }
            }
        }

        #endregion

        #region Methods

        private static DataTable CreateDataTableForInsert(IList<MigrationActionDocument> documents, int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.CreateDataTableForInsert, string.Empty))
            {
                // The locale is fixed to the invariant culture so that the table does not depend
                // on the thread culture.
                var dataTable = new DataTable("u_dmsmig_document_actions") { Locale = CultureInfo.InvariantCulture };
                dataTable.Columns.Add(DocumentGuidClassic, typeof(Guid));
                dataTable.Columns.Add(DocumentIdClassic, typeof(int));
                dataTable.Columns.Add(UserId, typeof(int));
                dataTable.Columns.Add(Action, typeof(int));
                dataTable.Columns.Add(IsExcluded, typeof(bool));
                dataTable.Columns.Add(DataPathId, typeof(int));
                dataTable.Columns.Add(Timestamp, typeof(DateTime));
                // One timestamp, taken before the loop, stamps every row of this batch
                // identically.
                var date = DateTime.Now;

                foreach (var document in documents)
                {
                    var row = dataTable.NewRow();

                    // Identifier must be set on every document, since its fields are read here
                    // without a null check.
                    row[DocumentGuidClassic] = document.Identifier.DocumentGuidClassic;
                    row[DocumentIdClassic] = document.Identifier.DocumentIdClassic;
                    row[UserId] = document.UserId;
                    // Action is stored as given; the readers turn the column back into a value
                    // with ConvertToEnum<RemoteMigrationAction>.
                    row[Action] = document.Action;
                    row[IsExcluded] = document.IsExcluded;
                    row[DataPathId] = dataPathId;
                    row[Timestamp] = date;
                    dataTable.Rows.Add(row);
                }

                return dataTable;
            }
        }

        private void RemoveDocumentsInBlocks(
            IList<MigrationActionDocument> documents, int dataPathId, IConnectionHandler connectionHandler)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.RemoveDocumentsInBlocks, string.Empty))
            {
                // Example with 1,200 documents: a block is sent once the count exceeds
                // RemoveStatementDocumentCount, so blocks of 501, 501 and a final 198 are deleted.
                var count = 0;
                IList<MigrationActionDocument> documentBlock = new List<MigrationActionDocument>();
                foreach (var document in documents)
                {
                    documentBlock.Add(document);
                    count++;

                    if (count > RemoveStatementDocumentCount)
                    {
                        RemoveDocumentBlock(connectionHandler, documentBlock, dataPathId);

                        // Clearing the list and resetting the count after each send lets the next
                        // block start empty. RemoveDocumentBlock has already turned the list into
                        // SQL text by then.
                        documentBlock.Clear();
                        count = 0;
                    }
                }

                // The remainder is sent only if it is non-empty. An empty input list therefore
                // issues no statement, and GetDocumentBlockParameter never receives an empty list.
                if (documentBlock.Any())
                {
                    RemoveDocumentBlock(connectionHandler, documentBlock, dataPathId);
                }
            }
        }

        private void RemoveDocumentBlock(IConnectionHandler connectionHandler,
            IList<MigrationActionDocument> documentBlock, int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.RemoveDocumentBlock, string.Empty))
            {
                var parameterBuilder = GetDocumentBlockParameter(documentBlock, dataPathId);
                // The tuple list is formatted into the statement text. Every block runs on the
                // connection and transaction of the handler that was passed in.
                using (var command = new SqlCommand(string.Format(CultureInfo.InvariantCulture, RemoveStatement, parameterBuilder),
                    connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    CommandExecutionService.ExecuteNonQuery(command);
                }
            }
        }

        private static string GetDocumentBlockParameter(IList<MigrationActionDocument> documents, int dataPathId)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.GetDocumentBlockParameter, string.Empty))
            {
                var parameterBuilder = new StringBuilder();
                foreach (var document in documents)
                {
                    // Example: GUID g, id 42 and data path 3 give ('g',42,3). The GUID appears in
                    // its default hyphenated form inside quotes, and the numbers appear as plain
                    // integers.
                    parameterBuilder.Append($"('{document.Identifier.DocumentGuidClassic}',{document.Identifier.DocumentIdClassic},{dataPathId}),");
                }

                // Drops the trailing comma. This needs at least one document, which
                // RemoveDocumentsInBlocks ensures.
                parameterBuilder.Remove(parameterBuilder.Length - 1, 1);
                return parameterBuilder.ToString();
            }
        }

        private IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> CreateMigrationActionDocumentDictionary(DataTable dataTable)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.CreateMigrationActionDocumentList, string.Empty))
            {
                IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> dict = new Dictionary<RemoteDocumentIdentifier, MigrationActionDocument>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var migrationActionDocument = new MigrationActionDocument
                    {
                        Identifier = CreateDocumentIdentifier(dataRow),
                        UserId = dataRow[UserId].ConvertTo<int>(),
                        Action = dataRow[Action].ConvertToEnum<RemoteMigrationAction>(),
                        IsExcluded = dataRow[IsExcluded].ConvertTo<bool>()
                    };
                    // Dictionary.Add throws if two rows produce equal identifiers, so duplicate
                    // rows in one data path make the whole read fail.
                    dict.Add(migrationActionDocument.Identifier, migrationActionDocument);
                }

                return dict;
            }
        }

        private RemoteExtendedMigrationActionDocumentsCollection CreateMigrationActionDocumentCollection(DataTable dataTable)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationActionsControllerModule.CreateMigrationActionDocumentList, String.Empty))
            {
                var docList = new RemoteExtendedMigrationActionDocumentsCollection();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var migrationActionDocument = new RemoteExtendedMigrationActionDocument
                    {
                        Identifier = CreateDocumentIdentifier(dataRow),
                        UserId = dataRow[UserId].ConvertTo<int>(),
                        Action = dataRow[Action].ConvertToEnum<RemoteMigrationAction>(),
                        IsExcluded = dataRow[IsExcluded].ConvertTo<bool>()
                    };
                    docList.Add(migrationActionDocument);
                }

                return docList;
            }
        }

        private RemoteDocumentIdentifier CreateDocumentIdentifier(DataRow dataRow)
        {
            // Only the GUID and the number are set; ErrorReason stays unset, unlike identifiers
            // built from the error log.
            return new RemoteDocumentIdentifier
            {
                DocumentGuidClassic = dataRow[DocumentGuidClassic].ConvertTo<Guid>(),
                DocumentIdClassic = dataRow[DocumentIdClassic].ConvertTo<int>(),
            };
        }

        #endregion
    }
}
