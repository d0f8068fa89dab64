/*
 * Reports whether the migration database is reachable and whether its recorded component version
 * matches the version this service expects. The version check reads one scalar from the component
 * table and compares it as an exact string. The availability check only tries to create a
 * connection handler.
 */
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.ExtensionTypes;
using System;
using System.Data.SqlClient;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// <see cref="IDatabaseVersionController"/> for controlling database version specific things.
    /// </summary>
    [Service(typeof(IDatabaseVersionController))]
    public class DatabaseVersionController : ControllerBase, IDatabaseVersionController
    {
        /// <summary>
        /// Compared as text, so "1.7" matches but "1.70" or "1.7 " does not.
        /// </summary>
        private const string CurrentDbVersion = "1.7";
        private const string GetDbVersion = "SELECT [version] FROM [torderel].[u_dgp_verwaltung_komponente] WHERE [name] = 'KERN_DMSMIG'";

        public DatabaseVersionController(WorkItem workItem) : base(workItem)
        {
        }

        /// <inheritdoc />
        public bool IsDatabaseVersionOk()
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetDbVersion, connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction);
            var result = CommandExecutionService.ExecuteScalar(command);
            // ExecuteScalar gives null when no row matches, and "as string" gives null when the
            // value is not a string. Both become an empty string, so the result is false.
            return (result as string ?? string.Empty) == CurrentDbVersion;
        }

        /// <inheritdoc /> 
        public bool IsDatabaseAvailable()
        {
            try
            {
                using var connectionHandler = ConnectionController.CreateConnection();
                // The handler is only created and then disposed at once. Success means the
                // connection could be set up, and no query runs.
                return connectionHandler != null;
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Only exceptions for which IsSystemException is false are traced and turned into
                // false. The others are not caught and propagate to the caller.
                Tracer.Error("PeldeRel.Migration.Service", ex);
                return false;
            }
        }
    }
}
