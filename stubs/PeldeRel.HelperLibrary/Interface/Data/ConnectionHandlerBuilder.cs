// Stand-in for the vendor's helper library: a connection handler is a new open SqlConnection with the connection
// string of the framework's connection of that key, closed when the handler is disposed (no transaction).
namespace PeldeRel.HelperLibrary.Interface.Data
{
    using System.Data.SqlClient;
    using Torderel.Framework.Data;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [Service(typeof(IConnectionHandlerBuilder))]
    public class ConnectionHandlerBuilder : IConnectionHandlerBuilder
    {
        private readonly WorkItem workItem;

        [InjectionConstructor]
        public ConnectionHandlerBuilder([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public IConnectionHandler CreateConnectionHandler(string connectionKey)
        {
            var connectionString = this.workItem.Services.Get<IConnectionManager>(true).Get(connectionKey).Connection.ConnectionString;
            var connection = new SqlConnection(connectionString);
            connection.Open();
            return new Handler(connection);
        }

        private sealed class Handler : IConnectionHandler
        {
            public Handler(SqlConnection connection)
            {
                this.SqlConnection = connection;
            }

            public SqlConnection SqlConnection { get; }

            public SqlTransaction SqlTransaction => null;

            public void Dispose() => this.SqlConnection.Dispose();
        }
    }
}
