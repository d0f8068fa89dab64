/*
 * Finds documents and receipts whose client reference no longer matches an active client, lists
 * active clients, case files and orders into DataSets, and fills the proposal map of a
 * DQToolDocumentResult with replacement values. The LINQ to SQL queries each open a short-lived
 * DataContext on the connection from the shared connection handler and enlist its current
 * transaction. Domain lookups go through the data model access service instead. Rows count as
 * active when their SysIndexState is below 65000. FillDocumentValues clears ProposedData before
 * adding entries, while the order and case fill methods only add, so they must run after it for
 * their entries to survive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Data
{
    /// <summary>
    /// Holds no query state of its own; each call builds its own context or lookup, so calls can
    /// come in any order apart from the ProposedData ordering rule.
    /// </summary>
    public class DeletedMandantDataBaseAccess
    {
        /// <summary>
        /// The listing queries keep rows whose SysIndexState is strictly below this value. The
        /// relation reads pass the same value to SysIndexStateCondition.
        /// </summary>
        private const int DeleteNumber = 65000;

        /// <summary>
        /// Cached on first use by DataModelConnectionManager; null until then.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// Cached on first use by DataModelAccessService; null until then.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;

        /// <summary>
        /// Source of both services; set once in the constructor.
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Resolves the manager from the work item's services only on first access and reuses that
        /// instance afterwards, so the work item must already hold the service by then.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                if (this._dataModelConnectionManager == null)
                {
                    this._dataModelConnectionManager = this.WorkItem.Services.Get<IDmsDataModelConnectionManager>();
                }

                return this._dataModelConnectionManager;
            }
        }

        /// <summary>
        /// Same lazy pattern as DataModelConnectionManager: the first access resolves the service
        /// and later calls return the cached instance.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                if (this._dataModelAccessService == null)
                {
                    this._dataModelAccessService = this.WorkItem.Services.Get<IDmsDataModelAccessService>();
                }

                return this._dataModelAccessService;
            }
        }

        /// <summary>
        /// Only stores the work item; no service is looked up until a method first needs it.
        /// </summary>
        public DeletedMandantDataBaseAccess(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        /// <summary>
        /// Returns one package of receipts whose client link no longer resolves. The query is
        /// filtered by the delete threshold, limited to the window starting at
        /// status.CurrentDocumentPosition with status.PackageSize entries, then filtered against
        /// the client table. The receipts are cast to IndexTable so callers handle receipts and
        /// documents alike.
        /// </summary>
        public IList<IndexTable> ReadMandantRelationReceipt(DQToolPlugInStatus status)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.ReadMandantRelationReceipt, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var mandantenSTDdataContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    // If the handler's connection has a pending local transaction, SqlClient
                    // rejects commands that are not enlisted in it. Assigning it here covers every
                    // query run through this context.
                    mandantenSTDdataContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    var tblReceipt = mandantenSTDdataContext.GetTable<Receipt>();
                    var tblClient = mandantenSTDdataContext.GetTable<Client>();

                    // ToList runs the query while the context is still open; deferred enumeration
                    // after the using block would hit a disposed context.
                    var receipts = tblReceipt.SysIndexStateCondition(DeleteNumber)
                        .PackageSizeCondition(status.CurrentDocumentPosition, status.PackageSize)
                        .FilterNoClientCondition(tblClient).ToList();

                    // Records the materialised receipts as the scope's return value before they
                    // are cast.
                    scope.SetScopeReturnValue(receipts);
                    return receipts.Cast<IndexTable>().ToList();
                }
            }
        }

        /// <summary>
        /// Same pipeline as ReadMandantRelationReceipt but over the document table, so both
        /// relation reads page and filter identically.
        /// </summary>
        public IList<IndexTable> ReadMandantRelation(DQToolPlugInStatus status)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.ReadMandantRelation, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var mandantenSTDdataContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    mandantenSTDdataContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    var tblDocument = mandantenSTDdataContext.GetTable<Document>();
                    var tblClient = mandantenSTDdataContext.GetTable<Client>();

                    var documents = tblDocument.SysIndexStateCondition(DeleteNumber)
                        .PackageSizeCondition(status.CurrentDocumentPosition, status.PackageSize)
                        .FilterNoClientCondition(tblClient).ToList();

                    scope.SetScopeReturnValue(documents);
                    return documents.Cast<IndexTable>().ToList();
                }
            }
        }

        /// <summary>
        /// Appends one row per active client to the first table of result. That table must already
        /// have MANDANT_ID, MANDANT_NR and MANDANT_BEZ columns, or the row indexer throws. Existing
        /// rows are kept, so calling this twice lists each client twice.
        /// </summary>
        internal void FillClientDataSetLinq(DataSet result)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillClientDataSetLinq, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var mandantenSTDdataContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    mandantenSTDdataContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    // Materialised first so the data reader is closed before rows are built.
                    foreach (var clientForListing in mandantenSTDdataContext.GetTable<Client>().Where(x => x.SysIndexState < DeleteNumber).ToList())
                    {
                        var rowMandant = result.Tables[0].NewRow();
                        rowMandant["MANDANT_ID"] = clientForListing.ClientId;
                        rowMandant["MANDANT_NR"] = clientForListing.ClientNumber;
                        rowMandant["MANDANT_BEZ"] = clientForListing.ClientNotation;
                        result.Tables[0].Rows.Add(rowMandant);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the active case files of one client into the first table of result, which needs
        /// RA_AKTEN_NR and RA_RUBRUM columns. A client with no active case files adds no rows.
        /// </summary>
        internal void FillCaseDataSetLinq(DataSet result, string clientId)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillCaseDataSetLinq, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var context = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    context.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    // Both conditions must hold. A case file of the right client whose
                    // SysIndexState is 65000 or more is left out.
                    foreach (var caseForListing in context.GetTable<CaseFile>().Where(x => x.ClientId == clientId && x.SysIndexState < DeleteNumber).ToList())
                    {
                        var rowCaseFile = result.Tables[0].NewRow();
                        rowCaseFile["RA_AKTEN_NR"] = caseForListing.Number;
                        rowCaseFile["RA_RUBRUM"] = caseForListing.Rubrum;
                        result.Tables[0].Rows.Add(rowCaseFile);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the active orders of one client into the first table of result, which needs
        /// AUFTRAG_AJ_NR and AUFTRAG_BEZ columns.
        /// </summary>
        internal void FillOrderDataSetLinq(DataSet result, string clientId)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillOrderDataSetLinq, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var context = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    context.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    foreach (var orderForListing in context.GetTable<Order>().Where(x => x.ClientId == clientId && x.SysIndexState < DeleteNumber).ToList())
                    {
                        var rowOrder = result.Tables[0].NewRow();
                        rowOrder["AUFTRAG_AJ_NR"] = orderForListing.YearNumber;
                        rowOrder["AUFTRAG_BEZ"] = orderForListing.Name;
                        result.Tables[0].Rows.Add(rowOrder);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the client part of the proposal from the client whose identifier equals
        /// chosenValue. For the i_archiv DDC it adds branch, subject group, company and cost-centre
        /// fields taken from that client. If no client matches, every client-derived value is null,
        /// because each null-conditional chain stops at the null client.
        /// </summary>
        internal DQToolDocumentResult FillDocumentValues(DQToolDocumentResult result, string chosenValue)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillDocumentValues, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Starts the proposal from scratch. The order and case fill methods add to what is
                // left here, so they belong after this call.
                result.Validation.ProposedData.Clear();

                // The first match wins if several clients share the identifier; none gives null.
                var client = DataModelAccessService.AsDataModelAccess<IClient>().Read(u => u.Identifier == chosenValue).FirstOrDefault();
                result.Validation.ProposedData.Add("MANDANT_ID", client?.Identifier);
                result.Validation.ProposedData.Add("MANDANT_NR", client?.Number);
                result.Validation.ProposedData.Add("MANDANT_BEZ", client?.Name);
                result.Validation.ProposedData.Add("MANDANT_GRUPPE", client?.Group);

                // The comparison ignores case, so "I_ARCHIV" also takes this branch.
                if (result.DDCName.Equals("i_archiv", StringComparison.OrdinalIgnoreCase))
                {
                    result.Validation.ProposedData.Add("KZL_NL_BEZ", client?.Branch.Name );
                    result.Validation.ProposedData.Add("KZL_NL_ID", client?.Branch.Identifier );
                    result.Validation.ProposedData.Add("KZL_NL_NR", client?.Branch.Number );
                    result.Validation.ProposedData.Add("KZL_SACHGEBIET_BEZ", client?.SubjectGroup.Name );
                    result.Validation.ProposedData.Add("KZL_SG_ID", client?.SubjectGroup.Identifier );
                    result.Validation.ProposedData.Add("KZL_SG_NR", client?.SubjectGroup.Number );
                    // Company.Identifier is converted to text here. When client is null the whole
                    // expression yields null, not an empty string.
                    result.Validation.ProposedData.Add("KZL_UNT_ID", client?.Company.Identifier.ToString());
                    result.Validation.ProposedData.Add("KZL_UNT_NR", client?.Company.Number );
                    result.Validation.ProposedData.Add("KZL_UNTERNEHMEN_BEZ", client?.Company.Name );
                    // A cost centre is proposed only when exactly one matches the company. For a
                    // company with two cost centres, or none, the three KZL_KST fields fall back
                    // to empty strings.
                    var kostenstelle = GetCostCentre(client?.Company.Identifier);
                    if (kostenstelle == null)
                    {
                        result.Validation.ProposedData.Add("KZL_KST_ID", string.Empty );
                        result.Validation.ProposedData.Add("KZL_KST_BEZ", string.Empty);
                        result.Validation.ProposedData.Add("KZL_KST_NR", string.Empty);
                    }
                    else
                    {
                        result.Validation.ProposedData.Add("KZL_KST_ID", kostenstelle.Identifier );
                        result.Validation.ProposedData.Add("KZL_KST_BEZ", kostenstelle.Name );
                        result.Validation.ProposedData.Add("KZL_KST_NR", kostenstelle.Number );
                    }
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Adds order fields for the order whose YearNumber equals chosenValue, without clearing
        /// earlier entries. If no order matches, both values are null rather than empty.
        /// </summary>
        internal DQToolDocumentResult FillOrderValues(DQToolDocumentResult result, string chosenValue)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillOrderValues, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var order = DataModelAccessService.AsDataModelAccess<IOrder>().Read(u => u.YearNumber == chosenValue).FirstOrDefault();
                result.Validation.ProposedData.Add("AUFTRAG_AJ_NR", order?.YearNumber);
                result.Validation.ProposedData.Add("AUFTRAG_BEZ", order?.Name);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Proposes empty order fields under the same two keys that FillOrderValues uses.
        /// </summary>
        internal DQToolDocumentResult FillOrderDefaultValues(DQToolDocumentResult result)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillDefaultValues, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                result.Validation.ProposedData.Add("AUFTRAG_AJ_NR", string.Empty);
                result.Validation.ProposedData.Add("AUFTRAG_BEZ", string.Empty);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Proposes the fixed order number "333333" and name "Phantasy-Akte" instead of empty
        /// values, under the same keys as FillOrderValues.
        /// </summary>
        internal DQToolDocumentResult FillOrderDefaultValuesForAkteRelation(DQToolDocumentResult result)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillOrderDefaultValuesForAkteRelation, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                result.Validation.ProposedData.Add("AUFTRAG_AJ_NR", "333333");
                result.Validation.ProposedData.Add("AUFTRAG_BEZ", "Phantasy-Akte");
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Adds the ten case-file fields for the case file whose reference number equals
        /// chosenValue. A missing match leaves all ten values null.
        /// </summary>
        internal DQToolDocumentResult FillCaseValues(DQToolDocumentResult result, string chosenValue)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillCaseValues, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var caseFile = DataModelAccessService.AsDataModelAccess<ICaseFile>().Read(u => u.CaseFileReference.Number == chosenValue).FirstOrDefault();
                result.Validation.ProposedData.Add("RA_AKTEN_GUID", caseFile?.Guid);
                result.Validation.ProposedData.Add("RA_AKTEN_NR", caseFile?.CaseFileReference.Number);
                result.Validation.ProposedData.Add("RA_AZ", caseFile?.CaseFileReference.Reference);
                result.Validation.ProposedData.Add("RA_PARTNER", caseFile?.Partner);
                result.Validation.ProposedData.Add("RA_PROJEKT_NR", caseFile?.ProjectNumber);
                result.Validation.ProposedData.Add("RA_REFERAT", caseFile?.UnitName);
                result.Validation.ProposedData.Add("RA_RUBRUM", caseFile?.CaseFileReference.Rubrum);
                result.Validation.ProposedData.Add("RA_SB", caseFile?.AccountingClerkName);
                // A found case file without a clerk number yields "0"; for example, a null
                // AccountingClerkNumber gives "0" and 17 gives "17". With no case file the chain
                // stops early and the value is null.
                result.Validation.ProposedData.Add("RA_SB_NR", caseFile?.AccountingClerkNumber.GetValueOrDefault(0).ToString());
                result.Validation.ProposedData.Add("RA_REGISTER_NR", caseFile?.CaseFileReference.RegisterNumber);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Proposes empty strings under exactly the ten keys FillCaseValues sets, so either method
        /// leaves the same key set.
        /// </summary>
        internal DQToolDocumentResult FillCaseDefaultValues(DQToolDocumentResult result)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.FillCaseDefaultValues, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                result.Validation.ProposedData.Add("RA_AKTEN_GUID", string.Empty);
                result.Validation.ProposedData.Add("RA_AKTEN_NR", string.Empty);
                result.Validation.ProposedData.Add("RA_AZ", string.Empty);
                result.Validation.ProposedData.Add("RA_PARTNER", string.Empty);
                result.Validation.ProposedData.Add("RA_PROJEKT_NR", string.Empty);
                result.Validation.ProposedData.Add("RA_REFERAT", string.Empty);
                result.Validation.ProposedData.Add("RA_RUBRUM", string.Empty);
                result.Validation.ProposedData.Add("RA_SB", string.Empty);
                result.Validation.ProposedData.Add("RA_SB_NR", string.Empty);
                result.Validation.ProposedData.Add("RA_REGISTER_NR", string.Empty);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns the LINQ to SQL mapping metadata for an entity type. The model is taken from the
        /// context's mapping source for the DataContext type, and the returned MetaType stays
        /// usable after the context is disposed.
        /// </summary>
        internal MetaType ReadMetaType(Type type)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.ReadMetaType, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                using (var context = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    context.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    var dataModelType = context.Mapping.MappingSource.GetModel(typeof(DataContext));
                    return dataModelType.GetMetaType(type);
                }
            }
        }

        /// <summary>
        /// Returns the single cost centre of the given company, or null when there are none or more
        /// than one. A null untId arrives when FillDocumentValues found no client.
        /// </summary>
        private ICostCentre GetCostCentre(int? untId)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, DeletedMandantDataBaseAccessModule.GetCostCentre, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Materialised to a list so the count check and the indexed read use the same
                // results.
                var dictionary = DataModelAccessService.AsDataModelAccess<ICostCentre>().Read(c => c.Company.Identifier == untId).ToList();
                ICostCentre costCentre = null;
                if (dictionary.Count == 1)
                {
                    costCentre = dictionary[0];
                }

                return costCentre;
            }
        }
    }
}
