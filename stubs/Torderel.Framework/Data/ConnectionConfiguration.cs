// Stand-in for the vendor framework's connection configuration: what the connection manager builds a SqlConnection from.
namespace Torderel.Framework.Data
{
    public class ConnectionConfiguration
    {
        public string Key { get; set; }

        public string ApplicationName { get; set; }

        public string DatabaseUserName { get; set; }

        public string DatabasePathName { get; set; }

        public string DatabaseFileName { get; set; }

        public DatabaseDefinition DatabaseIsDefinedBy { get; set; }

        /// <summary>A full connection string; used as it is where DatabaseIsDefinedBy is ConnectionString.</summary>
        public string ConnectionString { get; set; }

        public string ComponentId { get; set; }

        public string DataCategory { get; set; }

        public bool UseConserve { get; set; }

        public bool CheckDatabaseForDatabaseCheck { get; set; }

        public bool CheckForDatabaseLock { get; set; }

        public int ConApiVersion { get; set; }

        public bool MultipleActiveResultSets { get; set; }
    }
}
