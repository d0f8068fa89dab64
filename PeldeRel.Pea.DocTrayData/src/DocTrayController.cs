/*
 * Stores documents in a per-user tray database and reads them back; each public operation takes a
 * DataPathInformation that selects the database. GetSqlConnection registers a connection
 * configuration with the shared connection manager the first time a key is used and returns the
 * managed connection. All public operations then run under one lock, so this instance never uses
 * its connections from two threads at once. Storing a document takes two steps: InsertContent
 * creates a file content row, streams the bytes into it in chunks through DbDataStream inside a
 * transaction and returns the new id, and only then is the document row inserted referencing that
 * id. ExecuteQuery is the shared helper that opens the connection and returns either an
 * affected-row count or a scalar identity or count, with -1 meaning no result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.ExceptionHandling;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.DocTrayData
{
    /// <summary>
    /// Registered as the IDocTrayController service; the connection manager is supplied through the
    /// injection constructor.
    /// </summary>
    [Service(typeof(IDocTrayController))]
    public sealed class DocTrayController : IDocTrayController
    {
        /// <summary>
        /// Guards the check-then-add on the connection manager so that two callers cannot both
        /// register a configuration for the same new key.
        /// </summary>
        private readonly object lockAddConnection = new object();
        /// <summary>
        /// Serialises every public operation of this instance, because they share managed
        /// connections and open and close them.
        /// </summary>
        private readonly object lockDocTrayConnection = new object();
        private readonly IConnectionManager connectionManager;

        [InjectionConstructor]
        public DocTrayController([ServiceDependency] IConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
        }

        /// <summary>
        /// Returns the managed connection for dataPathInformation.ConnectionKey; for a key not yet
        /// known it first adds a configuration naming the database by file name, together with the
        /// user and application name.
        /// </summary>
        private ITorderelSqlConnection GetSqlConnection(DataPathInformation dataPathInformation)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                lock (lockAddConnection)
                {
                    if (!connectionManager.ContainsKey(dataPathInformation.ConnectionKey))
                    {
                        ConnectionConfiguration cc = new ConnectionConfiguration
                        {
                            Key = dataPathInformation.ConnectionKey,
                            DatabaseUserName = dataPathInformation.User,
                            ApplicationName = dataPathInformation.ApplicationName,
                            UseConserve = true,
                            DatabaseIsDefinedBy = DatabaseDefinition.ByFileName,
                            DatabasePathName = dataPathInformation.DatabaseFilename
                        };
                        connectionManager.AddNew(cc);
                    }
                    return connectionManager.Get(dataPathInformation.ConnectionKey);
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing when there is no command or no connection; otherwise
        /// it opens a connection that is not open and leaves an open one as it is.
        /// </summary>
        private bool OpenConnection(SqlCommand sqlCommand)
        {
            if (sqlCommand == null || sqlCommand.Connection == null)
            {
                return false;
            }

            if (sqlCommand.Connection.State != ConnectionState.Open)
            {
                sqlCommand.Connection.Open();
            }
            return true;
        }

        /// <summary>
        /// Scalar mode returns the first column of the first row as an int and then closes the
        /// connection; non-scalar mode returns the affected row count and leaves the connection
        /// open. The value -1 stands for no connection or no row.
        /// </summary>
        private int ExecuteQuery(SqlCommand sqlCommand, bool executeScalar)
        {
            if (!OpenConnection(sqlCommand))
            {
                return -1;
            }

            if (!executeScalar)
            {
                return sqlCommand.ExecuteNonQuery();
            }

            object rowsAffected = sqlCommand.ExecuteScalar();
            sqlCommand.Connection.Close();
            if (rowsAffected == null)
            {
                return -1;
            }
            // SCOPE_IDENTITY yields a decimal and COUNT(*) an int; Convert.ToInt32 turns either
            // into an int, e.g. 42m becomes 42.
            return Convert.ToInt32(rowsAffected);
        }

        /// <summary>
        /// Inserts the content row with a placeholder value first, so that its identity exists,
        /// then fills in the real bytes under that identity and returns it.
        /// </summary>
        private int InsertContent(SqlConnection sqlConnection, Stream inputStream, string userId)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, userId))
            {
                using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.FileContent.InsertMetaData, sqlConnection))
                {
                    cmd.Parameters.Add("changeUserId", SqlDbType.NVarChar).Value = userId;
                    cmd.Parameters.Add("changeDateTime", SqlDbType.DateTime).Value = DateTime.Now;

                    // Scalar mode returns the SCOPE_IDENTITY of the inserted row and closes the
                    // connection, which UpdateContent then reopens.
                    int fileContentId = ExecuteQuery(cmd, true);
                    UpdateContent(sqlConnection, fileContentId, inputStream);

                    Tracer.SetMethodReturnValue(methodTrace, fileContentId);
                    return fileContentId;
                }
            }
        }

        /// <summary>
        /// Opens the connection, runs the chunked write inside a ReadUncommitted transaction,
        /// commits and closes; any exception passes through Tracer.ErrorException and the exception
        /// it returns is thrown.
        /// </summary>
        private void UpdateContent(SqlConnection sqlConnection, int id, Stream inputStream)
        {
            try
            {
                if (sqlConnection.State != ConnectionState.Open)
                {
                    sqlConnection.Open();
                }

                using (SqlTransaction transaction = sqlConnection.BeginTransaction(IsolationLevel.ReadUncommitted))
                {

                    using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.FileContent.UpdateContent, sqlConnection, transaction))
                    {
                        cmd.Parameters.AddWithValue("Id", id);
                        // DbDataStream adds the buffer, offset and length parameters next to the
                        // fixed Id, so every chunk runs one Content.Write update for this row;
                        // disposing the stream also disposes cmd.
                        using (Stream sqlStream = new DbDataStream(cmd,
                                                                   new SqlParameter("buffer", SqlDbType.VarBinary),
                                                                   new SqlParameter("offset", SqlDbType.BigInt),
                                                                   new SqlParameter("length", SqlDbType.BigInt)))
                        {
                            // CopyTo reads inputStream in chunks and calls Write for each, so a
                            // 200000-byte document with the default 81920-byte buffer becomes
                            // three updates at offsets 0, 81920 and 163840.
                            inputStream.CopyTo(sqlStream);
                        }
                    }
                    // The commit must come before Close, because closing a connection with a
                    // pending transaction rolls that transaction back.
                    transaction.Commit();
                    sqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                throw Tracer.ErrorException(Namespace.TraceCategory, ex);
            }
        }

        /// <summary>
        /// Returns the FileContentId of the document with this Guid, or -1 when no row matches,
        /// through ExecuteQuery's scalar mode.
        /// </summary>
        private int GetFileContentId(Guid documentGuid, SqlConnection sqlConnection)
        {
            using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Document.GetFileContentIdByGuid, sqlConnection))
            {
                cmd.Parameters.Add("Guid", SqlDbType.UniqueIdentifier).Value = documentGuid;
                return ExecuteQuery(cmd, true);
            }
        }

        /// <summary>
        /// Loads the whole Content value into memory as one array and leaves the connection open;
        /// null only when the command has no connection.
        /// </summary>
        private byte[] GetFileContent(SqlConnection sqlConnection, int fileContentId)
        {
            using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.FileContent.GetFileContentById, sqlConnection))
            {
                cmd.Parameters.Add("FileContentId", SqlDbType.Int).Value = fileContentId;
                if (!OpenConnection(cmd))
                {
                    return null;
                }
                return (byte[])cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Looks up the document's content id by Guid, then loads the bytes; returns null for null
        /// path information or for an unknown Guid.
        /// </summary>
        public byte[] LoadDocument(DataPathInformation dataPathInformation, Guid documentGuid)
        {
            lock (lockDocTrayConnection)
            {
                if (dataPathInformation == null)
                {
                    return null;
                }

                SqlConnection sqlConnection = GetSqlConnection(dataPathInformation).Connection;

                int fileContentId = GetFileContentId(documentGuid, sqlConnection);

                if (fileContentId < 0)
                {
                    return null;
                }

                return GetFileContent(sqlConnection, fileContentId);
            }
        }

        /// <summary>
        /// Writes the content first and the document row second, so a stored document row always
        /// refers to an existing content row; returns true when the document insert affected at
        /// least one row.
        /// </summary>
        public bool StoreNewDocument(DataPathInformation dataPathInformation, DocumentMetaData documentMetaData,
                                     DocumentInput documentInput, DateTime documentCreationTime, int? containerId,
                                     string analyseResult)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, documentMetaData.Guid, containerId))
            {

                lock (lockDocTrayConnection)
                {
                    int fileContentId;
                    SqlConnection sqlConnection = GetSqlConnection(dataPathInformation).Connection;

                    // The in-memory document is wrapped as a stream so that InsertContent can copy
                    // it to the database in chunks.
                    using (MemoryStream ms = new MemoryStream(documentInput.Document))
                    {
                        fileContentId = InsertContent(sqlConnection, ms, documentMetaData.UserId);
                    }

                    if (fileContentId < 0)
                    {
                        return false;
                    }

                    using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Document.InsertDocument, sqlConnection))
                    {
                        cmd.Parameters.Add("UserId", SqlDbType.NVarChar).Value = documentMetaData.UserId;
                        cmd.Parameters.Add("Guid", SqlDbType.UniqueIdentifier).Value = documentMetaData.Guid;
                        // A null containerId compares false with -1 and, like any negative id, is
                        // stored as DBNull; e.g. 3 is stored as 3, while null and -1 are stored as
                        // NULL.
                        cmd.Parameters.Add("ContainerId", SqlDbType.Int).Value = (containerId > -1) ? (object)containerId : System.DBNull.Value;
                        // For a path ending in Scan01.pdf, Application receives ".pdf" including
                        // the dot and Name receives "Scan01".
                        cmd.Parameters.Add("Application", SqlDbType.NVarChar).Value = Path.GetExtension(documentMetaData.UncPath);
                        cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = Path.GetFileNameWithoutExtension(documentMetaData.UncPath);
                        // FileLength is the byte count of the in-memory document, which is the
                        // same data that was streamed into the content row.
                        cmd.Parameters.Add("FileLength", SqlDbType.Int).Value = documentInput.Document.Length;
                        cmd.Parameters.Add("FileCreationTime", SqlDbType.DateTime).Value = documentCreationTime;
                        cmd.Parameters.Add("ChangeUserId", SqlDbType.NVarChar).Value = documentMetaData.UserId;
                        cmd.Parameters.Add("ChangeDateTime", SqlDbType.DateTime).Value = DateTime.Now;
                        cmd.Parameters.Add("AnalyzerData", SqlDbType.NVarChar).Value = analyseResult;
                        cmd.Parameters.Add("FileContentId", SqlDbType.Int).Value = fileContentId;

                        // Non-scalar mode returns the affected row count, 1 for a successful
                        // insert, and leaves the connection open.
                        return ExecuteQuery(cmd, false) > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a container named after fileName without its extension and returns its new
        /// identity; any exception is logged and null is returned instead.
        /// </summary>
        public int? StoreNewContainer(DataPathInformation dataPathInformation, string fileName, string userId)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, fileName))
            {

                try
                {
                    lock (lockDocTrayConnection)
                    {
                        SqlConnection sqlConnection = GetSqlConnection(dataPathInformation).Connection;
                        using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Container.InsertContainer, sqlConnection))
                        {
                            cmd.Parameters.Add("UserId", SqlDbType.NVarChar).Value = userId;
                            cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = Path.GetFileNameWithoutExtension(fileName);
                            cmd.Parameters.Add("ChangeUserId", SqlDbType.NVarChar).Value = userId;
                            cmd.Parameters.Add("ChangeDateTime", SqlDbType.DateTime).Value = DateTime.Now;

                            // Returns the SCOPE_IDENTITY selected after the insert, or -1 when the
                            // scalar is null.
                            return ExecuteQuery(cmd, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Counts the documents with this Guid first: zero returns false without an update, more
        /// than one throws DocumentProcessingException, and exactly one updates AnalyzerData and
        /// returns true.
        /// </summary>
        public bool UpdateAnalyseResultByGuid(DataPathInformation dataPathInformation, Guid documentGuid, string analyseResult)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, documentGuid))
            {
                int commandResult;
                lock (lockDocTrayConnection)
                {
                    SqlConnection sqlConnection = GetSqlConnection(dataPathInformation).Connection;
                    using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Document.CountByGuid, sqlConnection))
                    {
                        cmd.Parameters.Add("guid", SqlDbType.UniqueIdentifier).Value = documentGuid;
                        commandResult = ExecuteQuery(cmd, true);
                    }

                    if (commandResult > 0)
                    {
                        if (commandResult > 1)
                        {
                            throw new DocumentProcessingException($"Es existieren mehrere Dokumenteneinträge mit der DokumentenID '{documentGuid}' ");
                        }

                        using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Document.UpdateAnalyzerDataByGuid, sqlConnection))
                        {
                            cmd.Parameters.Add("analyzerData", SqlDbType.NVarChar).Value = analyseResult;
                            cmd.Parameters.Add("guid", SqlDbType.UniqueIdentifier).Value = documentGuid;
                            // True is returned whatever the update's row count is, because the
                            // preceding count has already confirmed exactly one matching row.
                            ExecuteQuery(cmd, false);
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Inserts the OCR XML as a new full-text row, then points the document with
        /// documentMetaData.Guid at it; returns false for missing inputs, empty OCR XML or a
        /// missing identity.
        /// </summary>
        public bool UpdateFulltextByGuid(DataPathInformation dataPathInformation, DocumentMetaData documentMetaData,
                                OcrResult ocrResult)
        {
            // The null-conditional makes a null ocrResult count as empty XML, so the method
            // returns false without touching the database.
            if (dataPathInformation == null || documentMetaData == null || string.IsNullOrEmpty(ocrResult?.OcrDocumentXml))
            {
                return false;
            }

            lock (lockDocTrayConnection)
            {
                // The using block disposes the connection taken from the manager after both
                // commands have run.
                using (SqlConnection sqlConnection = GetSqlConnection(dataPathInformation).Connection)
                {
                    int fulltextId;
                    using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Fulltext.InsertFulltext, sqlConnection))
                    {
                        cmd.Parameters.Add("Fulltext", SqlDbType.NVarChar).Value = ocrResult.OcrDocumentXml;
                        cmd.Parameters.Add("ChangeUserId", SqlDbType.NVarChar).Value = documentMetaData.UserId;
                        cmd.Parameters.Add("ChangeDateTime", SqlDbType.DateTime).Value = DateTime.Now;
                        fulltextId = ExecuteQuery(cmd, true);
                    }
                    if (fulltextId < 0)
                    {
                        return false;
                    }
                    using (SqlCommand cmd = new SqlCommand(DocTraySqlCommands.Document.UpdateFullTextIdByGuid, sqlConnection))
                    {
                        cmd.Parameters.Add("guid", SqlDbType.UniqueIdentifier).Value = documentMetaData.Guid;
                        cmd.Parameters.Add("fulltextId", SqlDbType.Int).Value = fulltextId;
                        // The update's row count is not looked at, so true is returned even when
                        // no document has this Guid.
                        ExecuteQuery(cmd, false);
                    }
                }
            }
            return true;
        }

    }
}
