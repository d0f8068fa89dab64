// Stand-in for the new DMS's connection controller. The DMS database is DOKORG.mdf in the active data path, on the SQL
// Server of this machine (the framework's connection manager, setting "Torderel.Framework.SqlServer"); attaching opens
// it by its file (the SQL Server stand-in makes a new database from its schema), detaching closes every connection.
namespace PeldeRel.Data
{
    using System.Data.SqlClient;
    using System.IO;
    using PeldeRel.Business;
    using Torderel.Framework.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IConnectionController))]
    public class ConnectionController : IConnectionController
    {
        public const string DatabaseFile = "DOKORG.mdf";

        private readonly IConnectionManager connectionManager;
        private readonly ISystemManager systemManager;

        public ConnectionController([ServiceDependency] IConnectionManager connectionManager, [ServiceDependency] ISystemManager systemManager)
        {
            this.connectionManager = connectionManager;
            this.systemManager = systemManager;
        }

        public void ResetConnections()
        {
            this.connectionManager.Remove(DatabaseFile);
            SqlConnection.ClearAllPools();
        }

        public void DetachDatabases() => this.ResetConnections();

        public void PrepareDatabases()
        {
            this.ResetConnections();
            var configuration = new ConnectionConfiguration { Key = DatabaseFile, DatabasePathName = Path.Combine(this.systemManager.ActiveDataPath, DatabaseFile) };
            var connection = this.connectionManager.AddNew(configuration);
            connection.Connection.Open();
            connection.Connection.Close();
        }
    }
}
