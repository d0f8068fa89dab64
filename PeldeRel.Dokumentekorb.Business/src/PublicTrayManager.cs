/*
 * What the automations (the PEA and Fred clients 101, 003, 039, 122) change in the tray database (written for the tray;
 * no part held it): the analyser data and full texts of tray documents and containers, in the tray database DOCTRAY.MDF
 * of the tray component's (K0005210) active data path, whose tables 107's DocTraySqlCommands name (u_dot_Document,
 * u_dot_Container, u_dot_Fulltext). Documents are found by their Guid, a container by the Guid of its first document.
 * The document or container given gets the new full-text id (-1 once its full text is deleted).
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using PeldeRel.Dokumentekorb.Public;
    using PeldeRel.Dokumentekorb.Public.Business;
    using PeldeRel.Pea.DocTrayData;
    using Torderel.Framework.Data;
    using Torderel.Framework.Environment;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    /// <summary>
    /// Each public method runs its statements on a connection from Open and disposes it afterwards.
    /// A full-text id below zero stands for "no full text", so such ids never reach the
    /// u_dot_Fulltext table.
    /// </summary>
    [Service(typeof(IPublicTrayManager))]
    public sealed class PublicTrayManager : IPublicTrayManager
    {
        public const string ConnectionKey = "PeldeRel.Dokumentekorb.Connection";

        private const string DocumentTrayComponent = "K0005210";

        private const string DatabaseName = "DOCTRAY.MDF";

        /// <summary>
        /// The container is found through its document's Guid. If no document has that Guid, the
        /// subquery gives NULL, no Id equals NULL, and no row is changed.
        /// </summary>
        private const string UpdateContainerAnalyzerData = @"UPDATE [TORDEREL].[u_dot_Container] SET [AnalyzerData] = @analyzerData
                      WHERE Id = (SELECT ContainerId FROM TORDEREL.u_dot_Document WHERE Guid = @guid)";

        private const string UpdateContainerFulltextId = @"UPDATE [TORDEREL].[u_dot_Container] SET FulltextId = @fulltextId
                      WHERE Id = (SELECT ContainerId FROM TORDEREL.u_dot_Document WHERE Guid = @guid)";

        private const string GetFulltextById = @"SELECT [Fulltext] FROM [TORDEREL].[u_dot_Fulltext] WHERE Id = @id";

        private const string UpdateFulltextById = @"UPDATE [TORDEREL].[u_dot_Fulltext] SET [Fulltext] = @Fulltext, ChangeDateTime = @ChangeDateTime WHERE Id = @id";

        private const string DeleteFulltextById = @"DELETE FROM [TORDEREL].[u_dot_Fulltext] WHERE Id = @id";

        private readonly IConnectionManager connectionManager;

        private readonly IEnvironmentManager environmentManager;

        [InjectionConstructor]
        public PublicTrayManager([ServiceDependency] IConnectionManager connectionManager, [ServiceDependency] IEnvironmentManager environmentManager)
        {
            this.connectionManager = connectionManager;
            this.environmentManager = environmentManager;
        }

        public void UpdateDocumentAnalyserData(Guid documentGuid, string analyserData)
        {
            // The parameter names here must match those used in the shared command text.
            this.Execute(DocTraySqlCommands.Document.UpdateAnalyzerDataByGuid, ("analyzerData", analyserData), ("guid", documentGuid));
        }

        public void UpdateContainerAnalyserData(ITrayContainer trayContainer)
        {
            // If no document in the container has a Guid, FirstDocumentGuid falls back to the
            // default Guid.
            this.Execute(UpdateContainerAnalyzerData, ("analyzerData", trayContainer.AnalyzerData), ("guid", FirstDocumentGuid(trayContainer)));
        }

        public string GetFulltext(int fulltextId)
        {
            // Negative ids, such as the -1 left by a deletion, return null without opening a
            // connection.
            if (fulltextId < 0)
            {
                return null;
            }

            using (var connection = this.Open())
            using (var command = Command(connection, GetFulltextById, ("id", fulltextId)))
            {
                // A missing row (null) and a NULL column (DBNull) both come back as null through
                // the `as` cast.
                return command.ExecuteScalar() as string;
            }
        }

        public void UpdateDocumentFulltext(ITrayDocument trayDocument, string fulltext)
        {
            // An existing full text is overwritten in place, and the document keeps its id.
            if (trayDocument.FulltextId >= 0)
            {
                this.Execute(UpdateFulltextById, ("Fulltext", fulltext), ("ChangeDateTime", DateTime.Now), ("id", trayDocument.FulltextId));
                return;
            }

            // Otherwise both commands share one connection. The first value returned by the insert
            // becomes the new id, and the document's Guid row is then pointed at it.
            using (var connection = this.Open())
            {
                int fulltextId;
                using (var command = Command(connection, DocTraySqlCommands.Fulltext.InsertFulltext, ("Fulltext", fulltext), ("ChangeUserId", Environment.UserName), ("ChangeDateTime", DateTime.Now)))
                {
                    fulltextId = Convert.ToInt32(command.ExecuteScalar());
                }

                // A document without a Guid is looked up by the default Guid.
                using (var command = Command(connection, DocTraySqlCommands.Document.UpdateFullTextIdByGuid, ("guid", trayDocument.Guid.GetValueOrDefault()), ("fulltextId", fulltextId)))
                {
                    command.ExecuteNonQuery();
                }

                // The object gets the new id only after both commands have run. If either throws,
                // it keeps its negative id.
                trayDocument.FulltextId = fulltextId;
            }
        }

        public void DeleteFulltextFromDocument(ITrayDocument trayDocument)
        {
            // The document's reference is cleared before the full-text row is deleted. The row
            // delete is skipped for a negative id, but the reference is still set to NULL.
            this.Execute(DocTraySqlCommands.Document.UpdateFullTextIdByGuid, ("guid", trayDocument.Guid.GetValueOrDefault()), ("fulltextId", DBNull.Value));
            this.DeleteFulltext(trayDocument.FulltextId);
            trayDocument.FulltextId = -1;
        }

        public void DeleteFulltextFromContainer(ITrayContainer trayContainer)
        {
            // A null container is ignored without any database call.
            if (trayContainer == null)
            {
                return;
            }

            this.Execute(UpdateContainerFulltextId, ("guid", FirstDocumentGuid(trayContainer)), ("fulltextId", DBNull.Value));
            this.DeleteFulltext(trayContainer.FulltextId);
            trayContainer.FulltextId = -1;
        }

        /// <summary>
        /// This takes the first Guid that has a value, in document order. For example, Guids null,
        /// A, B give A; with no Guid at all the result is the default Guid.
        /// </summary>
        private static Guid FirstDocumentGuid(ITrayContainer trayContainer) =>
            trayContainer.Documents.Select(d => d.Guid).FirstOrDefault(g => g.HasValue).GetValueOrDefault();

        /// <summary>
        /// The caller owns the returned command and must dispose it.
        /// </summary>
        private static SqlCommand Command(SqlConnection connection, string sql, params (string Name, object Value)[] parameters)
        {
            var command = new SqlCommand(sql, connection);
            foreach (var parameter in parameters)
            {
                // A C# null would leave the parameter without a value, so it is sent as DBNull to
                // mean SQL NULL.
                command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);
            }

            return command;
        }

        private void DeleteFulltext(int fulltextId)
        {
            if (fulltextId >= 0)
            {
                this.Execute(DeleteFulltextById, ("id", fulltextId));
            }
        }

        private void Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using (var connection = this.Open())
            using (var command = Command(connection, sql, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>An open connection to the tray database (registered under <see cref="ConnectionKey"/> the first time).</summary>
        private SqlConnection Open()
        {
            // The lock keeps two threads from both finding the key missing and registering it
            // twice. Only the check-and-add is locked; Get and Open run outside it.
            lock (this.connectionManager)
            {
                if (!this.connectionManager.ContainsKey(ConnectionKey))
                {
                    // If the component is not found, the data path is null, and the database path
                    // becomes the bare file name.
                    var dataPath = this.environmentManager.GetComponent(DocumentTrayComponent)?.GetActiveDataPath();
                    this.connectionManager.AddNew(new ConnectionConfiguration
                    {
                        Key = ConnectionKey,
                        DatabaseUserName = "D_DOT_PGM",
                        ApplicationName = "Dokumentenkorb",
                        DatabaseIsDefinedBy = DatabaseDefinition.ByFileName,
                        DatabasePathName = Path.Combine(dataPath ?? string.Empty, DatabaseName)
                    });
                }
            }

            var connection = this.connectionManager.Get(ConnectionKey).Connection;
            // A connection that is already open is returned as it is, so it is not opened a second
            // time.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            return connection;
        }
    }
}
