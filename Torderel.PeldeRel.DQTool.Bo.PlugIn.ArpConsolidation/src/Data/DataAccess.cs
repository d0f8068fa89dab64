/*
 * Reads data for the consolidation checks through the host's services. Three raw SQL queries each
 * return one batch of active I_KAMMER rows whose area, folder or register, as a pair of name and
 * id, has no active match in its master table. Each batch is the document-number window given by
 * the status, and each query runs on the shared connection inside its current transaction. Three
 * more methods load the active areas, folders and registers through the data model access service.
 * ReadMetaType yields the LINQ to SQL mapping of a type. Failures surface as DQPlugInException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.Data
{
    /// <summary>
    /// Zugriff auf die Datenebene
    /// </summary>
    internal class DataAccess
    {
        /// <summary>
        /// WorkItem
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Backing field for the connection manager. The property below fills it from the work
        /// item's services on first access and reuses it afterwards, so every query goes through
        /// the same handler's connection and transaction.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// Handle für die Datenbankverbindung
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager =>
            _dataModelConnectionManager ?? (_dataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());

        /// <summary>
        /// Cached access service, null until the property below first resolves it from the work
        /// item.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        /// <summary>
        /// Zugriff auf die Layerservices
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessService =>
            _dmsDataModelAccessService ?? (_dmsDataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="workItem"></param>
        internal DataAccess(WorkItem workItem)
        {
            // Only the work item is kept; both services are looked up lazily, so constructing
            // DataAccess never touches the service container.
            WorkItem = workItem;
        }

        /// <summary>
        /// Liefert die Dokumente mit Bereich Problemen
        /// </summary>
        /// <returns>enthaltene Bereichsprobleme</returns>
        internal IList<Document> GetAreaIssueDocuments(DQToolPlugInStatus status)
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetAreaIssueDocuments, $@"doc from {status.CurrentDocumentPosition} amount {status.PackageSize}"))
            {
                // The context wraps the handler's existing connection rather than opening its own,
                // and it is disposed after each call.
                using (var ctx = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    try
                    {
                        // Builds one text key per row by joining the name, or an empty string when
                        // NULL, a | separator and the id as text, or 0 when NULL. It builds the same key for
                        // every active master row and returns a document when its key is not in
                        // that set. Example: name Nord with id 12 gives Nord|12, and a row with
                        // both values NULL gives |0. Since COALESCE and ISNULL keep every key
                        // non-NULL, NOT IN works as a plain absence test.
                        string sqlCommand = @"select XHDOC, XXSYSID, UNIQUE_DOK_ID, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, DOKU_NR, SYSINDEXSTATE
                               from I_KAMMER
                               where SYSINDEXSTATE < 65000
                               and (COALESCE (ARP_BEREICH_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_BEREICH_ID, 0))) not in
                                   (select (COALESCE (ARP_BEREICH_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_BEREICH_ID, 0))) from N_ARP_BEREICH where SYSINDEXSTATE < 65000)
                                    and DOKU_NR >= {0} AND DOKU_NR <= {1};";
                        // Binds the query to the transaction the handler holds on the shared
                        // connection, so it reads inside that transaction.
                        ctx.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                        // ExecuteQuery sends {0} and {1} as query parameters. The window excludes
                        // CurrentDocumentPosition and includes its end, so position 1000 with
                        // package size 500 reads DOKU_NR 1001 to 1500. Rows map to Document by
                        // column name, and ToList runs the query before the context is disposed.
                        return ctx.ExecuteQuery<Document>(sqlCommand, status.CurrentDocumentPosition + 1, status.CurrentDocumentPosition + status.PackageSize).ToList();
                    }
                    catch (Exception ex)
                    {
                        // Any failure is rethrown as the plug-in's exception type, carrying the
                        // message of the caught one and the caught one as inner exception.
                        throw new DQPlugInException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die Dokumente mit Ordner Problemen
        /// </summary>
        /// <returns>enthaltene Ordnerprobleme</returns>
        internal IList<Document> GetFolderIssueDocuments(DQToolPlugInStatus status)
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetFolderIssueDocuments, $@"doc from {status.CurrentDocumentPosition} amount {status.PackageSize}"))
            {
                using (var ctx = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    try
                    {
                        // Same key scheme and window as the area check, with the folder name and
                        // id compared against the active rows of N_ARP_ORDNER.
                        string sqlCommand = @"select XHDOC, XXSYSID, UNIQUE_DOK_ID, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, DOKU_NR, SYSINDEXSTATE
                               from I_KAMMER
                               where SYSINDEXSTATE < 65000
                               and (COALESCE (ARP_ORDNER_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_ORDNER_ID, 0))) not in
                                   (select (COALESCE (ARP_ORDNER_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_ORDNER_ID, 0))) from N_ARP_ORDNER where SYSINDEXSTATE < 65000)
                                    and DOKU_NR >= {0} AND DOKU_NR <= {1};";
                        ctx.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                        return ctx.ExecuteQuery<Document>(sqlCommand, status.CurrentDocumentPosition + 1, status.CurrentDocumentPosition + status.PackageSize).ToList();
                    }
                    catch (Exception ex)
                    {
                        throw new DQPlugInException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die Dokumente mit Register Problemen
        /// </summary>
        /// <returns>enthaltene Registerprobleme</returns>
        internal IList<Document> GetRegisterIssueDocuments(DQToolPlugInStatus status)
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetFolderIssueDocuments, $@"doc from {status.CurrentDocumentPosition} amount {status.PackageSize}"))
            {
                using (var ctx = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    try
                    {
                        // Same key scheme and window again, with the register name and id compared
                        // against the active rows of N_ARP_REGISTER.
                        string sqlCommand = @"select XHDOC, XXSYSID, UNIQUE_DOK_ID, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, DOKU_NR, SYSINDEXSTATE
                               from I_KAMMER
                               where SYSINDEXSTATE < 65000
                               and (COALESCE (ARP_REGISTER_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_REGISTER_ID, 0))) not in
                                   (select (COALESCE (ARP_REGISTER_BEZ, '') + '|' + CONVERT (varchar (16), ISNULL (ARP_REGISTER_ID, 0))) from N_ARP_REGISTER where SYSINDEXSTATE < 65000)
                                    and DOKU_NR >= {0} AND DOKU_NR <= {1};";
                        ctx.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                        return ctx.ExecuteQuery<Document>(sqlCommand, status.CurrentDocumentPosition + 1, status.CurrentDocumentPosition + status.PackageSize).ToList();
                    }
                    catch (Exception ex)
                    {
                        throw new DQPlugInException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Liest den Metatype
        /// </summary>
        /// <param name="type">der Typs</param>
        /// <returns>der Metatype</returns>
        internal MetaType ReadMetaType(Type type)
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.ReadMetaType, ""))
            {
                using (var ctx = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    ctx.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    ctx.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                    // Takes the model that the context's mapping source builds for DataContext and
                    // returns the mapping of the given type, such as Document's table and column
                    // attributes. No query is sent; the context only gives access to the mapping.
                    return ctx.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                }
            }
        }

        /// <summary>
        /// Liest alle Bereiche des Layerservices
        /// </summary>
        /// <returns>Bereichsliste</returns>
        internal IList<IArea> GetAreasFromSharedLayer()
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetAreasFromSharedLayer, "Read Areas"))
            {
                try
                {
                    // Keeps only areas whose SysIndexState is below 65000, the same threshold the
                    // SQL uses for active master rows, and materializes the list before returning.
                    return
                        DmsDataModelAccessService.AsDataModelAccess<IArea>()
                        .Read()
                        .Where(area => area.SysIndexState < 65000)
                        .ToList();
                }
                catch (Exception ex)
                {
                    // The error text is recorded first, then replaced by the resource message,
                    // with the original exception kept as the inner exception.
                    DmsRecorder.RecordError(
                        DataAccessModule.GetAreasFromSharedLayer, ex.Message);
                    throw new DQPlugInException(Properties.Resources.Exc00002, ex);
                }
            }
        }

        /// <summary>
        /// Liest alle Ordner des Layerservices
        /// </summary>
        /// <returns>Ordnerliste</returns>
        internal IList<IFolder> GetFoldersFromSharedLayer()
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetFoldersFromSharedLayer, "Read Folders"))
            {
                try
                {
                    // Same active-state threshold as for areas, applied to folders.
                    return DmsDataModelAccessService.AsDataModelAccess<IFolder>()
                                          .Read()
                                          .Where(folder => folder.SysIndexState < 65000)
                                          .ToList();
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(
                        DataAccessModule.GetFoldersFromSharedLayer, ex.Message);
                    throw new DQPlugInException(Properties.Resources.Exc00003, ex);
                }
            }
        }

        /// <summary>
        /// Liest alle Register des Layerservices
        /// </summary>
        /// <returns>Registerliste</returns>
        internal IList<IRegister> GetRegistersFromSharedLayer()
        {
            using (DmsRecorder.RecordScope(Reasons.Calculate, DataAccessModule.GetRegistersFromSharedLayer, "Read Registers"))
            {
                try
                {
                    // Same active-state threshold, applied to registers.
                    return DmsDataModelAccessService.AsDataModelAccess<IRegister>()
                                          .Read()
                                          .Where(register => register.SysIndexState < 65000)
                                          .ToList();
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(
                        DataAccessModule.GetRegistersFromSharedLayer, ex.Message);
                    throw new DQPlugInException(Properties.Resources.Exc00004, ex);
                }
            }
        }
    }
}
