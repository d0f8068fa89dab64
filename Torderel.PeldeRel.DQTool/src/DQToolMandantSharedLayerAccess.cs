/*
 * The DQ host example's access to the DMS clients, orders and case files for the client plug-ins: clients, orders
 * and case files are read through the shared layer's data-model access (active rows: index state below 65000), the
 * counts the drop-downs check against their limit are counted on the DMS connection, and the drop-down tables hold
 * the columns the plug-ins show.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    /// <summary>
    /// Each lookup below lets Read narrow by the key, then takes the first match whose
    /// SysIndexState is below IndexState.Deleted. A deleted row that shares the key with an active
    /// one is skipped, and the result is null when no match is active.
    /// </summary>
    public class DQToolMandantSharedLayerAccess : IDQToolMandantSharedLayerAccess
    {
        private readonly IDmsDataModelConnectionManager _connectionManager;
        private readonly IDmsDataModelAccessService _accessService;

        public DQToolMandantSharedLayerAccess(IDmsDataModelConnectionManager connectionManager, IDmsDataModelAccessService accessService)
        {
            _connectionManager = connectionManager;
            _accessService = accessService;
        }

        public IClient GetClientByClientId(string clientId) =>
            _accessService.AsDataModelAccess<IClient>().Read(c => c.Identifier == clientId).FirstOrDefault(c => c.SysIndexState < IndexState.Deleted);

        public IClient GetClientByClientNumber(string clientNumber) =>
            _accessService.AsDataModelAccess<IClient>().Read(c => c.Number == clientNumber).FirstOrDefault(c => c.SysIndexState < IndexState.Deleted);

        public IOrder GetOrderByOrderNumber(string orderNumber) =>
            _accessService.AsDataModelAccess<IOrder>().Read(o => o.YearNumber == orderNumber).FirstOrDefault(o => o.SysIndexState < IndexState.Deleted);

        /// <summary>
        /// The predicate reaches through CaseFileReference, so only case files whose reference
        /// number equals the argument are candidates.
        /// </summary>
        public ICaseFile GetCaseFileByCaseFileNumber(string caseFileNumber) =>
            _accessService.AsDataModelAccess<ICaseFile>().Read(c => c.CaseFileReference.Number == caseFileNumber).FirstOrDefault(c => c.SysIndexState < IndexState.Deleted);

        /// <summary>
        /// Each call loads every client through the data-model access again. Nothing is cached
        /// between calls.
        /// </summary>
        public DataSet GetAllClients() => FillClientDataSet(ActiveClients());

        /// <summary>
        /// This count is taken in memory from the full active client list, unlike the order and
        /// case-file counts, which run COUNT(*) on the connection.
        /// </summary>
        public int GetAllClientsCount() => ActiveClients().Count;

        public int GetAllOrderByClientIdCount(string clientId) => Count("N_AUFTRAG", "MANDANT_ID", clientId);

        public int GetAllOrderByCaseFileCount(string caseFileNumber) => Count("N_AUFTRAG", "RA_AKTEN_NR", caseFileNumber);

        /// <summary>
        /// A null column makes Count add no extra condition, so this counts every N_AKTE row below
        /// the index-state limit.
        /// </summary>
        public int GetAllCaseFilesCount() => Count("N_AKTE", null, null);

        /// <summary>
        /// Null entries are dropped. Each object array is matched to the column names by position,
        /// so both arrays must keep the same order.
        /// </summary>
        public DataSet FillClientDataSet(IList<IClient> clients) =>
            Table(new[] { "MANDANT_ID", "MANDANT_NR", "MANDANT_BEZ" }, clients.Where(c => c != null).Select(c => new object[] { c.Identifier, c.Number, c.Name }));

        public DataSet FillOrderDataSet(IList<IOrder> orders) =>
            Table(new[] { "AUFTRAG_AJ_NR", "AUFTRAG_BEZ" }, orders.Where(o => o != null).Select(o => new object[] { o.YearNumber, o.Name }));

        /// <summary>
        /// A case file without a reference still yields a row, with null in both cells.
        /// </summary>
        public DataSet FillFileCaseDataSet(IList<ICaseFile> caseFiles) =>
            Table(new[] { "RA_AKTEN_NR", "RA_RUBRUM" }, caseFiles.Where(c => c != null).Select(c => new object[] { c.CaseFileReference?.Number, c.CaseFileReference?.Rubrum }));

        private IList<IClient> ActiveClients() => _accessService.AsDataModelAccess<IClient>().Read().Where(c => c.SysIndexState < IndexState.Deleted).ToList();

        /// <summary>
        /// Only the value travels as a parameter, while the table and column names are joined into
        /// the SQL text. Every caller passes fixed names from this class.
        /// </summary>
        private int Count(string table, string column, string value)
        {
            var handler = _connectionManager.GetConnectionHandler();
            // For example, Count("N_AUFTRAG", "MANDANT_ID", "42") builds "SELECT COUNT(*) FROM
            // N_AUFTRAG WHERE SYSINDEXSTATE < 65000 AND MANDANT_ID = @value".
            var sql = "SELECT COUNT(*) FROM " + table + " WHERE SYSINDEXSTATE < 65000" + (column == null ? string.Empty : " AND " + column + " = @value");
            // The command runs on the handler's connection and inside its current transaction, so
            // it also sees rows written but not yet committed in that transaction.
            using (var command = new SqlCommand(sql, handler.SqlConnection, handler.SqlTransaction))
            {
                // A null value is sent as DBNull. Under SQL Server's default null handling "=
                // NULL" matches nothing, so the count is 0.
                if (column != null) command.Parameters.AddWithValue("@value", (object)value ?? System.DBNull.Value);
                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// The table is named "Result". It is shared with the seminar access, which passes its own
        /// column names.
        /// </summary>
        internal static DataSet Table(string[] columns, IEnumerable<object[]> rows)
        {
            var result = new DataSet();
            var table = result.Tables.Add("Result");
            // Columns are added without a type, so they default to string and every cell value is
            // stored as text.
            foreach (var column in columns) table.Columns.Add(column);
            // Rows.Add places values by position. A row with more values than columns throws.
            foreach (var row in rows) table.Rows.Add(row);
            return result;
        }
    }
}
