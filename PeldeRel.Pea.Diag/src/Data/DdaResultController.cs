/*
 * Reads the analysis result of a recognition queue entry from the queue table of the PEA database (smartfix.QUEUE, see
 * ..\..\Database\PEA.sql), over the read-only queue connection (DatabaseKeys.ConnectionToReadQueue) that the framework's
 * connection manager opens as user smartfix on PEA.mdf of component K0008031. An entry without a row gives null.
 */
using System;
using System.Data.SqlClient;
using PeldeRel.Pea.Diag.Globals;
using PeldeRel.Recognition;
using Torderel.Framework.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Diag.Data
{
    [Service(typeof(IDdaResultController))]
    public class DdaResultController : IDdaResultController
    {
        private readonly IConnectionManager connectionManager;

        [InjectionConstructor]
        public DdaResultController([ServiceDependency] IConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
        }

        public AnalyseResult GetAnalyseResult(Guid guid)
        {
            // The lock makes the check for the queue connection's key and its registration one
            // step, so two calls at the same time cannot both find the key missing and add it
            // twice; only the registration is locked, and the query below runs outside the lock.
            lock (this.connectionManager)
            {
                if (!this.connectionManager.ContainsKey(DatabaseKeys.ConnectionToReadQueue))
                {
                    this.connectionManager.AddNew(new ConnectionConfiguration
                    {
                        Key = DatabaseKeys.ConnectionToReadQueue,
                        DatabaseUserName = DatabaseKeys.PeaDbUser,
                        ApplicationName = "TORDEREL Dokumentenanalyse (Diagnose)",
                        UseConserve = false,
                        DatabaseIsDefinedBy = DatabaseDefinition.AppConfig,
                        ComponentId = DatabaseKeys.PeaDbComponentId,
                        DataCategory = DatabaseKeys.DataCategory,
                        DatabaseFileName = DatabaseKeys.PeaDbFilename
                    });
                }
            }

            // The registered connection can already be open when this runs, so its state is
            // checked before use.
            var connection = this.connectionManager.Get(DatabaseKeys.ConnectionToReadQueue).Connection;
            using (var command = new SqlCommand("SELECT RESULT, ERRORTYPE, ERRORMESSAGE FROM smartfix.QUEUE WHERE GUID = @guid", connection))
            {
                command.Parameters.AddWithValue("@guid", guid);
                // opened is true only if this call opens the connection, so the finally block
                // closes only what this call opened and leaves a connection that was already open
                // as it found it.
                var opened = connection.State != System.Data.ConnectionState.Open;
                if (opened)
                {
                    connection.Open();
                }

                try
                {
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first matching row is read, and the columns are read by
                        // position in the SELECT's order: 0 RESULT, 1 ERRORTYPE, 2 ERRORMESSAGE. A
                        // NULL RESULT or ERRORMESSAGE becomes null through "as string", and
                        // ERRORTYPE is converted to an int and then cast to ErrorType.
                        return reader.Read()
                            ? new AnalyseResult { ResultXml = reader[0] as string, ErrorType = (ErrorType)Convert.ToInt32(reader[1]), ErrorMessage = reader[2] as string }
                            : null;
                    }
                }
                finally
                {
                    // This runs in finally, so a connection this call opened is closed even when
                    // the query or the reader throws.
                    if (opened)
                    {
                        connection.Close();
                    }
                }
            }
        }
    }
}
