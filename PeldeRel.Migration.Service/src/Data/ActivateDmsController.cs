/*
 * Keeps the per-workstation activation table and the store of saved migration files. Machines to
 * be switched are upserted with activateRequested set, and their request flag can be changed
 * later. When states are read back, a displayed state is derived from the stored state and the
 * request flag. Separately, file contents are saved by name into the migration-info table and
 * later written back to a folder. Log files come back as plain text with an optional root wrapper
 * removed, and XML files are re-parsed and saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.Data;

#pragma warning disable S1160
using PeldeRel.Migration.ServiceContracts;
#pragma warning restore S1160
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Wrapper;
using RemoteActivationState = PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteActivationState;

namespace PeldeRel.Migration.Service.Data
{
    [Service(typeof(IActivateDmsController))]
    public class ActivateDmsController: ControllerBase, IActivateDmsController
    {
        #region Constants

        /// <summary>
        /// For a machine that already exists, only activateRequested is updated, and its
        /// activationState and timestamp stay as stored. A new machine gets all four columns.
        /// UPDLOCK holds an update lock on the target rows while the MERGE runs.
        /// </summary>
        private const string WriteMachineToActivateToDbStatement =
            "MERGE [Torderel].[u_dmsmig_dms_activations] WITH ( UPDLOCK ) AS target " +
            "USING (SELECT @machine AS [machine]) AS source " +
            "ON source.[machine] = target.[machine] " +
            "WHEN MATCHED THEN " +
            "UPDATE SET target.[activateRequested] = @activateRequested " +
            "WHEN NOT MATCHED THEN " +
            "INSERT ([machine], [activateRequested], [activationState], [timestamp]) " +
            "VALUES (@machine, @activateRequested, @activationState, @timestamp); ";
        private const string ChangeActivateRequestedStatement =
            @"UPDATE [Torderel].[u_dmsmig_dms_activations] SET [activateRequested] = @activateRequested WHERE [machine] = @machine";
        private const string GetMachineStatesStatement =
            @"SELECT [machine], [activateRequested], [activationState] FROM [Torderel].[u_dmsmig_dms_activations]; ";
        /// <summary>
        /// The target table is read back by RestoreLogFiles and RestoreMigrationSettings, which
        /// match on the name column.
        /// </summary>
        private const string InsertIntoMigrationInfoStatement = "INSERT INTO [torderel].[u_dok_migrationinfos] (name, wert, zeitpunkt) VALUES (@name, @wert, @zeitpunkt)";
        #endregion

        #region Constructors

        public ActivateDmsController(WorkItem workItem)
            : base(workItem)
        { }

        #endregion

        #region IActivateDmsController Members

        /// <summary>
        /// Every machine is written with activateRequested set to true and its own State, each
        /// through a separate call and connection.
        /// </summary>
        public void WriteMachinesToActivateToDb(RemoteMachineActivationStateCollection clientsToActivate)
        {
            Guard.ArgumentNotNull(clientsToActivate, "clientsToActivate");

            foreach (var stateConnection in clientsToActivate)
            {
                WriteMachineToActivateToDb(stateConnection.Name, true, stateConnection.State);
            }
        }

        /// <summary>
        /// Runs on the connection from CreateDokorgConnection and executes the command directly,
        /// without a transaction and without CommandExecutionService. The timestamp is local time.
        /// </summary>
        public void InsertIntoMigrationInfos(string fileName, string content)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDokorgConnection())
            using (SqlCommand cmd = new SqlCommand(
                InsertIntoMigrationInfoStatement,
                connectionHandler.SqlConnection))
            {
                string name = Path.GetFileName(fileName);

                // Keeps the last 80 characters so that the extension survives. For example, a
                // 100-character name loses its first 20 characters.
                if (name != null && name.Length > 80)
                {
                    name = name.Substring(name.Length - 80, 80);
                }

                cmd.Parameters.AddWithValue("name", name);
                cmd.Parameters.AddWithValue("wert", content);
                cmd.Parameters.AddWithValue("zeitpunkt", DateTime.Now);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Log files are restored first, then the DocumentErrorLog and DocumentChangeLog XML files,
        /// each set with its own writer.
        /// </summary>
        public void RestoreLogFiles(string targetDirectory)
        {
            var sqlStatement = "SELECT name, wert FROM [torderel].[u_dok_migrationinfos] WHERE name LIKE '%.log'";
            Restore(targetDirectory, sqlStatement, RestoreLogFile);
            sqlStatement =
                "SELECT name, wert FROM [torderel].[u_dok_migrationinfos] WHERE name LIKE 'DocumentErrorLog%.xml' OR name LIKE 'DocumentChangeLog%.xml'";
            Restore(targetDirectory, sqlStatement, RestoreXmlFile);
        }

        /// <summary>
        /// Restores every stored XML file whose name contains Mapping.
        /// </summary>
        public void RestoreMigrationSettings(string targetDirectory)
        {
            var sqlStatement =
                "SELECT name, wert FROM [torderel].[u_dok_migrationinfos] WHERE name LIKE '%Mapping%.xml'";
            Restore(targetDirectory, sqlStatement, RestoreXmlFile);
        }

        /// <summary>
        /// Reads all rows and converts them with CreateRemoteMachineActivationStateCollection, so
        /// each State already reflects the request flag.
        /// </summary>
        public RemoteMachineActivationStateCollection GetMachineActivationStates()
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateConnection())
            using (SqlCommand cmd = new SqlCommand(GetMachineStatesStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                var machineStates = CommandExecutionService.ExecuteDataTable(cmd);
                return CreateRemoteMachineActivationStateCollection(machineStates);
            }
        }

        /// <summary>
        /// Updates only the flag of an existing row. An unknown machine name changes nothing.
        /// </summary>
        public void ChangeActivateRequested(string machineName, bool activateRequested)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateConnection())
            using (SqlCommand cmd = new SqlCommand(ChangeActivateRequestedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                cmd.Parameters.AddWithValue("machine", machineName);
                cmd.Parameters.AddWithValue("activateRequested", activateRequested);
                CommandExecutionService.ExecuteNonQuery(cmd);
            }
        }

        #endregion

        #region Methods

        private void WriteMachineToActivateToDb(string machineName, bool activateRequested, RemoteActivationState state)
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateConnection())
            using (SqlCommand cmd = new SqlCommand(WriteMachineToActivateToDbStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                cmd.Parameters.AddWithValue("machine", machineName);
                cmd.Parameters.AddWithValue("activateRequested", activateRequested);
                cmd.Parameters.AddWithValue("activationState", state);
                cmd.Parameters.AddWithValue("timestamp", DateTime.Now);
                CommandExecutionService.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// State is the derived value from GetMachineState, while OriginalState keeps the
        /// activationState exactly as stored.
        /// </summary>
        private RemoteMachineActivationStateCollection CreateRemoteMachineActivationStateCollection(DataTable dataTable)
        {
            var result = new RemoteMachineActivationStateCollection();

            foreach (DataRow row in dataTable.Rows)
            {
                var activationState = row["activationState"].ConvertTo<RemoteActivationState>();
                var activateRequested = row["activateRequested"].ConvertTo<bool>();
                var state = new RemoteMachineActivationState
                {
                    Name = row["machine"].ConvertTo<string>(),
                    State = GetMachineState(activationState, activateRequested),
                    OriginalState = activationState
                };
                result.Add(state);
            }

            return result;
        }

        /// <summary>
        /// A machine whose stored state is Success but whose activation is no longer requested is
        /// reported as MustBeDeactivated. For example, (Success, false) gives MustBeDeactivated,
        /// while (Success, true) stays Success. Every other stored state, DeactivationSuccess
        /// included, passes through unchanged.
        /// </summary>
        private static RemoteActivationState GetMachineState(RemoteActivationState activationState, bool activateRequested)
        {
            switch (activationState)
            {
                case RemoteActivationState.Success:
                    if (!activateRequested)
                    {
                        return RemoteActivationState.MustBeDeactivated;
                    }
                    return activationState;
                default:
                    return activationState;
            }
        }

        /// <summary>
        /// Creates the target folder when needed. It then reads name (column 0) and content (column
        /// 1) for each row the query returns and hands the full path and the content to the given
        /// writer, one row at a time.
        /// </summary>
        private void Restore(string targetDirectory, string sql, Action<string, string> action)
        {
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            using (var connectionHandler = ConnectionController.CreateDokorgConnection())
            {
                using (var cmd = new SqlCommand(sql, connectionHandler.SqlConnection))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var filename = Convert.ToString(reader[0], CultureInfo.InvariantCulture) ??
                                           DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss_ff", CultureInfo.InvariantCulture);
                            var fullFilename = Path.Combine(targetDirectory, filename);
                            var content = Convert.ToString(reader[1], CultureInfo.InvariantCulture);
                            action.Invoke(fullFilename, content);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes an optional wrapping root element, compared without case, and overwrites the
        /// file with the rest using Encoding.Default. For example, "&lt;root&gt;abc&lt;/root&gt;"
        /// is written as "abc". WriteLine adds a trailing line break.
        /// </summary>
        private static void RestoreLogFile(string fileName, string content)
        {
            // Gleiches Problem, wie bei RestoreXml ... 
            if (content.StartsWith("<root>", StringComparison.InvariantCultureIgnoreCase))
            {
#pragma warning disable HAA0601 // Value type to reference type conversion causing boxing allocation
                // 6 is the length of "<root>".
                content = content.Substring(6); // Remove "<root>" preceding tag
#pragma warning restore HAA0601 // Value type to reference type conversion causing boxing allocation
            }

            if (content.EndsWith("</root>", StringComparison.InvariantCultureIgnoreCase))
            {
                // 7 is the length of "</root>".
                content = content.Substring(0, content.Length - 7); // Remove "</root>" trailing tag
            }

            using (var writer = new StreamWriter(fileName, false, Encoding.Default))
            {
                writer.WriteLine(content);
            }
        }

        /// <summary>
        /// LoadXml parses the combined text, so content that is not well-formed XML throws and
        /// nothing is written for that row. Save overwrites any existing file.
        /// </summary>
        private static void RestoreXmlFile(string fileName, string content)
        {
            // Sehr merkwürdiges verhalten des XmlDocuments:
            // Die LogFiles enthalten ein "Byte order mark" BOM (0xfeff bzw 0xefbbbf als einzigen inhalt).
            // Ich gehe davon aus, dass diese Zeichen für die DBs verlustfrei schreibbar sind (Nachweis dafür fehlt noch;-)
            // Jedenfall fehlen die Zeichen in der content-Variablen!!
            //
            // Lösung: gleichzeitig mit den in content fehlenden Zeichen dem XmlDocument einen preamble mitgeben.
            content = @"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine + content;
            var doc = new XmlDocument();
            doc.LoadXml(content);
            doc.Save(fileName);
        }

#endregion
    }
}
