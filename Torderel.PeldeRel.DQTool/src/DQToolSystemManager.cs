/*
 * The DQ host example's view of the archive system: which tables the DMS database holds (asked over the DMS
 * connection), whether the filing plan's three tables are there, and which products are installed (settings
 * DQ.EoComfortInstalled and DQ.PhantasyInstalled, false when unset).
 */
using System.Configuration;
using System.Linq;
using System.Data.SqlClient;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolSystemManager : IDQToolSystemManager
    {
        private readonly IDmsDataModelConnectionManager _connectionManager;

        public DQToolSystemManager(IDmsDataModelConnectionManager connectionManager)
        {
            _connectionManager = connectionManager;
        }

        public bool ExistsTable(string tableName)
        {
            var handler = _connectionManager.GetConnectionHandler();
            using (var command = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name", handler.SqlConnection, handler.SqlTransaction))
            {
                command.Parameters.AddWithValue("@name", tableName);
                return System.Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        public bool IsAblagerahmenplanOk(ref int cabinetObjId, ref string description)
        {
            var missing = new[] { "N_ARP_BEREICH", "N_ARP_ORDNER", "N_ARP_REGISTER" }.Where(t => !ExistsTable(t)).ToList();
            description = missing.Count == 0 ? string.Empty : "missing: " + string.Join(", ", missing);
            return missing.Count == 0;
        }

        public bool IsEoComfortInstalled() => Setting("DQ.EoComfortInstalled");

        public bool IsPhantasyInstalled() => Setting("DQ.PhantasyInstalled");

        private static bool Setting(string key) => bool.TryParse(ConfigurationManager.AppSettings[key], out var value) && value;
    }
}
