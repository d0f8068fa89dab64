// Stand-in for the new DMS: the data layer's database connection, the DOKORG.mdf of the active data path on the SQL
// Server of this machine, registered with the framework's connection manager under one key until it is reset; attaching
// opens it by its file (the SQL Server stand-in makes a new database from its schema), detaching closes every connection.
namespace PeldeRel.Data
{
    using System.Data.SqlClient;
    using System.IO;
    using PeldeRel.Business;
    using Torderel.Framework.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IConnectionController))]
    [Service(typeof(PeldeRel.Base.Interface.Data.IConnectionController))]
    public class ConnectionController : IConnectionController, PeldeRel.Base.Interface.Data.IConnectionController
    {
        public const string DokorgKey = "PeldeRel.Data.Dokorg";

        private readonly IConnectionManager connectionManager;
        private readonly ISystemManager systemManager;

        public ConnectionController([ServiceDependency] IConnectionManager connectionManager, [ServiceDependency] ISystemManager systemManager)
        {
            this.connectionManager = connectionManager;
            this.systemManager = systemManager;
        }

        /// <summary>The DOKORG database file of the active data path.</summary>
        public string DokorgPath => Path.Combine(this.systemManager.ActiveDataPath, "DOKORG.mdf");

        /// <summary>The connection to the active data path's database (made on first use after a reset).</summary>
        public ITorderelSqlConnection Dokorg => this.connectionManager.ContainsKey(DokorgKey)
            ? this.connectionManager.Get(DokorgKey)
            : this.connectionManager.AddNew(new ConnectionConfiguration { Key = DokorgKey, ApplicationName = "PeldeRel", DatabasePathName = this.DokorgPath, DatabaseIsDefinedBy = DatabaseDefinition.Path });

        public PeldeRel.HelperLibrary.Interface.Data.IConnectionHandler CreateDocumentConnection()
        {
            DokorgTables.Ensure(this);
            var connection = new SqlConnection(this.Dokorg.Connection.ConnectionString);
            connection.Open();
            return new DocumentConnection(connection);
        }

        public void ResetConnections()
        {
            this.connectionManager.Remove(DokorgKey);
            SqlConnection.ClearAllPools();
        }

        public void DetachDatabases() => this.ResetConnections();

        /// <summary>The highest n of the data path's file databases DOKFILE&lt;n&gt;.mdf (1 where there is none yet).</summary>
        public int GetCurrentFileDbIndex()
        {
            var folder = this.systemManager.ActiveDataPath;
            var index = 1;
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "DOKFILE*.mdf"))
                {
                    if (int.TryParse(Path.GetFileNameWithoutExtension(file).Substring("DOKFILE".Length), out var n) && n > index)
                    {
                        index = n;
                    }
                }
            }

            return index;
        }

        /// <summary>Makes the next file database DOKFILE&lt;n+1&gt;.mdf in the data path (the SQL Server stand-in makes it on first connect).</summary>
        public void CreateNewFileDatabase()
        {
            var key = "PeldeRel.Data.DokFile" + (this.GetCurrentFileDbIndex() + 1);
            var connection = this.connectionManager.AddNew(new ConnectionConfiguration { Key = key, ApplicationName = "PeldeRel", DatabasePathName = Path.Combine(this.systemManager.ActiveDataPath, key.Substring("PeldeRel.Data.".Length).ToUpperInvariant() + ".mdf"), DatabaseIsDefinedBy = DatabaseDefinition.Path });
            connection.Connection.Open();
            connection.Connection.Close();
            this.connectionManager.Remove(key);
        }

        public void PrepareDatabases()
        {
            this.ResetConnections();
            var connection = this.Dokorg;
            connection.Connection.Open();
            connection.Connection.Close();
        }

        private sealed class DocumentConnection : PeldeRel.HelperLibrary.Interface.Data.IConnectionHandler
        {
            public DocumentConnection(SqlConnection connection)
            {
                this.SqlConnection = connection;
            }

            public SqlConnection SqlConnection { get; }

            public SqlTransaction SqlTransaction => null;

            public void Dispose() => this.SqlConnection.Dispose();
        }
    }
}
