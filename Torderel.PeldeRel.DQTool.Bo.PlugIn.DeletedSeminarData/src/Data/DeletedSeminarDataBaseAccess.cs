/*
 * LINQ to SQL access of the deleted-seminar plug-in, after the deleted-person plug-in's pattern: the active chamber
 * documents of the batch whose seminar id matches no seminar, the seminar drop-down (key, id, short name, year) and
 * the proposed seminar values of a chosen key, and the mapping of a data-model class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Data
{
    /// <summary>
    /// Gives the deleted-seminar plug-in its LINQ to SQL reads: the documents to flag, the seminar
    /// list for drop-downs, and the values proposed for a chosen seminar key. Each read opens its
    /// own DataContext on the connection of the work item's DMS connection handler and joins that
    /// handler's transaction. All rows are materialised before the context is disposed.
    /// </summary>
    internal class DeletedSeminarDataBaseAccess
    {
        /// <summary>
        /// Rows whose SysIndexState reaches this value are skipped by every query that compares
        /// against it.
        /// </summary>
        private const int DeleteNumber = 65000;

        public DeletedSeminarDataBaseAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        /// <summary>
        /// Asks the service container on every read. Each method reads it once into a local so the
        /// connection and the transaction come from the same handler.
        /// </summary>
        private IConnectionHandler Handler => WorkItem.Services.Get<IDmsDataModelConnectionManager>().GetConnectionHandler();

        public IList<IndexTable> ReadSeminarRelation(DQToolPlugInStatus status)
        {
            var handler = Handler;
            using (var context = new DataContext(handler.SqlConnection))
            {
                // Enlists the generated commands in the handler's transaction, as SqlClient
                // requires when one is pending on the connection.
                context.Transaction = handler.SqlTransaction;
                int from = status.CurrentDocumentPosition + 1, to = status.CurrentDocumentPosition + status.PackageSize;
                var seminars = context.GetTable<DataModel.Seminar>();
                // The negated Any becomes a NOT EXISTS, which is not affected by NULL seminar ids
                // the way NOT IN would be; a seminar counts as present whatever its SysIndexState.
                // The first ToList runs the query while the context is still open, and Cast then
                // throws InvalidCastException unless each Document is an IndexTable.
                return context.GetTable<Document>()
                    .Where(d => d.SysIndexState < DeleteNumber && d.ItemNumber >= from && d.ItemNumber <= to && d.LehrgangId != null && d.LehrgangId != "")
                    .Where(d => !seminars.Any(s => s.LehrgangId == d.LehrgangId))
                    .ToList()
                    .Cast<IndexTable>()
                    .ToList();
            }
        }

        internal void FillSeminarDataSetLinq(DataSet result)
        {
            var handler = Handler;
            using (var context = new DataContext(handler.SqlConnection))
            {
                context.Transaction = handler.SqlTransaction;
                // Ordered by key, so drop-down rows come out sorted by LEHRGANG_SCHLUESSEL.
                foreach (var seminar in context.GetTable<DataModel.Seminar>().Where(s => s.SysIndexState < DeleteNumber).OrderBy(s => s.LehrgangSchluessel).ToList())
                {
                    // Writes into the first table of the caller's DataSet, which must already
                    // exist. SetValue fills only the columns that table defines.
                    var row = result.Tables[0].NewRow();
                    SetValue(row, "LEHRGANG_SCHLUESSEL", seminar.LehrgangSchluessel);
                    SetValue(row, "LEHRGANG_ID", seminar.LehrgangId);
                    SetValue(row, "LEHRGANG_KURZNAME", seminar.LehrgangNotation);
                    SetValue(row, "LEHRGANG_JAHR", seminar.LehrgangYear);
                    result.Tables[0].Rows.Add(row);
                }
            }
        }

        internal DQToolDocumentResult FillDocumentValues(DQToolDocumentResult result, string chosenValue)
        {
            var handler = Handler;
            using (var context = new DataContext(handler.SqlConnection))
            {
                context.Transaction = handler.SqlTransaction;
                // There is no OrderBy, so if several non-deleted seminars share the key, which one
                // is taken is not fixed. No match leaves seminar null.
                var seminar = context.GetTable<DataModel.Seminar>().FirstOrDefault(s => s.LehrgangSchluessel == chosenValue && s.SysIndexState < DeleteNumber);
                // Cleared first so only this choice's four keys remain. With no match, all four
                // keys are still added, each with a null value.
                result.Validation.ProposedData.Clear();
                result.Validation.ProposedData.Add("LEHRGANG_SCHLUESSEL", seminar?.LehrgangSchluessel);
                result.Validation.ProposedData.Add("LEHRGANG_ID", seminar?.LehrgangId);
                result.Validation.ProposedData.Add("LEHRGANG_KURZNAME", seminar?.LehrgangNotation);
                // The year becomes text only when a seminar was found.
                result.Validation.ProposedData.Add("LEHRGANG_JAHR", seminar == null ? null : seminar.LehrgangYear.ToString());
                return result;
            }
        }

        /// <summary>
        /// Builds a new attribute-based mapping model for DataContext on each call and returns the
        /// given type's mapping from it.
        /// </summary>
        internal MetaType ReadMetaType(Type type) => new AttributeMappingSource().GetModel(typeof(DataContext)).GetMetaType(type);

        private static void SetValue(DataRow row, string column, object value)
        {
            // Missing columns are skipped without error, and null is stored as DBNull.Value, the
            // DataRow form of an empty cell.
            if (row.Table.Columns.Contains(column))
            {
                row[column] = value ?? DBNull.Value;
            }
        }
    }
}
