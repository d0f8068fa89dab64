/*
 * Reads the active documents (I_ARCHIV) and receipts (I_BELEG) of the current batch whose client id is shorter than
 * nine characters, with LINQ to SQL over the DMS connection and transaction of the work item, and the mapping of a
 * data-model class.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.Data
{
    /// <summary>
    /// Each instance serves one work item, and each read opens and disposes its own DataContext
    /// over the connection handler's connection.
    /// </summary>
    internal class DataAccess
    {
        private IDmsDataModelConnectionManager _connectionManager;

        internal DataAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        /// <summary>
        /// The connection manager is fetched from the work item's services on first use and reused
        /// for later reads of this instance.
        /// </summary>
        private IDmsDataModelConnectionManager ConnectionManager =>
            _connectionManager ?? (_connectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());

        internal IList<Document> ReadDocuments(DQToolPlugInStatus status)
        {
            // The recorder scope is disposed when Read returns or throws, so it covers the whole
            // query.
            using (DmsRecorder.RecordScope(DataAccessModule.ReadDocuments))
            {
                // Documents and receipts share one query and differ only in table and item-number
                // column: DOKU_NR here, BELEG_NR for receipts.
                return Read<Document>("I_ARCHIV", "DOKU_NR", status);
            }
        }

        internal IList<Receipt> ReadReceipts(DQToolPlugInStatus status)
        {
            using (DmsRecorder.RecordScope(DataAccessModule.ReadReceipts))
            {
                return Read<Receipt>("I_BELEG", "BELEG_NR", status);
            }
        }

        /// <summary>
        /// A new attribute mapping model is built on each call, and the meta type comes from the
        /// Table and Column attributes of the given type.
        /// </summary>
        internal MetaType ReadMetaType(Type type) => new AttributeMappingSource().GetModel(typeof(DataContext)).GetMetaType(type);

        private IList<T> Read<T>(string table, string numberColumn, DQToolPlugInStatus status)
        {
            var handler = ConnectionManager.GetConnectionHandler();
            using (var context = new DataContext(handler.SqlConnection))
            {
                try
                {
                    // The command has to use the handler's transaction, because ADO.NET refuses to
                    // run a command without it on a connection that has a pending local
                    // transaction.
                    context.Transaction = handler.SqlTransaction;
                    // Table and column names are joined into the text from the callers' literals,
                    // while the window bounds become parameters {0} and {1}. Position 0 with
                    // package 500 selects numbers 1 to 500 of active rows whose client id is
                    // non-empty and shorter than nine characters. ExecuteQuery maps the result
                    // columns onto T by their Column names, so the number column lands in
                    // ItemNumber.
                    return context.ExecuteQuery<T>(
                        "SELECT XHDOC, XXSYSID, UNIQUE_DOK_ID, SYSINDEXSTATE, " + numberColumn + ", MANDANT_ID FROM " + table +
                        " WHERE SYSINDEXSTATE < 65000 AND MANDANT_ID IS NOT NULL AND MANDANT_ID <> '' AND LEN(MANDANT_ID) < 9" +
                        " AND " + numberColumn + " >= {0} AND " + numberColumn + " <= {1}",
                        status.CurrentDocumentPosition + 1, status.CurrentDocumentPosition + status.PackageSize).ToList();
                }
                catch (Exception exception)
                {
                    // Because the failure is wrapped in a DQPlugInException carrying the database
                    // message, Execute rethrows it unchanged and the host sees that message rather
                    // than EXC00001.
                    throw new DQPlugInException(exception.Message, exception);
                }
            }
        }
    }
}
