/*
 * Reads event master data through LINQ to SQL on the shared connection and transaction. It reads
 * three things: the current package of documents joined to their events, the full event list for a
 * selection table, and the proposed correction values for a chosen event abbreviation. Each read
 * opens a DataContext over the handler's connection and assigns its transaction first, so the
 * queries run inside the transaction already in progress. Services are resolved from the work item
 * on first use and cached.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Common;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Data
{
    public class DeletedEreignisDataBaseAccess
    {
        private const int DeleteNumber = 65000;

        private IDmsDataModelConnectionManager _dataModelConnectionManager;
        private IDmsDataModelAccessService _dataModelAccessService;

        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            // Both services are fetched from the work item on first use and reused afterwards.
            get { return _dataModelConnectionManager ?? (_dataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>()); }
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get { return _dataModelAccessService ?? (_dataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>()); }
        }

        private WorkItem WorkItem { get; }

        public DeletedEreignisDataBaseAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        /// Reads the documents of the current package together with their event relation.
        /// </summary>
        public IList<IndexTable> ReadEreignisRelation(DQToolPlugInStatus status)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.ReadEreignisRelation, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var dbContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    // The transaction is set before any query runs, because a command on a
                    // connection with a pending local transaction must be enlisted in it.
                    dbContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;

                    var documentsTable = dbContext.GetTable<Document>();
                    var ereignisTable = dbContext.GetTable<Ereignis>();

                    // Combines the package window with a left join to the event table. Nothing
                    // reaches the database until ToList. With position 0 and package size 50, only
                    // ItemNumber 1 to 50 is read.
                    var query = documentsTable.PackageSizeCondition(status.CurrentDocumentPosition, status.PackageSize).FilterNoEreignisCondition(ereignisTable);
                    query.ToString();

                    var retVal = query.ToList();

                    recorderScope.SetScopeReturnValue(retVal);

                    // Each element is cast to IndexTable, and Cast throws InvalidCastException for
                    // an element that is not one.
                    return retVal.Cast<IndexTable>().ToList();
                }
            }
        }

        internal void FillEreignisDataSetLinq(DataSet result)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.FillEreignisDataSetLinq, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var dbContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    dbContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;

                    // The event table is read in full and sorted by abbreviation before rows are
                    // added, so the selection list appears in that order.
                    foreach (var ereignis in dbContext.GetTable<Ereignis>().OrderBy(r => r.EreignisKuerzel).ToList())
                    {
                        // The DataSet must already hold a first table with these four columns.
                        // Rows are appended, so filling it twice repeats every event.
                        var row = result.Tables[0].NewRow();

                        row["EREIGNIS_KÜRZEL"] = ereignis.EreignisKuerzel;
                        row["EREIGNIS_TYP"] = ereignis.EreignisTyp;
                        row["EREIGNIS_GREMIUM"] = ereignis.EreignisGremium;
                        row["EREIGNIS_JAHR"] = ereignis.EreignisJahr;

                        result.Tables[0].Rows.Add(row);
                    }
                }
            }
        }

        internal DQToolDocumentResult FillDocumentValues(DQToolDocumentResult result, string chosenValue)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.FillDocumentValues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Earlier proposals are removed so that only the chosen event's values remain.
                result.Validation.ProposedData.Clear();

                // The first event whose Identifier equals chosenValue is used. If none matches,
                // all four proposed values become null through the ?. operators.
                var ereignis = DataModelAccessService.AsDataModelAccess<Torderel.PeldeRel.Shared.Interfaces.DomainModel.IEvent>(null).Read(x => x.Identifier == chosenValue).FirstOrDefault();
                // The event's Identifier, Number, Name and Year fill abbreviation, type, committee
                // and year, in that order.
                result.Validation.ProposedData.Add("EREIGNIS_KÜRZEL", ereignis?.Identifier);
                result.Validation.ProposedData.Add("EREIGNIS_TYP", ereignis?.Number.ToString());
                result.Validation.ProposedData.Add("EREIGNIS_GREMIUM", ereignis?.Name);
                result.Validation.ProposedData.Add("EREIGNIS_JAHR", ereignis?.Year);

                recorderScope.SetScopeReturnValue(result);
                return result;
            }
        }

        internal MetaType ReadMetaType(System.Type type)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.PlugInUsageOnly, DeletedEreignisDataBaseAccessModule.ReadMetaType, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var dbContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    dbContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;

                    dbContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                    // Returns the attribute-based mapping metadata of the given entity type, such
                    // as its table and column members, without running a query.
                    return dbContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                }
            }
        }
    }
}
