// Stand-in for the vendor framework's connection manager. Builds each SqlConnection from its ConnectionConfiguration,
// pointed at the SQL Server of this machine: the appSetting or environment variable "Torderel.Framework.SqlServer"
// gives the data source (default "127.0.0.1", the SQL Server stand-in). The database (Initial Catalog) is the
// configuration's DatabaseFileName or DatabasePathName (the stand-in names the database after the path's last part).
// Get hands out a new managed connection of the key's configuration on each call, so that callers may open theirs
// while another one of the key is open.
namespace Torderel.Framework.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Torderel.Framework.Diagnostics;

    internal sealed class ConnectionManager : IConnectionManager
    {
        private readonly Dictionary<string, TorderelSqlConnection> connections = new Dictionary<string, TorderelSqlConnection>(StringComparer.OrdinalIgnoreCase);

        public bool ContainsKey(string key)
        {
            lock (this.connections)
            {
                return key != null && this.connections.ContainsKey(key);
            }
        }

        public ITorderelSqlConnection AddNew(ConnectionConfiguration configuration)
        {
            Guard.ArgumentNotNull(configuration, nameof(configuration));
            Guard.ArgumentNotNullOrEmptyString(configuration.Key, "configuration.Key");
            var connection = new TorderelSqlConnection(configuration, BuildConnectionString(configuration));
            lock (this.connections)
            {
                this.connections[configuration.Key] = connection;
            }

            return connection;
        }

        public ITorderelSqlConnection Get(string key)
        {
            lock (this.connections)
            {
                if (key == null || !this.connections.TryGetValue(key, out var connection))
                {
                    throw new KeyNotFoundException("No connection is registered under the key " + key + ".");
                }

                // Each caller gets its own managed connection of the key (it opens and disposes it); the one AddNew
                // returned stays with the registration.
                return new TorderelSqlConnection(connection.Configuration, BuildConnectionString(connection.Configuration));
            }
        }

        public void Remove(string key)
        {
            TorderelSqlConnection connection;
            lock (this.connections)
            {
                if (key == null || !this.connections.TryGetValue(key, out connection))
                {
                    return;
                }

                this.connections.Remove(key);
            }

            connection.Dispose();
        }

        internal static string BuildConnectionString(ConnectionConfiguration configuration)
        {
            if (configuration.DatabaseIsDefinedBy == DatabaseDefinition.ConnectionString && !string.IsNullOrEmpty(configuration.ConnectionString))
            {
                return configuration.ConnectionString;
            }

            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Tracer.Setting("Torderel.Framework.SqlServer") ?? "127.0.0.1",
                InitialCatalog = configuration.DatabaseFileName ?? configuration.DatabasePathName ?? string.Empty,
                ApplicationName = configuration.ApplicationName ?? "Torderel.Framework",
                MultipleActiveResultSets = configuration.MultipleActiveResultSets,
                Pooling = false,
            };
            // The SQL Server of this machine takes SQL logins only (Mono's SqlClient has no Windows login here).
            builder.UserID = string.IsNullOrEmpty(configuration.DatabaseUserName) ? "sa" : configuration.DatabaseUserName;
            builder.Password = string.Empty;

            return builder.ConnectionString;
        }
    }
}
