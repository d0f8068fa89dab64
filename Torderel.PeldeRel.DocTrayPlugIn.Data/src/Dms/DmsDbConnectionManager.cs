/*
 * The DMS database connection the DMS data access runs its SQL on (IDmsDbConnectionManager, 130), written from its
 * caller (DmsDataAccess, which uses the connection as it is: open). The database is the one this part's setting
 * DmsConnection names; the framework's connection manager builds the connection to it (here the SQL Server of this
 * machine, database DMSDB). A closed connection is opened again when it is handed out.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    using System.Data;
    using System.Data.SqlClient;
    using Torderel.Framework.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDmsDbConnectionManager))]
    public sealed class DmsDbConnectionManager : IDmsDbConnectionManager
    {
        private const string ConnectionKey = "Torderel.PeldeRel.DocTrayPlugIn.Data.DmsDb";

        private readonly IConnectionManager connectionManager;

        private ITorderelSqlConnection connection;

        public DmsDbConnectionManager([ServiceDependency] IConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
        }

        public ITorderelSqlConnection DmsDbConnection
        {
            get
            {
                if (this.connection == null)
                {
                    this.connection = this.connectionManager.AddNew(new ConnectionConfiguration
                    {
                        Key = ConnectionKey,
                        DatabasePathName = new SqlConnectionStringBuilder(Properties.Settings.Default.DmsConnection).InitialCatalog,
                        DatabaseIsDefinedBy = DatabaseDefinition.ConfigurationFile,
                        MultipleActiveResultSets = true,
                    });
                }

                if (this.connection.Connection.State == ConnectionState.Closed)
                {
                    this.connection.Connection.Open();
                }

                return this.connection;
            }
        }
    }
}
