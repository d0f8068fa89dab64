/*
 * Reads from the archive table with LINQ to SQL, over the connection and transaction supplied by
 * the connection manager service. ReadDocumentIssues returns the rows whose year number contains a
 * slash, and ReadMetaType gives the attribute mapping of a data-model class.
 * ValidationStrategy.Execute calls both.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Document = Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel.Document;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Data
{
    internal class DataAccess
    {
        #region Privates
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        private WorkItem WorkItem { get; }

        private IDmsDataModelConnectionManager DataModelConnectionManager => _dataModelConnectionManager ?? (_dataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>()); 
        #endregion

        internal DataAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        internal IList<Document> ReadDocumentIssues()
        {
            using (DmsRecorder.RecordScope(OpCodes.DataAccessModule.ReadDocumentIssues))
            {
                // Each call builds a short-lived DataContext on the shared connection and binds it
                // to the handler's current transaction, so the read runs inside that transaction.
                using (var dataContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    try
                    {
                        dataContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                        // LINQ to SQL turns Contains("/") into a LIKE match, so rows with a null
                        // year number are left out. ToList runs the query before the DataContext
                        // is disposed; a deferred query would fail after that point.
                        return dataContext.GetTable<Document>().Where(x => x.YearNumber.Contains("/") && x.SysIndexState <= 65000).ToList();
                    }
                    catch (Exception ex)
                    {
                        // Failures leave as DQPlugInException, which ValidationStrategy.Execute
                        // records and rethrows without wrapping again.
                        throw new DQPlugInException(ex.Message, ex);
                    }
                }
            }
        }

        internal MetaType ReadMetaType(Type type)
        {
            using (DmsRecorder.RecordScope(OpCodes.DataAccessModule.ReadMetaType))
            {
                using (var dataContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    dataContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    var metatype = dataContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                    return dataContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                }
            }
        }
    }
}
