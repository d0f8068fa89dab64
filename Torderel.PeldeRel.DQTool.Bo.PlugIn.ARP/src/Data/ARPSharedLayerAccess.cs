/*
 * The filing plan (Ablagerahmenplan) as the ARP plug-in reads it: areas (N_ARP_BEREICH), folders (N_ARP_ORDNER, linked
 * to their area by ARP_BEREICH_LINK) and registers (N_ARP_REGISTER, linked to their folder by ARP_ORDNER_LINK), active
 * rows only (SYSINDEXSTATE below 65000), over the DMS connection of the work item. Names and lists by id, ids by name
 * and link; an id that is not found is -1, a name that is not found is null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data
{
    /// <summary>
    /// Read-only access to the three filing-plan tables. Each public method picks its SQL and
    /// values and hands them to List, Text or Number. Those run a command on the work item's
    /// current connection and transaction.
    /// </summary>
    public class ARPSharedLayerAccess
    {
        /// <summary>
        /// Each base query already ends in a WHERE clause, so the related-by methods extend it with
        /// " AND ..."; List appends " ORDER BY 2", sorting by the description column.
        /// </summary>
        private const string Areas = "SELECT ARP_BEREICH_ID, ARP_BEREICH_BEZ FROM N_ARP_BEREICH WHERE SYSINDEXSTATE < 65000";
        private const string Folders = "SELECT ARP_ORDNER_ID, ARP_ORDNER_BEZ FROM N_ARP_ORDNER WHERE SYSINDEXSTATE < 65000";
        private const string Registers = "SELECT ARP_REGISTER_ID, ARP_REGISTER_BEZ FROM N_ARP_REGISTER WHERE SYSINDEXSTATE < 65000";

        private IDmsDataModelConnectionManager _connectionManager;

        public ARPSharedLayerAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        /// <summary>
        /// Fetched from the work item's services on first use and cached; a null result is not
        /// cached, so the lookup repeats on the next access.
        /// </summary>
        private IDmsDataModelConnectionManager ConnectionManager =>
            _connectionManager ?? (_connectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());

        public IDictionary<int, string> GetBereichDescriptions() => List(ARPSharedLayerAccessModule.GetBereichDescriptions, Areas);

        public IDictionary<int, string> GetOrdnerDescriptions() => List(ARPSharedLayerAccessModule.GetOrdnerDescriptions, Folders);

        public IDictionary<int, string> GetRegisterDescriptions() => List(ARPSharedLayerAccessModule.GetRegisterDescriptions, Registers);

        /// <summary>
        /// The id arrives as text, and Id turns a non-number into DBNull. Comparing with NULL
        /// matches no row under SQL Server's default ANSI_NULLS setting, so the result is an empty
        /// dictionary.
        /// </summary>
        public IDictionary<int, string> GetOrdnerDescriptionsRelatedByBereichId(string bereichId) =>
            List(ARPSharedLayerAccessModule.GetOrdnerDescriptionsRelatedByBereichId, Folders + " AND ARP_BEREICH_LINK = @p0", Id(bereichId));

        public IDictionary<int, string> GetRegisterDescriptionsRelatedByOrdnerId(string ordnerId) =>
            List(ARPSharedLayerAccessModule.GetRegisterDescriptionsRelatedByOrdnerId, Registers + " AND ARP_ORDNER_LINK = @p0", Id(ordnerId));

        /// <summary>
        /// Registers of an area are found through its folders; a register under an inactive folder
        /// is left out even if the register itself is active.
        /// </summary>
        public IDictionary<int, string> GetRegisterDescriptionsRelatedByBereichId(string bereichId) =>
            List(ARPSharedLayerAccessModule.GetRegisterDescriptionsRelatedByBereichId,
                Registers + " AND ARP_ORDNER_LINK IN (SELECT ARP_ORDNER_ID FROM N_ARP_ORDNER WHERE SYSINDEXSTATE < 65000 AND ARP_BEREICH_LINK = @p0)", Id(bereichId));

        /// <summary>
        /// Text gives null both when no row matches and when the name column is NULL.
        /// </summary>
        public string GetBereichBezById(string bereichId) =>
            Text(ARPSharedLayerAccessModule.GetBereichBezById, "SELECT ARP_BEREICH_BEZ FROM N_ARP_BEREICH WHERE SYSINDEXSTATE < 65000 AND ARP_BEREICH_ID = @p0", Id(bereichId));

        public string GetOrdnerBezById(string ordnerId) =>
            Text(ARPSharedLayerAccessModule.GetOrdnerBezById, "SELECT ARP_ORDNER_BEZ FROM N_ARP_ORDNER WHERE SYSINDEXSTATE < 65000 AND ARP_ORDNER_ID = @p0", Id(ordnerId));

        public string GetRegisterBezById(string registerId) =>
            Text(ARPSharedLayerAccessModule.GetRegisterBezById, "SELECT ARP_REGISTER_BEZ FROM N_ARP_REGISTER WHERE SYSINDEXSTATE < 65000 AND ARP_REGISTER_ID = @p0", Id(registerId));

        /// <summary>
        /// The join needs both the folder and its area to be active; otherwise the result is null.
        /// </summary>
        public string GetBereichBezByOrdnerId(string ordnerId) =>
            Text(ARPSharedLayerAccessModule.ExistsBereichByOrdnerId,
                "SELECT b.ARP_BEREICH_BEZ FROM N_ARP_ORDNER o INNER JOIN N_ARP_BEREICH b ON b.ARP_BEREICH_ID = o.ARP_BEREICH_LINK " +
                "WHERE o.SYSINDEXSTATE < 65000 AND b.SYSINDEXSTATE < 65000 AND o.ARP_ORDNER_ID = @p0", Id(ordnerId));

        public string GetOrdnerBezByRegisterId(string registerId) =>
            Text(ARPSharedLayerAccessModule.ExistsOrdnerByRegisterId,
                "SELECT o.ARP_ORDNER_BEZ FROM N_ARP_REGISTER r INNER JOIN N_ARP_ORDNER o ON o.ARP_ORDNER_ID = r.ARP_ORDNER_LINK " +
                "WHERE r.SYSINDEXSTATE < 65000 AND o.SYSINDEXSTATE < 65000 AND r.ARP_REGISTER_ID = @p0", Id(registerId));

        public int GetOrdnerIdByRegisterId(string registerId) =>
            Number(ARPSharedLayerAccessModule.GetOrdnerIdByRegisterId, "SELECT ARP_ORDNER_LINK FROM N_ARP_REGISTER WHERE SYSINDEXSTATE < 65000 AND ARP_REGISTER_ID = @p0", Id(registerId));

        /// <summary>
        /// The name is passed as given; a null name is sent as DBNull, matches nothing and yields
        /// -1.
        /// </summary>
        public int GetBereichIdByBez(string bereichBez) =>
            Number(ARPSharedLayerAccessModule.GetBereichIdByBez, "SELECT ARP_BEREICH_ID FROM N_ARP_BEREICH WHERE SYSINDEXSTATE < 65000 AND ARP_BEREICH_BEZ = @p0", bereichBez);

        /// <summary>
        /// If several active rows match, ExecuteScalar takes the first row's value.
        /// </summary>
        public int GetOrdnerIdByBez(string ordnerBez, int bereichLink) =>
            Number(ARPSharedLayerAccessModule.GetOrdnerIdByBez,
                "SELECT ARP_ORDNER_ID FROM N_ARP_ORDNER WHERE SYSINDEXSTATE < 65000 AND ARP_ORDNER_BEZ = @p0 AND ARP_BEREICH_LINK = @p1", ordnerBez, bereichLink);

        public int GetRegisterIdByBezAndFolderLink(string registerBez, int ordnerLink) =>
            Number(ARPSharedLayerAccessModule.GetRegisterIdByBez,
                "SELECT ARP_REGISTER_ID FROM N_ARP_REGISTER WHERE SYSINDEXSTATE < 65000 AND ARP_REGISTER_BEZ = @p0 AND ARP_ORDNER_LINK = @p1", registerBez, ordnerLink);

        /// <summary>
        /// Answers the folder link only if the register id, the register name and the linked
        /// folder's name all match active rows, else -1.
        /// </summary>
        public int GetOrdnerLinkByRegisterIdRegisterDescriptionAndFolderDescription(int registerId, string registerBez, string ordnerBez) =>
            Number(ARPSharedLayerAccessModule.GetOrdnerLinkByRegisterIdAndDescription,
                "SELECT r.ARP_ORDNER_LINK FROM N_ARP_REGISTER r INNER JOIN N_ARP_ORDNER o ON o.ARP_ORDNER_ID = r.ARP_ORDNER_LINK " +
                "WHERE r.SYSINDEXSTATE < 65000 AND o.SYSINDEXSTATE < 65000 AND r.ARP_REGISTER_ID = @p0 AND r.ARP_REGISTER_BEZ = @p1 AND o.ARP_ORDNER_BEZ = @p2",
                registerId, registerBez, ordnerBez);

        public int GetBereichLinkByOrdnerIdAndDescription(int ordnerId, string ordnerBez) =>
            Number(ARPSharedLayerAccessModule.GetBereichLinkByOrdnerIdAndDescription,
                "SELECT ARP_BEREICH_LINK FROM N_ARP_ORDNER WHERE SYSINDEXSTATE < 65000 AND ARP_ORDNER_ID = @p0 AND ARP_ORDNER_BEZ = @p1", ordnerId, ordnerBez);

        /// <summary>
        /// Example: "12" and " 12 " give 12, while "abc", "" and null give DBNull because
        /// int.TryParse fails for them.
        /// </summary>
        private static object Id(string id) => int.TryParse(id, out var value) ? (object)value : DBNull.Value;

        private SqlCommand Command(string sql, object[] values)
        {
            var handler = ConnectionManager.GetConnectionHandler();
            var command = new SqlCommand(sql, handler.SqlConnection, handler.SqlTransaction);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }

            return command;
        }

        private IDictionary<int, string> List(Torderel.Framework.Diagnostics.RealTimeTracing.OPCode opCode, string sql, params object[] values)
        {
            using (DmsRecorder.RecordScope(opCode))
            using (var command = Command(sql + " ORDER BY 2", values))
            using (var reader = command.ExecuteReader())
            {
                var result = new Dictionary<int, string>();
                while (reader.Read())
                {
                    // Rows are stored by id through the indexer, so a repeated id keeps the last
                    // row's name; a NULL name is stored as null.
                    result[Convert.ToInt32(reader[0])] = reader[1] as string;
                }

                return result;
            }
        }

        private string Text(Torderel.Framework.Diagnostics.RealTimeTracing.OPCode opCode, string sql, params object[] values)
        {
            using (DmsRecorder.RecordScope(opCode))
            using (var command = Command(sql, values))
            {
                return command.ExecuteScalar() as string;
            }
        }

        private int Number(Torderel.Framework.Diagnostics.RealTimeTracing.OPCode opCode, string sql, params object[] values)
        {
            using (DmsRecorder.RecordScope(opCode))
            using (var command = Command(sql, values))
            {
                var value = command.ExecuteScalar();
                // A missing row (null) or a NULL column (DBNull) gives -1; otherwise the value is
                // converted, e.g. a stored 17 returns 17.
                return value == null || value == DBNull.Value ? -1 : Convert.ToInt32(value);
            }
        }
    }
}
