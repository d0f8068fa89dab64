/*
 * The migration's connection to the PEA database (PEA.mdf of component K0008031, DB user smartfix, as the PEA's own
 * data layer opens it): after the subjects were migrated, the subject mappings (smartfix.DOKTYP_BETREFFKNIGGE) that
 * named a classic subject id name the migrated one and become user-defined (MappingType 1); the server name kept in
 * the recognition's configuration dictionary (smartfix.CONFIG_DICTIONARY, key SmartfixWebServerIp) is removed.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Torderel.Framework.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Workflow.Pea
{
    /// <summary>
    /// Each of the three operations hands its statement to Execute. They all run on the one
    /// connection registered under ConnectionKey, and each statement gets a command of its own.
    /// Beyond the injected connection manager, the controller keeps no state.
    /// </summary>
    [Service(typeof(IPeaConnectionController))]
    public class PeaConnectionController : IPeaConnectionController
    {
        /// <summary>
        /// Name under which Execute registers and looks up the connection, so every statement of
        /// this controller shares one connection.
        /// </summary>
        private const string ConnectionKey = "PeldeRel.Migration.Workflow.PeaConnection";

        private readonly IConnectionManager connectionManager;

        [InjectionConstructor]
        public PeaConnectionController([ServiceDependency] IConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
        }

        public void UpdateSubjectMapping(IList<MigrationPeaSubjectDmsIdMap> subjectIdMappings)
        {
            this.Execute(command =>
            {
                command.CommandText = "UPDATE smartfix.DOKTYP_BETREFFKNIGGE SET DMS_ID = @NewId WHERE DMS_ID = @OldId";
                var oldId = command.Parameters.Add("OldId", SqlDbType.NVarChar);
                var newId = command.Parameters.Add("NewId", SqlDbType.NVarChar);
                // Both parameters are added once and only their values change, so there is one
                // UPDATE per entry, in list order, on one command. An empty list executes nothing,
                // though Execute still registers and opens the connection. If a NewId equals the
                // OldId of a later entry, the later entry changes those rows again.
                foreach (var map in subjectIdMappings)
                {
                    oldId.Value = map.OldId;
                    newId.Value = map.NewId;
                    command.ExecuteNonQuery();
                }
            });
        }

        public void ChangeSubjectMappingsToUserDefinedType()
        {
            this.Execute(command =>
            {
                // Every row with a non-empty DMS_ID is set, whether or not UpdateSubjectMapping
                // touched it. Rows whose DMS_ID is null or '' keep their MappingType.
                command.CommandText = "UPDATE smartfix.DOKTYP_BETREFFKNIGGE SET MappingType = @UserDefined WHERE DMS_ID IS NOT NULL AND DMS_ID <> ''";
                command.Parameters.Add("UserDefined", SqlDbType.Int).Value = 1;
                command.ExecuteNonQuery();
            });
        }

        public void RemoveServerNameFromDb()
        {
            this.Execute(command =>
            {
                command.CommandText = "DELETE FROM smartfix.CONFIG_DICTIONARY WHERE [Key] = @Key";
                // Removes every row with this key. If there is none, the statement affects no rows
                // and raises no error.
                command.Parameters.Add("Key", SqlDbType.NVarChar).Value = "SmartfixWebServerIp";
                command.ExecuteNonQuery();
            });
        }

        private void Execute(System.Action<SqlCommand> run)
        {
            // The configuration is added only while the key is unknown, so the first call
            // registers it and later calls reuse it.
            if (!this.connectionManager.ContainsKey(ConnectionKey))
            {
                this.connectionManager.AddNew(new ConnectionConfiguration
                {
                    Key = ConnectionKey,
                    DatabaseUserName = "smartfix",
                    ApplicationName = "TORDEREL Migration (PEA)",
                    UseConserve = false,
                    DatabaseIsDefinedBy = DatabaseDefinition.ConnectionString,
                    ComponentId = "K0008031",
                    DataCategory = "DATA",
                    DatabaseFileName = "PEA.mdf",
                });
            }

            // The connection is opened when needed but not closed here. It stays with the
            // connection manager for the next call.
            var connection = this.connectionManager.Get(ConnectionKey).Connection;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // Only the command is disposed after the callback. The parameters the callback adds
            // belong to that command.
            using (var command = connection.CreateCommand())
            {
                run(command);
            }
        }
    }
}
