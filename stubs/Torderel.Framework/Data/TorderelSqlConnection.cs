// Stand-in for the vendor framework's managed SQL connection: one SqlConnection per key.
namespace Torderel.Framework.Data
{
    using System.Data.SqlClient;

    internal sealed class TorderelSqlConnection : ITorderelSqlConnection
    {
        private readonly string connectionString;
        private SqlConnection connection;

        public TorderelSqlConnection(ConnectionConfiguration configuration, string connectionString)
        {
            this.Configuration = configuration;
            this.connectionString = connectionString;
        }

        public string Key => this.Configuration.Key;

        public ConnectionConfiguration Configuration { get; }

        /// <summary>The connection of this key; a new one where the last was disposed by its user.</summary>
        public SqlConnection Connection
        {
            get
            {
                lock (this)
                {
                    if (this.connection == null || string.IsNullOrEmpty(this.connection.ConnectionString))
                    {
                        this.connection = new SqlConnection(this.connectionString);
                    }

                    return this.connection;
                }
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                this.connection?.Dispose();
                this.connection = null;
            }
        }
    }
}
