/*
 * Supplies the multi-index dialog with pick lists of clients, orders and case files, and builds
 * the group of dependent index fields that goes with a picked row. The three editing-info entry
 * points add a DataTable to the editing info's ListOfValues. They fill it either from cached
 * data-access reads, when there are at most 100 records, or from one browsed record.
 * GetValueFieldGroup then takes the picked field, whose DataObject is the chosen row, and
 * dispatches by physical name to a client, order or case-file builder. The builder replaces the
 * group's contents and appends company, branch, subject group and cost centre fields; the group is
 * then hidden-flagged and sorted. Data-access objects, record lists and lookup dictionaries are
 * created lazily on first use and kept for the handler's lifetime, so every later call sees the
 * same cached records and mappings.
 */
using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.CollectionExtension;
using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DataRowExtension;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Conversion.Comparer;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
    /// <summary>
    /// Relies on inherited members (WorkItem, GetCountForDto, GetCountForDtoWithFilter,
    /// GetDtoByBrowsing, GetDtoByBrowsingWithFilter) for services, counting and browsing.
    /// Everything else is computed here and cached per instance. Nothing in this class resets the
    /// cached fields, so one instance keeps its first reads for its whole life.
    /// </summary>
    public sealed class DmsCasefileClientOrderFieldHandler : DmsBrowseBaseFieldHandler, IMultiIndexFieldHandler, IMultiIndexBrowsableFieldHandler
    {
        #region [ Constants, PRIVATE ]

        /// <summary>
        /// Each field has up to three names. BackendInformation holds the physical field names the
        /// dialog passes in. TableInformation holds the pick-list table and column names.
        /// DisplayNames holds labels for fields that have no pick-list column. The mapping
        /// dictionaries below join these by key, so changing a constant changes which lookups match
        /// and which labels appear.
        /// </summary>
        private static class Constants
        {
            internal static class Client
            {
                internal static class BackendInformation
                {
                    /// <summary>
                    /// Physical client field names; MANDANT_ID is the key Initialize looks up in
                    /// valueFields to filter orders and case files, and AddDependentCompanyFields
                    /// reads it to find the client.
                    /// </summary>
                    internal const string Id = "MANDANT_ID";
                    internal const string Number = "MANDANT_NR";
                    internal const string Name = "MANDANT_BEZ";
                    internal const string Group = "MANDANT_GRUPPE";
                }

                /// <summary>
                /// Column names of the client pick list; they also serve as labels, because
                /// DisplayMember and the DisplayName of dependent fields are set to these strings.
                /// </summary>
                internal static class TableInformation
                {
                    internal const string TableName = "Client";
                    internal const string NumberColumn = "Mandantennummer";
                    internal const string NameColumn = "Mandantenbezeichnung";
                    internal const string GroupColumn = "Mandantengruppe";
                    internal const string IdColumn = "Mandanten-Id";
                }
            }

            internal static class Order
            {
                internal static class BackendInformation
                {
                    /// <summary>
                    /// AUFTRAG_AJ_NR carries the order's YearNumber, not a separate number; every
                    /// order lookup in this class compares against YearNumber.
                    /// </summary>
                    internal const string Number = "AUFTRAG_AJ_NR";
                    internal const string Name = "AUFTRAG_BEZ";
                }

                internal static class TableInformation
                {
                    /// <summary>
                    /// The order pick list has only number and name columns, so a picked order row
                    /// carries no client id; client data for an order is read through data access
                    /// instead.
                    /// </summary>
                    internal const string TableName = "Order";
                    internal const string NumberColumn = "Auftragsnummer";
                    internal const string NameColumn = "Auftragsbezeichnung";
                }
            }

            internal static class Casefile
            {
                internal static class BackendInformation
                {
                    /// <summary>
                    /// Of these ten names, only the guid, number, reference and description have
                    /// pick-list columns. The other six are filled from a case file read by data
                    /// access.
                    /// </summary>
                    internal const string Guid = "RA_AKTEN_GUID";

                    internal const string Number = "RA_AKTEN_NR";

                    internal const string ReferenceNumber = "RA_AZ";

                    internal const string Description = "RA_RUBRUM";

                    internal const string MainClerk = "RA_SB";

                    internal const string MainClerkNumber = "RA_SB_NR";

                    internal const string Partner = "RA_PARTNER";

                    internal const string UnitName = "RA_REFERAT";

                    internal const string RegisterNumber = "RA_REGISTER_NR";

                    internal const string ProjectNumber = "RA_PROJEKT_NR";
                }

                internal static class TableInformation
                {
                    internal const string TableName = "Casefile";
                    /// <summary>
                    /// The guid column is what lets dependent-field builders re-read the picked
                    /// case file; SetCasefileFieldValueByDataBase and the order and client lookups
                    /// for case files all read this cell from the row.
                    /// </summary>
                    internal const string GuidColumn = "Akten-Id";
                    internal const string NumberColumn = "Aktennummer";
                    internal const string ReferenceNumberColumn = "Aktenzeichen";
                    internal const string DescriptionColumn = "Rubrum";
                }

                /// <summary>
                /// Labels for case-file fields that the pick-list table lacks.
                /// SetCasefileFieldValueByDataBase, CreateNewValueField and
                /// AddDependentCasefileFields take their DisplayName from here.
                /// </summary>
                internal static class DisplayNames
                {
                    internal const string MainClerk = "Sachbearbeiter Name";
                    internal const string MainClerkNumber = "Sachbearbeiter Nummer";
                    internal const string Partner = "Partner";
                    internal const string UnitName = "Referat";
                    internal const string RegisterNumber = "Registernummer";
                    internal const string ProjectNumber = "Projektnummer";
                }
            }

            /// <summary>
            /// Company, branch, subject group and cost centre fields are never taken from a pick
            /// list. AddDependentCompanyFields always appends this block, filled or empty, and all
            /// twelve names are in InvisibleFields, so the block is hidden in the result group.
            /// </summary>
            internal static class Company
            {
                internal const string CompanyId = "KZL_UNT_ID";
                internal const string CompanyName = "KZL_UNTERNEHMEN_BEZ";
                internal const string CompanyNumber = "KZL_UNT_NR";
                internal const string BranchId = "KZL_NL_ID";
                internal const string BranchName = "KZL_NL_BEZ";
                internal const string BranchNumber = "KZL_NL_NR";
                internal const string SubjectGroupId = "KZL_SG_ID";
                internal const string SubjectGroupName = "KZL_SACHGEBIET_BEZ";
                internal const string SubjectGroupNumber = "KZL_SG_NR";
                internal const string CostCentreId = "KZL_KST_ID";
                internal const string CostCentreName = "KZL_KST_BEZ";
                internal const string CostCentreNumber = "KZL_KST_NR";
            }

            /// <summary>
            /// Labels paired with the Company names above; used both for empty company fields and
            /// for filled ones in the Set*Values helpers.
            /// </summary>
            internal static class CompanyDisplayNames
            {
                internal const string CostCentreId = "Kostenstellen-Id";
                internal const string CostCentreName = "Kostenstelle";
                internal const string CostCentreNumber = "Kostenstellennummer";
                internal const string BranchId = "Niederlassung-Id";
                internal const string BranchName = "Niederlassung";
                internal const string BranchNumber = "Niederlassungsnummer";
                internal const string SubjectGroupId = "Sachgebiet-Id";
                internal const string SubjectGroupName = "Sachgebiet";
                internal const string SubjectGroupNumber = "Sachgebietnummer";
                internal const string CompanyId = "Unternehmen-Id";
                internal const string CompanyNumber = "Unternehmensnummer";
                internal const string CompanyName = "Unternehmen";
            }
        }

        #endregion [ Constants, PRIVATE ]

        /// <summary>
        /// Backing fields for the lazily created properties below; each is assigned once on first
        /// access through a null-coalescing assignment and then reused.
        /// </summary>
        private IDmsDataModelAccess<IClient> _dataAccessClient;

        private IDmsDataModelAccess<IOrder> _dataAccessOrder;

        private IDmsDataModelAccess<ICaseFile> _dataAccessCasefile;

        private ISysTorderel _systTorderel;

        /// <summary>
        /// Cached results of the first full Read of each record type, filtered to SysIndexState
        /// below 65000. Every later pick list from this instance enumerates these same sequences.
        /// </summary>
        private IEnumerable<IClient> _clients;

        private IEnumerable<IOrder> _orders;

        private IEnumerable<ICaseFile> _caseFiles;

        private Dictionary<string, string> _fieldToGroupNameMapping;

        private Dictionary<string, string> _physicalNameToColumnNameMapping;

        private Dictionary<string, string> _physicalNameToDisplayNameMapping;

        /// <summary>
        /// Maps a physical field name to the builder that replaces a result group's contents; see
        /// DependentFieldsAction for which names have a builder.
        /// </summary>
        private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> _dependentFieldsAction;

        private IConfigurationService _configurationService;

        private IEnumerable<string> _dependentFieldsForClient;

        private IEnumerable<string> _dependentFieldsForOrder;

        private IEnumerable<string> _dependentFieldsForCasefile;

        /// <summary>
        /// Scenario-dependent list of all field names the client builder emits; filled once by
        /// GetDependantFieldsByDmsScenario.
        /// </summary>
        private IEnumerable<string> _dependantFields;

        private IEnumerable<string> _invisibleFields;

        #region [ IMultiIndexFieldHandler ]

        /// <summary>
        /// Browsing variant: Initialize runs with forceBrowsing true, so the table holds at most
        /// the single record the browse helper returns. ListSet is then flagged, and DisplayMember
        /// points the dialog at the column for this field. The indexer throws KeyNotFoundException
        /// for a physical name that has no column mapping. An example is RA_SB, which Initialize
        /// still accepts as a case-file field.
        /// </summary>
        public void GetInitialEditingInfoByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardEditingInfo(editingInfo);

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                InitializeByBrowsing(editingInfo, valueFields);
                // ListSet is set even when Initialize added no rows. This happens, for example,
                // with more than 100 records outside browsing, or with a field name that matches
                // no list.
                editingInfo.ListSet = true;

                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                scope.RecordInformation("lists from data-access!");
            }
        }

        /// <summary>
        /// Runs exactly the steps of GetInitialEditingInfo, with forceBrowsing false. The list is
        /// rebuilt from the cached reads when there are at most 100 records, and left empty
        /// otherwise.
        /// </summary>
        public void ResetInitialEditingInfoForBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardEditingInfo(editingInfo);

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                // Initialize adds a fresh table to ListOfValues. The editing info passed in must
                // not already hold a table of that name, or the add throws; see
                // InitializeClientTable.
                Initialize(editingInfo, valueFields, false);
                editingInfo.ListSet = true;

                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                scope.RecordInformation("lists from data-access!");
            }
        }

        /// <summary>
        /// Normal path: fills the whole pick list from cached records when the count is at most
        /// 100. For example, with 80 clients all 80 are listed, sorted; with 101 the table gets its
        /// columns but no rows.
        /// </summary>
        public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardEditingInfo(editingInfo);

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                Initialize(editingInfo, valueFields, false);
                editingInfo.ListSet = true;

                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                scope.RecordInformation("lists from data-access!");
            }
        }

        /// <summary>
        /// Builds the group shown after a pick. First it wraps currentField in a new group. Then
        /// the builder chosen by its physical name replaces the contents, system-only fields are
        /// flagged hidden, and the list is sorted. DisableInvisibleFields must run before
        /// OrderFieldGroupValueFields, because the sort puts fields with Hidden false first.
        /// </summary>
        public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardCurrentField(currentField);

            MultiIndexValueFieldGroup resultGroup;

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderGetValueFieldGroup, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                scope.RecordInformation("Reading fieldgroup.");

                resultGroup = ResultValueFieldGroupFromCurrentField(currentField);

                if (resultGroup != null)
                {
                    scope.RecordInformation("Fieldgroup received. Adding dependent fields.");

                    // Names without an entry in DependentFieldsAction, such as MANDANT_ID,
                    // MANDANT_GRUPPE or RA_SB, leave the group holding only currentField.
                    AddDependentFieldsToGroup(resultGroup, valueFields);

                    scope.RecordInformation("Disabling system-only fields.");

                    DisableInvisibleFields(resultGroup);

                    scope.RecordInformation("Sorting fields in resultview.");

                    OrderFieldGroupValueFields(resultGroup);

                    return resultGroup;
                }

                string message = string.Format(CultureInfo.CurrentCulture, "value-field-group is <null> for {0}", currentField.PhysicalName);

                DmsRecorder.RecordError(Reasons.DetailedUnspecificError, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderGetValueFieldGroup, TraceCategory.Microparts, message);
                throw new DmsAppComponentsBusinessException(message);
            }
        }

        #endregion [ IMultiIndexFieldHandler ]

        #region [ initialize ]

        /// <summary>
        /// Picks the table from the list that contains the edited field's physical name. The client
        /// list is checked first, then the order list, then the case-file list. A name in none of
        /// them adds no table at all. For orders and case files, a client already present among
        /// valueFields narrows the list to that client's records.
        /// </summary>
        private void Initialize(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields, bool forceBrowsing)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerInitialize, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                try
                {
                    scope.RecordInformation("Entering Initialization.");
                    if (DependentFieldsClient.Contains(editingInfo.Field.PhysicalName))
                    {
                        scope.RecordInformation("Client selected - initializing client table");
                        InitializeClientTable(editingInfo);

                        scope.RecordInformation("Initializing client data.");
                        FillClientData(editingInfo, forceBrowsing);
                    }
                    else if (DependentFieldsOrder.Contains(editingInfo.Field.PhysicalName))
                    {
                        scope.RecordInformation("Order selected - initializing order table.");
                        InitializeOrderTable(editingInfo);
                        scope.RecordInformation("Checking if a client is already selected.");

                        // The filter needs two things: some valueFields key equals one of the four
                        // client field names, and the MANDANT_ID entry itself exists. If only
                        // MANDANT_NR is present, neither the filtered nor the full fill runs, and
                        // the order table stays without rows.
                        if (valueFields.Keys.Any(x => DependentFieldsClient.Any(x.Equals)))
                        {
                            scope.RecordInformation("Client already selected - filtering order-data by client id.");

                            if (valueFields.TryGetValue(Constants.Client.BackendInformation.Id, out MultiIndexValueField field))
                            {
                                scope.RecordInformation(string.Format("Client-Id = '{0}'", field.Value));
                                FillOrderDataByClientId(editingInfo, field.Value, forceBrowsing);
                            }
                        }
                        else
                        {
                            scope.RecordInformation("No Client pre-selected - reading full order table.");
                            FillOrderData(editingInfo, forceBrowsing);
                        }
                    }
                    else if (DependentFieldsCaseFile.Contains(editingInfo.Field.PhysicalName))
                    {
                        scope.RecordInformation("Casefile selected - initializing casefile table.");
                        InitializeCasefileTable(editingInfo);
                        scope.RecordInformation("Checking if a client is already selected.");

                        // Same two-step client check as for orders. A client Name or Number
                        // without the Id entry leaves the case-file table empty rather than
                        // falling back to the full list.
                        if (valueFields.Keys.Any(x => DependentFieldsClient.Any(x.Equals)))
                        {
                            scope.RecordInformation("Client already selected - filtering casefile-data by client id.");

                            if (valueFields.TryGetValue(Constants.Client.BackendInformation.Id, out MultiIndexValueField field))
                            {
                                scope.RecordInformation(string.Format("Client-Id = '{0}'", field.Value));
                                FillCaseFileDataByClientId(editingInfo, field.Value, forceBrowsing);
                            }
                        }
                        else
                        {
                            scope.RecordInformation("No Client pre-selected - reading full casefile table.");
                            FillCaseFileData(editingInfo, forceBrowsing);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // System exceptions pass through untouched. Any other exception is recorded.
                    // Business exceptions are rethrown unchanged, and anything else is wrapped, so
                    // callers see DmsAppComponentsBusinessException for every non-system failure.
                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerInitialize, TraceCategory.Microparts, ex);

                    if (ex.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Error initializing tables for the field-handler!", ex);
                }
            }
        }

        /// <summary>
        /// Thin wrapper so the browsing entry point can call Initialize with forceBrowsing true.
        /// </summary>
        private void InitializeByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            Initialize(editingInfo, valueFields, true);
        }

        private void InitializeClientTable(MultiIndexFieldEditingInfo editingInfo)
        {
            // DataColumnCollection.Add(string) creates string-typed columns, here in the order
            // Number, Name, Id, Group. DataTableCollection.Add throws DuplicateNameException if
            // the DataSet already has a table named Client, so each editing info gets this table
            // once.
            editingInfo.ListOfValues.Tables.Add(Constants.Client.TableInformation.TableName);
            editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Columns.Add(Constants.Client.TableInformation.NumberColumn);
            editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Columns.Add(Constants.Client.TableInformation.NameColumn);
            editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Columns.Add(Constants.Client.TableInformation.IdColumn);
            editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Columns.Add(Constants.Client.TableInformation.GroupColumn);
        }

        private void InitializeOrderTable(MultiIndexFieldEditingInfo editingInfo)
        {
            // Only two columns: a picked order row carries number and name, which is why client
            // and case-file data for orders are read back from data access by the number.
            editingInfo.ListOfValues.Tables.Add(Constants.Order.TableInformation.TableName);
            editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Columns.Add(Constants.Order.TableInformation.NumberColumn);
            editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Columns.Add(Constants.Order.TableInformation.NameColumn);
        }

        private void InitializeCasefileTable(MultiIndexFieldEditingInfo editingInfo)
        {
            // Four columns, including the guid, so a picked case-file row can be re-read later
            // through its guid cell.
            editingInfo.ListOfValues.Tables.Add(Constants.Casefile.TableInformation.TableName);
            editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Columns.Add(Constants.Casefile.TableInformation.NumberColumn);
            editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Columns.Add(Constants.Casefile.TableInformation.DescriptionColumn);
            editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Columns.Add(Constants.Casefile.TableInformation.ReferenceNumberColumn);
            editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Columns.Add(Constants.Casefile.TableInformation.GuidColumn);
        }

        /// <summary>
        /// Three outcomes. With at most 100 clients and no forced browsing, every cached client is
        /// listed in sorted order. With forced browsing, one row comes from the browse helper. With
        /// more than 100 clients and no browsing, nothing is added. For example, a count of 250
        /// with forceBrowsing false leaves the table with its columns and zero rows.
        /// </summary>
        private void FillClientData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
        {
            // The count is fetched even when forceBrowsing is true, because the && evaluates
            // GetCountForDto first.
            if (GetCountForDto<IClient>() <= 100 && forceBrowsing == false)
            {
                // Clients is the cached sequence of all clients with SysIndexState below 65000.
                // The first call here reads it from data access, and later fills reuse it.
                var clients = Clients;
                var clientsSorted = GetSortedClient(editingInfo, clients);

                foreach (IClient c in clientsSorted)
                {
                    var newClientRow = editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].NewRow();

                    newClientRow[Constants.Client.TableInformation.NumberColumn] = c.Number;
                    newClientRow[Constants.Client.TableInformation.NameColumn] = c.Name;
                    newClientRow[Constants.Client.TableInformation.IdColumn] = c.Identifier;
                    newClientRow[Constants.Client.TableInformation.GroupColumn] = c.Group;

                    editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Rows.Add(newClientRow);
                }
            }
            else if (forceBrowsing)
            {
                IClient client = GetDtoByBrowsing(typeof(IClient)) as IClient;

                // The row is added even when browsing returns no client, leaving every column
                // DBNull. The order and case-file fills add nothing in that case.
                var newClientRow = editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].NewRow();
                if (client != null)
                {
                    newClientRow[Constants.Client.TableInformation.NumberColumn] = client.Number;
                    newClientRow[Constants.Client.TableInformation.NameColumn] = client.Name;
                    newClientRow[Constants.Client.TableInformation.IdColumn] = client.Identifier;
                    newClientRow[Constants.Client.TableInformation.GroupColumn] = client.Group;
                }

                editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Rows.Add(newClientRow);
            }
        }

        /// <summary>
        /// Same three-way choice as FillClientData, for orders. The number column receives
        /// YearNumber, which later lookups compare against when the row is picked.
        /// </summary>
        private void FillOrderData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
        {
            if (GetCountForDto<IOrder>() <= 100 && forceBrowsing == false)
            {
                var orders = Orders;
                var ordersSorted = GetSortedOrder(editingInfo, orders);

                foreach (IOrder o in ordersSorted)
                {
                    var newClientRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();

                    newClientRow[Constants.Order.TableInformation.NumberColumn] = o.YearNumber;
                    newClientRow[Constants.Order.TableInformation.NameColumn] = o.Name;

                    editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(newClientRow);
                }
            }
            else if (forceBrowsing)
            {
                // Only a non-null browse result produces a row, so a cancelled or empty browse
                // leaves the order table with no rows.
                IOrder order = GetDtoByBrowsing(typeof(IOrder)) as IOrder;
                if (order != null)
                {
                    var newClientRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();

                    newClientRow[Constants.Order.TableInformation.NumberColumn] = order.YearNumber;
                    newClientRow[Constants.Order.TableInformation.NameColumn] = order.Name;

                    editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(newClientRow);
                }
            }
        }

        /// <summary>
        /// Reads the selected client once, so the inherited helpers can count or browse orders
        /// restricted to it. The listed orders themselves come from the cached Orders, filtered by
        /// the client's Identifier. Whatever ReadSingle yields for an id with no live client is
        /// passed to the helpers unchanged.
        /// </summary>
        private void FillOrderDataByClientId(MultiIndexFieldEditingInfo editingInfo, string clientId, bool forceBrowsing = false)
        {
            IClient client = DataAccessClient.ReadSingle(c => c.Identifier == clientId && c.SysIndexState < 65000);

            if (GetCountForDtoWithFilter<IOrder>(client) <= 100 && forceBrowsing == false)
            {
                // Where is deferred, so the filter runs when the sorted sequence is enumerated in
                // the loop below. Every cached order must have a non-null Client, or the lambda
                // throws.
                var orders = Orders.Where(x => x.Client.Identifier == clientId);
                var ordersSorted = GetSortedOrder(editingInfo, orders);

                foreach (IOrder o in ordersSorted)
                {
                    var newClientRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();

                    newClientRow[Constants.Order.TableInformation.NumberColumn] = o.YearNumber;
                    newClientRow[Constants.Order.TableInformation.NameColumn] = o.Name;

                    editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(newClientRow);
                }
            }
            else if (forceBrowsing)
            {
                // The filtered browse passes the client object read above, so browsing is limited
                // to that client's orders in the same way as the count.
                IOrder order = GetDtoByBrowsingWithFilter(typeof(IOrder), client) as IOrder;
                if (order != null)
                {
                    var newClientRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();

                    newClientRow[Constants.Order.TableInformation.NumberColumn] = order.YearNumber;
                    newClientRow[Constants.Order.TableInformation.NameColumn] = order.Name;

                    editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(newClientRow);
                }
            }
        }

        /// <summary>
        /// Same three-way choice as FillClientData, for case files. The number, Rubrum, reference
        /// and guid come from each case file's CaseFileReference and Guid.
        /// </summary>
        private void FillCaseFileData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
        {
            if (GetCountForDto<ICaseFile>() <= 100 && forceBrowsing == false)
            {
                var casefiles = Casefiles;
                var casefilesSorted = GetSortedCaseFile(editingInfo, casefiles);

                foreach (ICaseFile c in casefilesSorted)
                {
                    var newCasefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();

                    // CaseFileReference is dereferenced without a check, so every listed case file
                    // needs one. The guid cell written below is what the dependent-field builders
                    // read to find this case file again.
                    newCasefileRow[Constants.Casefile.TableInformation.NumberColumn] = c.CaseFileReference.Number;
                    newCasefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = c.CaseFileReference.Rubrum;
                    newCasefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = c.CaseFileReference.Reference;
                    newCasefileRow[Constants.Casefile.TableInformation.GuidColumn] = c.Guid;

                    editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(newCasefileRow);
                }
            }
            else if (forceBrowsing)
            {
                ICaseFile casefile = GetDtoByBrowsing(typeof(ICaseFile)) as ICaseFile;
                if (casefile != null)
                {
                    var newCasefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();

                    newCasefileRow[Constants.Casefile.TableInformation.NumberColumn] = casefile.CaseFileReference.Number;
                    newCasefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = casefile.CaseFileReference.Rubrum;
                    newCasefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = casefile.CaseFileReference.Reference;
                    newCasefileRow[Constants.Casefile.TableInformation.GuidColumn] = casefile.Guid;

                    editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(newCasefileRow);
                }
            }
        }

        /// <summary>
        /// Client-filtered variant of FillCaseFileData. The count and the browse use the client
        /// object, while the listed rows come from the cached Casefiles, matched on
        /// Client.Identifier against the raw value string.
        /// </summary>
        private void FillCaseFileDataByClientId(MultiIndexFieldEditingInfo editingInfo, string value, bool forceBrowsing = false)
        {
            IClient client = DataAccessClient.ReadSingle(c => c.Identifier == value && c.SysIndexState < 65000);

            if (GetCountForDtoWithFilter<ICaseFile>(client) <= 100 && forceBrowsing == false)
            {
                // Like the order filter, this is deferred and requires every cached case file to
                // have a Client.
                var casefiles = Casefiles.Where(x => x.Client.Identifier == value);
                var casefilesSorted = GetSortedCaseFile(editingInfo, casefiles);

                foreach (ICaseFile c in casefilesSorted)
                {
                    var newCasefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();

                    newCasefileRow[Constants.Casefile.TableInformation.NumberColumn] = c.CaseFileReference.Number;
                    newCasefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = c.CaseFileReference.Rubrum;
                    newCasefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = c.CaseFileReference.Reference;
                    newCasefileRow[Constants.Casefile.TableInformation.GuidColumn] = c.Guid;

                    editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(newCasefileRow);
                }
            }
            else if (forceBrowsing)
            {
                ICaseFile casefile = GetDtoByBrowsingWithFilter(typeof(ICaseFile), client) as ICaseFile;
                if (casefile != null)
                {
                    var newCasefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();

                    newCasefileRow[Constants.Casefile.TableInformation.NumberColumn] = casefile.CaseFileReference.Number;
                    newCasefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = casefile.CaseFileReference.Rubrum;
                    newCasefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = casefile.CaseFileReference.Reference;
                    newCasefileRow[Constants.Casefile.TableInformation.GuidColumn] = casefile.Guid;

                    editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(newCasefileRow);
                }
            }
        }

        #endregion [ initialize ]

        #region [ Properties ]

        /// <summary>
        /// Built once from the configured scheme, then cached. The list always starts with the four
        /// client fields, so the client checks against it in the order and case-file builders
        /// always succeed.
        /// </summary>
        private IEnumerable<string> DependentFields
        {
            get
            {
                if (_dependantFields == null)
                {
                    _dependantFields = GetDependantFieldsByDmsScenario();
                }

                return _dependantFields;
            }
        }

        /// <summary>
        /// This list also decides Initialize's first branch, so a name here is always handled as a
        /// client field and never reaches the order or case-file branches.
        /// </summary>
        private IEnumerable<string> DependentFieldsClient => _dependentFieldsForClient ?? (_dependentFieldsForClient = new List<string>()
        {
            Constants.Client.BackendInformation.Id,
            Constants.Client.BackendInformation.Name,
            Constants.Client.BackendInformation.Number,
            Constants.Client.BackendInformation.Group
        });

        /// <summary>
        /// The two order fields; they are what AddDependentFieldsForOrder reads from the picked
        /// row.
        /// </summary>
        private IEnumerable<string> DependentFieldsOrder => _dependentFieldsForOrder ?? (_dependentFieldsForOrder = new List<string>()
        {
            Constants.Order.BackendInformation.Name,
            Constants.Order.BackendInformation.Number
        });

        /// <summary>
        /// Ten case-file names. AddDependentFieldsForCasefile appends its fields in this order
        /// before the group is sorted.
        /// </summary>
        private IEnumerable<string> DependentFieldsCaseFile => _dependentFieldsForCasefile ?? (_dependentFieldsForCasefile = new List<string>()
        {
            Constants.Casefile.BackendInformation.Number,
            Constants.Casefile.BackendInformation.Description,
            Constants.Casefile.BackendInformation.Guid,
            Constants.Casefile.BackendInformation.ReferenceNumber,
            Constants.Casefile.BackendInformation.MainClerk,
            Constants.Casefile.BackendInformation.MainClerkNumber,
            Constants.Casefile.BackendInformation.Partner,
            Constants.Casefile.BackendInformation.RegisterNumber,
            Constants.Casefile.BackendInformation.UnitName,
            Constants.Casefile.BackendInformation.ProjectNumber,
        });

        /// <summary>
        /// Fields flagged Hidden by DisableInvisibleFields. Client number and name, both order
        /// fields, and the case-file number, description and reference stay visible. Every company
        /// field is hidden, so the appended company block never shows, though its values stay in
        /// the group.
        /// </summary>
        private IEnumerable<string> InvisibleFields => _invisibleFields ?? (_invisibleFields = new List<string>()
        {
            Constants.Client.BackendInformation.Id,
            Constants.Client.BackendInformation.Group,

            Constants.Casefile.BackendInformation.MainClerk,
            Constants.Casefile.BackendInformation.MainClerkNumber,
            Constants.Casefile.BackendInformation.Partner,
            Constants.Casefile.BackendInformation.Guid,
            Constants.Casefile.BackendInformation.UnitName,
            Constants.Casefile.BackendInformation.RegisterNumber,
            Constants.Casefile.BackendInformation.ProjectNumber,

            Constants.Company.CompanyId,
            Constants.Company.CompanyName,
            Constants.Company.CompanyNumber,
            Constants.Company.BranchId,
            Constants.Company.BranchName,
            Constants.Company.BranchNumber,
            Constants.Company.SubjectGroupId,
            Constants.Company.SubjectGroupName,
            Constants.Company.SubjectGroupNumber,
            Constants.Company.CostCentreId,
            Constants.Company.CostCentreName,
            Constants.Company.CostCentreNumber,
        });

        #endregion [ Properties ]

        #region [ private ]

        /// <summary>
        /// Each accessor resolves the data-access service from WorkItem.Services once and caches
        /// the typed accessor; WorkItem must therefore be available by the time any fill or builder
        /// runs.
        /// </summary>
        private IDmsDataModelAccess<IClient> DataAccessClient => _dataAccessClient ?? (_dataAccessClient = WorkItem.Services.Get<IDmsDataModelAccessService>().AsDataModelAccess<IClient>());

        private IDmsDataModelAccess<IOrder> DataAccessOrder => _dataAccessOrder ?? (_dataAccessOrder = WorkItem.Services.Get<IDmsDataModelAccessService>().AsDataModelAccess<IOrder>());

        private IDmsDataModelAccess<ICaseFile> DataAccessCasefile => _dataAccessCasefile ?? (_dataAccessCasefile = WorkItem.Services.Get<IDmsDataModelAccessService>().AsDataModelAccess<ICaseFile>());

        /// <summary>
        /// Read once from the configuration service; only its Scheme is used, in
        /// GetDependantFieldsByDmsScenario.
        /// </summary>
        private ISysTorderel SysTorderel => _systTorderel ?? (_systTorderel = ConfigurationService.GetSysTorderel());

        /// <summary>
        /// Reads only records with SysIndexState below 65000 and keeps the result. The company
        /// lookup and the case-file lookups elsewhere use ReadSingle by key without this filter, so
        /// they can find records that these lists exclude.
        /// </summary>
        private IEnumerable<IClient> Clients => _clients ?? (_clients = DataAccessClient.Read(c => c.SysIndexState < 65000));

        private IEnumerable<IOrder> Orders => _orders ?? (_orders = DataAccessOrder.Read(o => o.SysIndexState < 65000));

        private IEnumerable<ICaseFile> Casefiles => _caseFiles ?? (_caseFiles = DataAccessCasefile.Read(cf => cf.SysIndexState < 65000));

        private IConfigurationService ConfigurationService => _configurationService ?? (_configurationService = WorkItem.Services.Get<IConfigurationService>());

        /// <summary>
        /// Every listed field maps to the same group name. Unlisted fields, such as MANDANT_GRUPPE
        /// or RA_SB, get the fallback label in SetGroupNameFromCurrentField.
        /// </summary>
        private IReadOnlyDictionary<string, string> FieldToGroupNameMapping => _fieldToGroupNameMapping ?? (_fieldToGroupNameMapping = new Dictionary<string, string>
        {
            // Client Information:
            { Constants.Client.BackendInformation.Id, "Abhängige Indexinformationen" },
            { Constants.Client.BackendInformation.Number, "Abhängige Indexinformationen" },
            { Constants.Client.BackendInformation.Name, "Abhängige Indexinformationen" },

            // Order Information:
            { Constants.Order.BackendInformation.Number, "Abhängige Indexinformationen" },
            { Constants.Order.BackendInformation.Name, "Abhängige Indexinformationen" },

            // Casefile Information:
            { Constants.Casefile.BackendInformation.Number, "Abhängige Indexinformationen" },
            { Constants.Casefile.BackendInformation.Description, "Abhängige Indexinformationen" },
            { Constants.Casefile.BackendInformation.ReferenceNumber, "Abhängige Indexinformationen" },
            { Constants.Casefile.BackendInformation.RegisterNumber, "Abhängige Indexinformationen" }
        });

        /// <summary>
        /// Joins a physical field name to its pick-list column. It supplies DisplayMember and the
        /// column from which a picked row's value is read. It also tells the case-file builder
        /// whether a field comes from the row (listed) or from data access (not listed, e.g.
        /// RA_PARTNER). The guid entry is also how the case-file helpers find the guid column.
        /// </summary>
        private IReadOnlyDictionary<string, string> PhysicalNameToColumnNameMapping => _physicalNameToColumnNameMapping ?? (_physicalNameToColumnNameMapping = new Dictionary<string, string>
        {
            // ClientInformation
            { Constants.Client.BackendInformation.Id, Constants.Client.TableInformation.IdColumn },
            { Constants.Client.BackendInformation.Number, Constants.Client.TableInformation.NumberColumn },
            { Constants.Client.BackendInformation.Name, Constants.Client.TableInformation.NameColumn },
            { Constants.Client.BackendInformation.Group, Constants.Client.TableInformation.GroupColumn },

            // Order Information:
            { Constants.Order.BackendInformation.Number, Constants.Order.TableInformation.NumberColumn },
            { Constants.Order.BackendInformation.Name, Constants.Order.TableInformation.NameColumn },

            // Casefile Information:
            { Constants.Casefile.BackendInformation.Guid, Constants.Casefile.TableInformation.GuidColumn },
            { Constants.Casefile.BackendInformation.Number, Constants.Casefile.TableInformation.NumberColumn },
            { Constants.Casefile.BackendInformation.ReferenceNumber, Constants.Casefile.TableInformation.ReferenceNumberColumn },
            { Constants.Casefile.BackendInformation.Description, Constants.Casefile.TableInformation.DescriptionColumn }
        });

        /// <summary>
        /// Labels for fields whose value is not a pick-list column. CreateNewValueField prefers the
        /// column name when the row has that column, so the guid label here only shows when the row
        /// lacks the guid column.
        /// </summary>
        private IReadOnlyDictionary<string, string> PhysicalNameToDisplayNameMapping => _physicalNameToDisplayNameMapping ?? (_physicalNameToDisplayNameMapping = new Dictionary<string, string>
        {
            // Casefile Information:
            { Constants.Casefile.BackendInformation.MainClerk, Constants.Casefile.DisplayNames.MainClerk },
            { Constants.Casefile.BackendInformation.MainClerkNumber, Constants.Casefile.DisplayNames.MainClerkNumber },
            { Constants.Casefile.BackendInformation.Partner, Constants.Casefile.DisplayNames.Partner },
            { Constants.Casefile.BackendInformation.UnitName, Constants.Casefile.DisplayNames.UnitName },
            { Constants.Casefile.BackendInformation.RegisterNumber, Constants.Casefile.DisplayNames.RegisterNumber },
            { Constants.Casefile.BackendInformation.ProjectNumber, Constants.Casefile.DisplayNames.ProjectNumber },
            { Constants.Casefile.BackendInformation.Guid, Constants.Casefile.TableInformation.GuidColumn }
        });

        /// <summary>
        /// Creates a group whose ValueFields is a List holding only currentField. The List is what
        /// lets the later steps cast ValueFields to ICollection and rebuild it in place.
        /// </summary>
        private MultiIndexValueFieldGroup ResultValueFieldGroupFromCurrentField(MultiIndexValueField currentField)
        {
            GuardCurrentField(currentField);

            MultiIndexValueFieldGroup resultGroup;

            using (DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderFieldHandlerMakeResultValueFieldGroupFromCurrentField, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                resultGroup = new MultiIndexValueFieldGroup
                {
                    GroupName = SetGroupNameFromCurrentField(currentField),
                    ValueFields = new List<MultiIndexValueField> { currentField }
                };
            }

            return resultGroup;
        }

        /// <summary>
        /// Looks up the group name by the field's physical name; any unmapped name gets the
        /// fallback label instead of throwing.
        /// </summary>
        private string SetGroupNameFromCurrentField(MultiIndexValueField currentField)
        {
            GuardCurrentField(currentField);

            return FieldToGroupNameMapping.ContainsKey(currentField.PhysicalName) ? FieldToGroupNameMapping[currentField.PhysicalName] : "<keine Angabe>";
        }

        /// <summary>
        /// Dispatches on the group's first field, which is currentField, because the group was just
        /// created with it alone. First throws InvalidOperationException on an empty group, before
        /// the null check is reached.
        /// </summary>
        private void AddDependentFieldsToGroup(MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileCientOrderAddDependentFieldsToGroup, null, TraceCategory.Microparts, this))
            {
                var first = resultGroup.ValueFields.First();
                if (first == null)
                {
                    DmsRecorder.RecordError(Reasons.DetailedUnspecificError, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileCientOrderAddDependentFieldsToGroup, TraceCategory.Microparts, "current field is <null>!");
                    throw new DmsAppComponentsBusinessException("current field is <null>!");
                }

                // Only number, name, description and reference fields have builders. Picking by
                // MANDANT_ID, MANDANT_GRUPPE, RA_AKTEN_GUID or the clerk fields leaves the group
                // unchanged, apart from hiding and sorting.
                if (DependentFieldsAction.ContainsKey(first.PhysicalName))
                {
                    DependentFieldsAction[first.PhysicalName].Invoke(first, resultGroup, valueFields);
                }
                else
                {
                    scope.RecordInformation("dependent-action NOT found for {0}", first.PhysicalName);
                }
            }
        }

        /// <summary>
        /// Only ever sets Hidden to true. A field hidden earlier stays hidden even if its name is
        /// not in InvisibleFields.
        /// </summary>
        private void DisableInvisibleFields(MultiIndexValueFieldGroup fieldGroup)
        {
            foreach (var field in fieldGroup.ValueFields)
            {
                if (InvisibleFields.Contains(field.PhysicalName))
                {
                    field.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Client Id and Group are deliberately absent as keys, so only the visible client fields
        /// trigger a rebuild. The same applies to the case-file guid.
        /// </summary>
        private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> DependentFieldsAction => _dependentFieldsAction ?? (_dependentFieldsAction = new Dictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>>
        {
            // Client Information:
            { Constants.Client.BackendInformation.Number, AddDependentFieldsForClient },
            { Constants.Client.BackendInformation.Name, AddDependentFieldsForClient },

            // Order Information:
            { Constants.Order.BackendInformation.Number, AddDependentFieldsForOrder },
            { Constants.Order.BackendInformation.Name, AddDependentFieldsForOrder },

            // Casefile Information:
            { Constants.Casefile.BackendInformation.Number, AddDependentFieldsForCasefile },
            { Constants.Casefile.BackendInformation.Description, AddDependentFieldsForCasefile },
            { Constants.Casefile.BackendInformation.ReferenceNumber, AddDependentFieldsForCasefile },
        });

        /// <summary>
        /// Sorts visible fields before hidden ones (false orders before true), then by DisplayName
        /// with the default culture-aware string comparer. For example, Zeta (visible), Alpha
        /// (hidden) and Beta (visible) become Beta, Zeta, Alpha.
        /// </summary>
        private void OrderFieldGroupValueFields(MultiIndexValueFieldGroup resultGroup)
        {
            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            // A sequence that is not an ICollection cannot be rebuilt in place, so it is rejected
            // here. The group built by ResultValueFieldGroupFromCurrentField is always a List and
            // passes.
            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            // ToList materialises the sorted copy before Clear. The OrderBy query reads from the
            // collection itself, so clearing first would leave nothing to re-add.
            var orderedCollection = modifiableCollection.OrderBy(field => field.Hidden).ThenBy(field => field.DisplayName).ToList();

            modifiableCollection.Clear();

            foreach (MultiIndexValueField field in orderedCollection)
            {
                modifiableCollection.Add(field);
            }
        }

        /// <summary>
        /// Replaces the group's contents. It clears the group, then appends a value for every name
        /// in the scenario's DependentFields, not just the client ones, then adds the company
        /// block. A client row has only client columns, so order and case-file entries come out
        /// empty. Picking a client therefore blanks any earlier order or case-file values.
        /// </summary>
        private void AddDependentFieldsForClient(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardCurrentField(currentField);

            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForClient, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                scope.RecordInformation("Clearing valuefields of the resultgroup.");
                // Clearing also removes currentField. It comes back only if its name is among
                // DependentFields, as a field returned by FillDependentField.
                modifiableCollection.Clear();

                try
                {
                    foreach (string key in DependentFields)
                    {
                        scope.RecordInformation($"Looking for depentent field for '{key}'");

                        // addd fields for Client:
                        var dependentField = FillDependentField(key, currentField, valueFields);
                        // FillDependentField returns null here only when the key is absent from
                        // valueFields and currentField has no DataObject or no table; every key
                        // iterated belongs to DependentFields.
                        if (dependentField != null)
                        {
                            scope.RecordInformation("Dependent field found - adding to collection.");
                            modifiableCollection.Add(dependentField);
                        }
                        else
                        {
                            scope.RecordInformation("No dependent field found - creating an empty one.");

                            // field isn't set via value-fields - clearing
                            PhysicalNameToDisplayNameMapping.TryGetValue(key, out string fieldName);

                            // Client keys have no display-name entry, so fieldName stays null and
                            // the column name becomes the label. Only case-file keys get a label
                            // from the mapping here.
                            var newEmptyField = CreateEmptyIndexValueField(key, fieldName);

                            scope.RecordInformation("Adding empty field to collection");
                            modifiableCollection.Add(newEmptyField);
                        }
                    }

                    scope.RecordInformation("Adding dependent company fields.");
                    // Reads the MANDANT_ID value just added to choose how company fields are
                    // filled. The client row has no order column, so any order number field is
                    // empty, and the client branch in AddDependentCompanyFields is taken.
                    AddDependentCompanyFields(modifiableCollection);
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForClient, TraceCategory.Microparts, ex);

                    if (ex.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Client", ex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the group from the two order fields. It then adds client fields derived through
        /// the order, case-file fields when the scheme includes them, and finally the company
        /// block.
        /// </summary>
        private void AddDependentFieldsForOrder(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardCurrentField(currentField);

            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForOrder, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                scope.RecordInformation("Clearing valuefields of the resultgroup.");
                modifiableCollection.Clear();

                try
                {
                    // Only the two order keys are read from the picked row. Client and case-file
                    // values come from data access below, not from valueFields.
                    foreach (string key in DependentFieldsOrder)
                    {
                        scope.RecordInformation($"Looking for depentent field for '{key}'");

                        var dependentField = FillDependentField(key, currentField, valueFields);
                        if (dependentField != null)
                        {
                            scope.RecordInformation("Dependent field found - adding to collection.");
                            modifiableCollection.Add(dependentField);
                        }
                        else
                        {
                            scope.RecordInformation("No dependent field found - creating an empty one.");

                            // field isn't set via value-fields - clearing
                            var newEmptyField = CreateEmptyIndexValueField(key);

                            // Both order keys are in the column mapping, so the empty field's
                            // label is the pick-list column name.
                            scope.RecordInformation("Adding empty field to collection");
                            modifiableCollection.Add(newEmptyField);
                        }
                    }

                    // DependentFields always contains the client fields, so this branch always
                    // runs and the four client fields are always appended.
                    if (DependentFields.Any(x => DependentFieldsClient.Any(x.Equals)))
                    {
                        scope.RecordInformation("Adding dependent client fields.");
                        AddDependentClientFields(currentField, modifiableCollection);
                    }

                    // True only for the three schemes that add case-file fields in
                    // GetDependantFieldsByDmsScenario. Otherwise no case-file fields appear in an
                    // order's group.
                    if (DependentFields.Any(x => DependentFieldsCaseFile.Any(x.Equals)))
                    {
                        scope.RecordInformation("Adding dependent casefile fields.");
                        AddDependentCasefileFields(currentField, modifiableCollection);
                    }

                    scope.RecordInformation("Adding dependent company fields.");
                    // Company lookup runs last, because it searches the collection for the order
                    // number just added. A non-empty number selects the order's company data over
                    // the client's.
                    AddDependentCompanyFields(modifiableCollection);
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    DmsRecorder.RecordError(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForOrder, TraceCategory.Microparts, ex);

                    if (ex.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Order", ex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the group around a picked case file. Fields with a pick-list column take their
        /// value from the row. The other case-file fields are filled from the case file read by its
        /// guid. Then come client fields and, under the same scheme condition as the case-file
        /// fields, order fields, and finally the company block.
        /// </summary>
        private void AddDependentFieldsForCasefile(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardCurrentField(currentField);

            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForCasefile, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                scope.RecordInformation("Clearing valuefields of the resultgroup.");
                modifiableCollection.Clear();

                try
                {
                    scope.RecordInformation("Iterating over the DependentFieldsCaseFile-Collection");
                    foreach (string key in DependentFieldsCaseFile)
                    {
                        scope.RecordInformation($"Looking for depentent field for '{key}'");

                        var dependentField = FillDependentField(key, currentField, valueFields);
                        if (dependentField != null)
                        {
                            scope.RecordInformation($"Searching for column of the field '{key}'");
                            // Number, description, reference and guid have columns and keep the
                            // row's value. Keys without a column, such as RA_SB or RA_PARTNER, get
                            // their value from the case file instead.
                            PhysicalNameToColumnNameMapping.TryGetValue(key, out string columnName);

                            if (string.IsNullOrEmpty(columnName))
                            {
                                scope.RecordInformation("No column in the dropdown-table - filling through data-acces.");
                                // The returned object is the same field instance with Value and
                                // DisplayName possibly overwritten; fields the database helper
                                // does not handle keep the value FillDependentField gave them.
                                dependentField = SetCasefileFieldValueByDataBase(currentField, dependentField);
                            }

                            scope.RecordInformation("Adding field to collection.");
                            modifiableCollection.Add(dependentField);
                        }
                        else
                        {
                            scope.RecordInformation("No field found - creating an empty one.");

                            // field isn't set via value-fields - clearing
                            var newEmptyField = CreateEmptyIndexValueField(key);

                            // A field absent from both valueFields and the row still gets the
                            // database lookup, so details such as the partner can appear even when
                            // FillDependentField found nothing.
                            scope.RecordInformation("Trying to fill value by Database");
                            newEmptyField = SetCasefileFieldValueByDataBase(currentField, newEmptyField);

                            scope.RecordInformation("Adding field to collection.");
                            modifiableCollection.Add(newEmptyField);
                        }
                    }

                    // Always true, because DependentFields always holds the client names. The case
                    // file's client Id, Number, Name and Group are therefore always appended,
                    // ahead of the company block that reads MANDANT_ID.
                    if (DependentFields.Any(x => DependentFieldsClient.Any(x.Equals)))
                    {
                        scope.RecordInformation("Adding dependent client fields.");
                        AddDependentClientFieldsForCasefile(currentField, modifiableCollection);
                    }

                    // Runs under the same scheme condition as the case-file fields, adding the
                    // order number and name read through the case file.
                    if (DependentFields.Any(x => DependentFieldsCaseFile.Any(x.Equals)))
                    {
                        scope.RecordInformation("Adding dependent order fields.");
                        AddDependentOrderFieldsForCasefile(currentField, modifiableCollection);
                    }

                    scope.RecordInformation("Adding dependent company fields.");
                    AddDependentCompanyFields(modifiableCollection);
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.CasefileClientOrderAddDependentFieldsForCasefile, TraceCategory.Microparts, "NO field!");

                    if (ex.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Casefile", ex);
                }
            }
        }

        /// <summary>
        /// The label is the pick-list column name if the field is mapped, else the supplied name,
        /// else the physical name itself. For example, MANDANT_NR gets its client number column
        /// label, while RA_PARTNER called without a label shows as RA_PARTNER. The value is always
        /// an empty string, never null.
        /// </summary>
        private MultiIndexValueField CreateEmptyIndexValueField(string fieldName, string setColumnName = null)
        {
            if (!PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out string columnName))
            {
                columnName = setColumnName ?? fieldName;
            }

            return new MultiIndexValueField
            {
                PhysicalName = fieldName,
                DisplayName = columnName,
                Value = string.Empty
            };
        }

        /// <summary>
        /// Prefers the field instance already present in valueFields and refreshes its value from
        /// the row. Only when none exists does it build a new field, and only for names in
        /// DependentFields. Any other name yields null.
        /// </summary>
        private MultiIndexValueField FillDependentField(string fieldName, MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            MultiIndexValueField dependentValueField = GetDependentField(fieldName, valueFields);

            if (dependentValueField != null)
            {
                return GetMultiIndexValueField(fieldName, currentField, dependentValueField);
            }

            if (DependentFields.Contains(fieldName))
            {
                return CreateNewValueField(fieldName, currentField);
            }

            return null;
        }

        private MultiIndexValueField CreateNewValueField(string fieldName, MultiIndexValueField currentField)
        {
            // The column mapping decides whether the row can supply a value; containsKey false
            // leaves value empty and the label falls back to a display name or the physical name.
            bool containsKey = PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out string columnName);
            string value = string.Empty;

            // A missing row or table yields null rather than an empty field, so callers then
            // create the empty field themselves.
            if (!(currentField is null) && !(currentField.DataObject is null) && !(currentField.DataObject.Table is null))
            {
                PhysicalNameToDisplayNameMapping.TryGetValue(fieldName, out string fieldDisplayName);
                fieldDisplayName = !string.IsNullOrEmpty(fieldDisplayName) ? fieldDisplayName : fieldName;

                if (containsKey && currentField.DataObject.Table.Columns.Contains(columnName))
                {
                    fieldDisplayName = columnName;
                    // ToString on a DBNull cell gives an empty string, so unset cells show as
                    // empty rather than throwing.
                    value = currentField.DataObject[columnName].ToString();
                }

                return new MultiIndexValueField
                {
                    PhysicalName = fieldName,
                    DisplayName = fieldDisplayName,
                    Value = value
                };
            }

            return null;
        }

        /// <summary>
        /// Reuses the field instance from valueFields and overwrites its Value, so the caller's
        /// dictionary sees the change. Without a matching row column the value is cleared to empty.
        /// DisplayName and all other properties stay as they were.
        /// </summary>
        private MultiIndexValueField GetMultiIndexValueField(string fieldName, MultiIndexValueField currentField, MultiIndexValueField dependentValueField)
        {
            bool containsKey = PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out string columnName);
            string value = string.Empty;

            //  add casefile information to values:
            if (containsKey && !(currentField is null) && !(currentField.DataObject is null) && !(currentField.DataObject.Table is null) && currentField.DataObject.Table.Columns.Contains(columnName))
            {
                // Example: for MANDANT_NR, when the picked row has the client number column, that
                // cell's text becomes the value. A picked order row lacks this column, so the
                // value becomes empty.
                value = currentField.DataObject[columnName].ToString();
            }

            dependentValueField.Value = value;
            return dependentValueField;
        }

        /// <summary>
        /// The order number takes precedence over the client Id. A non-empty AUFTRAG_AJ_NR reads
        /// the order and uses its company data. Otherwise a non-empty MANDANT_ID reads the client.
        /// If neither is set, twelve empty fields are added. FirstOrDefault takes the earliest
        /// field with the name, so with duplicates the first appended one decides. A lookup that
        /// finds no order or client adds no company fields at all.
        /// </summary>
        private void AddDependentCompanyFields(ICollection<MultiIndexValueField> modifiableCollection)
        {
            var orderIdField = modifiableCollection.FirstOrDefault(f => f.PhysicalName == Constants.Order.BackendInformation.Number);
            var clientIdField = modifiableCollection.FirstOrDefault(f => f.PhysicalName == Constants.Client.BackendInformation.Id);

            if (orderIdField != null && !string.IsNullOrEmpty(orderIdField.Value))
            {
                IOrder order = DataAccessOrder.ReadSingle(o => o.YearNumber == orderIdField.Value);
                AddCompanyInformationByOrder(order, modifiableCollection);
            }
            else if (clientIdField != null && !string.IsNullOrEmpty(clientIdField.Value))
            {
                IClient client = DataAccessClient.ReadSingle(c => c.Identifier == clientIdField.Value);
                AddCompanyInformationByClient(client, modifiableCollection);
            }
            else
            {
                AddEmptyCompanyFields(modifiableCollection);
            }
        }

        private void AddEmptyCompanyFields(ICollection<MultiIndexValueField> modifiableCollection)
        {
            // empty company information:
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CompanyId, Constants.CompanyDisplayNames.CompanyId));
            // None of the company names are in the column mapping, so each label comes from
            // CompanyDisplayNames. All values are empty, whereas SetCompanyValues writes "0" for a
            // missing company id.
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CompanyNumber, Constants.CompanyDisplayNames.CompanyNumber));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CompanyName, Constants.CompanyDisplayNames.CompanyName));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.BranchId, Constants.CompanyDisplayNames.BranchId));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.BranchNumber, Constants.CompanyDisplayNames.BranchNumber));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.BranchName, Constants.CompanyDisplayNames.BranchName));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.SubjectGroupId, Constants.CompanyDisplayNames.SubjectGroupId));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.SubjectGroupNumber, Constants.CompanyDisplayNames.SubjectGroupNumber));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.SubjectGroupName, Constants.CompanyDisplayNames.SubjectGroupName));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CostCentreId, Constants.CompanyDisplayNames.CostCentreId));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CostCentreNumber, Constants.CompanyDisplayNames.CostCentreNumber));
            modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CostCentreName, Constants.CompanyDisplayNames.CostCentreName));
        }

        /// <summary>
        /// Re-reads the case file by the guid stored in the picked row, then copies one attribute
        /// into dependentField according to its physical name. With no guid in the row, or no
        /// matching case file, the field is returned unchanged. Names not handled below, such as
        /// RA_AKTEN_NR, keep whatever value they already had.
        /// </summary>
        private MultiIndexValueField SetCasefileFieldValueByDataBase(MultiIndexValueField currentField, MultiIndexValueField dependentField)
        {
            ICaseFile casefile = null;
            if (PhysicalNameToColumnNameMapping.TryGetValue(Constants.Casefile.BackendInformation.Guid, out string guidPhysName))
            {
                // Convert.ToString turns a missing or DBNull cell into an empty string, which the
                // check below treats as "no guid" and skips the read.
                string filter = Convert.ToString(currentField.DataObject.GetValue(guidPhysName));

                if (!string.IsNullOrEmpty(filter))
                {
                    casefile = DataAccessCasefile.ReadSingle(c => c.Guid == filter);
                }
            }
            else
            {
                return dependentField;
            }

            // A case file without a CaseFileReference is skipped entirely, even for fields like
            // Partner or UnitName that do not come from the reference.
            if (casefile != null && casefile.CaseFileReference != null)
            {
                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.MainClerk)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.MainClerk;
                    dependentField.Value = casefile.AccountingClerkName;
                }

                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.Partner)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.Partner;
                    dependentField.Value = casefile.Partner;
                }

                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.UnitName)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.UnitName;
                    dependentField.Value = casefile.UnitName;
                }

                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.RegisterNumber)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.RegisterNumber;
                    dependentField.Value = casefile.CaseFileReference.RegisterNumber;
                }

                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.MainClerkNumber)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.MainClerkNumber;
                    dependentField.Value = Convert.ToString(casefile.AccountingClerkNumber);
                }

                if (dependentField.PhysicalName == Constants.Casefile.BackendInformation.ProjectNumber)
                {
                    dependentField.DisplayName = Constants.Casefile.DisplayNames.ProjectNumber;
                    dependentField.Value = casefile.ProjectNumber;
                }
            }

            return dependentField;
        }

        /// <summary>
        /// Appends order number and name for the case file's order, re-reading the order by the
        /// YearNumber on the case file. Any miss still appends both fields, with empty values, and
        /// records a warning. Nothing is appended only when the guid column mapping is absent.
        /// </summary>
        private void AddDependentOrderFieldsForCasefile(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
        {
            ICaseFile casefile = null;

            if (PhysicalNameToColumnNameMapping.TryGetValue(Constants.Casefile.BackendInformation.Guid, out string guidPhysName))
            {
                string filter = Convert.ToString(currentField?.DataObject?.GetValue(guidPhysName));

                if (!string.IsNullOrEmpty(filter))
                {
                    casefile = DataAccessCasefile.ReadSingle(c => c.Guid == filter);
                }
            }
            else
            {
                return;
            }

            string orderNumber = string.Empty;
            string orderName = string.Empty;

            if (casefile != null && casefile.Order != null)
            {
                // The order is re-read rather than taken from casefile.Order directly, so its name
                // and number reflect the order record itself.
                var order = DataAccessOrder.ReadSingle(o => o.YearNumber == casefile.Order.YearNumber);

                if (order != null)
                {
                    orderNumber = order.YearNumber;
                    orderName = order.Name;
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO order found in the database!");
                }
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO casefile/order found!");
            }

            var orderNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Order.BackendInformation.Number,
                DisplayName = Constants.Order.TableInformation.NumberColumn,
                Value = orderNumber
            };

            var orderNameField = new MultiIndexValueField
            {
                PhysicalName = Constants.Order.BackendInformation.Name,
                DisplayName = Constants.Order.TableInformation.NameColumn,
                Value = orderName
            };

            modifiableCollection.Add(orderNumberField);
            modifiableCollection.Add(orderNameField);
        }

        /// <summary>
        /// Always appends four client fields (Id, Number, Name, Group) for the case file's client,
        /// empty on any miss. Because MANDANT_ID is among them, the company block that follows can
        /// find the client.
        /// </summary>
        private void AddDependentClientFieldsForCasefile(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
        {
            ICaseFile casefile = null;

            if (PhysicalNameToColumnNameMapping.TryGetValue(Constants.Casefile.BackendInformation.Guid, out string guidPhysName))
            {
                string filter = Convert.ToString(currentField?.DataObject?.GetValue(guidPhysName));

                if (!string.IsNullOrEmpty(filter))
                {
                    casefile = DataAccessCasefile.ReadSingle(c => c.Guid == filter);
                }
            }
            else
            {
                return;
            }

            string clientId = string.Empty;
            string clientNumber = string.Empty;
            string clientName = string.Empty;
            string clientGroup = string.Empty;

            if (casefile != null && casefile.Client != null)
            {
                // Re-reads the client by the identifier on the case file; a case file without a
                // client skips this read and leaves all four values empty.
                var client = DataAccessClient.ReadSingle(c => c.Identifier == casefile.Client.Identifier);

                if (client != null)
                {
                    clientId = client.Identifier;
                    clientNumber = client.Number;
                    clientName = client.Name;
                    clientGroup = client.Group;
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client found in the database!");
                }
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client/casefile found!");
            }

            var clientIdField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Id,
                DisplayName = Constants.Client.TableInformation.IdColumn,
                Value = clientId
            };

            var clientNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Number,
                DisplayName = Constants.Client.TableInformation.NumberColumn,
                Value = clientNumber
            };

            var clientNameField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Name,
                DisplayName = Constants.Client.TableInformation.NameColumn,
                Value = clientName
            };

            var clientGroupField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Group,
                DisplayName = Constants.Client.TableInformation.GroupColumn,
                Value = clientGroup
            };

            modifiableCollection.Add(clientIdField);
            modifiableCollection.Add(clientNumberField);
            modifiableCollection.Add(clientNameField);
            modifiableCollection.Add(clientGroupField);
        }

        /// <summary>
        /// Finds the case file for a picked order in three steps. It reads the order by the number
        /// in the row, then that order's client, then the case file matching both the order's
        /// YearNumber and the client's Identifier. Any miss leaves all ten fields empty and records
        /// a warning. The ten fields are appended either way.
        /// </summary>
        private void AddDependentCasefileFields(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
        {
            IOrder order = null;
            if (PhysicalNameToColumnNameMapping.TryGetValue(Constants.Order.BackendInformation.Number, out string orderNumberPhyName))
            {
                string filter = Convert.ToString(currentField?.DataObject?.GetValue(orderNumberPhyName));

                if (!string.IsNullOrEmpty(filter))
                {
                    order = DataAccessOrder.ReadSingle(o => o.YearNumber == filter);
                }
            }
            else
            {
                return;
            }

            string guid = string.Empty;
            string number = string.Empty;
            string refNumber = string.Empty;
            string description = string.Empty;
            string mainClerk = string.Empty;
            string mainClerkNumber = string.Empty;
            string unitName = string.Empty;
            string registerNumber = string.Empty;
            string partner = string.Empty;
            string projectNumber = string.Empty;

            if (order != null)
            {
                // The order read here must carry a Client, since order.Client is dereferenced
                // directly.
                var client = DataAccessClient.ReadSingle(c => c.Identifier == order.Client.Identifier);
                if (client != null)
                {
                    // The case file must match both the order number and the client id, so a case
                    // file linked to the order but to another client is not picked.
                    var casefile = DataAccessCasefile.ReadSingle(c => c.Order.YearNumber == order.YearNumber && c.Client.Identifier == client.Identifier);

                    if (casefile != null && casefile.CaseFileReference != null)
                    {
                        guid = casefile.Guid;
                        number = casefile.CaseFileReference.Number;
                        description = casefile.CaseFileReference.Rubrum;
                        refNumber = casefile.CaseFileReference.Reference;
                        mainClerk = casefile.AccountingClerkName;
                        mainClerkNumber = Convert.ToString(casefile.AccountingClerkNumber);
                        unitName = casefile.UnitName;
                        registerNumber = casefile.CaseFileReference.RegisterNumber;
                        partner = casefile.Partner;
                        projectNumber = casefile.ProjectNumber;
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO casefile/casefile-reference found!");
                    }
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client found in the database!");
                }
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO order found in the database!");
            }

            var guidField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.Guid,
                DisplayName = Constants.Casefile.TableInformation.GuidColumn,
                Value = guid
            };

            var numberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.Number,
                DisplayName = Constants.Casefile.TableInformation.NumberColumn,
                Value = number
            };

            var descriptionField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.Description,
                DisplayName = Constants.Casefile.TableInformation.DescriptionColumn,
                Value = description
            };

            var refNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.ReferenceNumber,
                DisplayName = Constants.Casefile.TableInformation.ReferenceNumberColumn,
                Value = refNumber
            };

            var mainClerkField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.MainClerk,
                DisplayName = Constants.Casefile.DisplayNames.MainClerk,
                Value = mainClerk
            };

            var mainClerkNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.MainClerkNumber,
                DisplayName = Constants.Casefile.DisplayNames.MainClerkNumber,
                Value = Convert.ToString(mainClerkNumber)
            };

            var unitNameField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.UnitName,
                DisplayName = Constants.Casefile.DisplayNames.UnitName,
                Value = unitName
            };

            var registerNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.RegisterNumber,
                DisplayName = Constants.Casefile.DisplayNames.RegisterNumber,
                Value = registerNumber
            };

            var partnerField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.Partner,
                DisplayName = Constants.Casefile.DisplayNames.Partner,
                Value = partner
            };

            var projectNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Casefile.BackendInformation.ProjectNumber,
                DisplayName = Constants.Casefile.DisplayNames.ProjectNumber,
                Value = projectNumber
            };

            // The append order differs from DependentFieldsCaseFile, but
            // OrderFieldGroupValueFields later re-sorts the group by Hidden and DisplayName, so
            // only the final sort decides the displayed order.
            modifiableCollection.Add(guidField);
            modifiableCollection.Add(numberField);
            modifiableCollection.Add(descriptionField);
            modifiableCollection.Add(refNumberField);
            modifiableCollection.Add(unitNameField);
            modifiableCollection.Add(mainClerkField);
            modifiableCollection.Add(mainClerkNumberField);
            modifiableCollection.Add(registerNumberField);
            modifiableCollection.Add(partnerField);
            modifiableCollection.Add(projectNumberField);
        }

        /// <summary>
        /// Derives the client from the order number in the picked row: it reads the order by
        /// YearNumber, then the client by that order's client id. An empty number leaves the client
        /// null, and the four fields are appended empty with a warning.
        /// </summary>
        private void AddDependentClientFields(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
        {
            IClient client = null;
            if (PhysicalNameToColumnNameMapping.TryGetValue(Constants.Order.BackendInformation.Number, out string orderNumberPhyName))
            {
                string filter = Convert.ToString(currentField?.DataObject?.GetValue(orderNumberPhyName));

                if (!string.IsNullOrEmpty(filter))
                {
                    var order = DataAccessOrder.ReadSingle(o => o.YearNumber == filter);
                    // The order read on the previous line must exist and carry a Client, since
                    // both are dereferenced directly.
                    client = DataAccessClient.ReadSingle(c => c.Identifier == order.Client.Identifier);
                }
            }
            else
            {
                return;
            }

            string clientId = string.Empty;
            string clientNumber = string.Empty;
            string clientName = string.Empty;
            string clientGroup = string.Empty;

            if (client != null)
            {
                clientId = client.Identifier;
                clientNumber = client.Number;
                clientName = client.Name;
                clientGroup = client.Group;
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client found for the order!");
            }

            var clientIdField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Id,
                DisplayName = Constants.Client.TableInformation.IdColumn,
                Value = clientId
            };

            var clientNumberField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Number,
                DisplayName = Constants.Client.TableInformation.NumberColumn,
                Value = clientNumber
            };

            var clientNameField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Name,
                DisplayName = Constants.Client.TableInformation.NameColumn,
                Value = clientName
            };

            var clientGroupField = new MultiIndexValueField
            {
                PhysicalName = Constants.Client.BackendInformation.Group,
                DisplayName = Constants.Client.TableInformation.GroupColumn,
                Value = clientGroup
            };

            modifiableCollection.Add(clientIdField);
            modifiableCollection.Add(clientNumberField);
            modifiableCollection.Add(clientNameField);
            modifiableCollection.Add(clientGroupField);
        }

        /// <summary>
        /// Prefers company data stored on the order, when its identifier is above 0, including
        /// branch, subject group and cost centre. Otherwise it falls back to the client's company,
        /// and if that is unset too, to empty fields. For example, an order whose company
        /// identifier is 0 but whose client's is 7 takes the client path, leaving the cost centre
        /// empty. An order without a client adds nothing at all.
        /// </summary>
        private void AddCompanyInformationByOrder(IOrder order, ICollection<MultiIndexValueField> modifiableCollection)
        {
            if (order != null && order.Client != null)
            {
                if (order.Company != null && order.Company.Identifier > 0) // master-data-cockpit
                {
                    var company = order.Company;
                    var branch = order.Branch;
                    var subjectGroup = order.SubjectGroup;
                    var costCentre = order.CostCentre;

                    // The four setters each append three fields, so this path adds twelve fields,
                    // matching AddEmptyCompanyFields.
                    SetCompanyValues(modifiableCollection, company);
                    SetBranchValues(modifiableCollection, branch);
                    SetSubjectGroupValues(modifiableCollection, subjectGroup);
                    SetCostCentreValues(modifiableCollection, costCentre);
                }
                else
                {
                    var client = order.Client;

                    if (client.Company != null && client.Company.Identifier > 0)
                    {
                        AddCompanyInformationByClient(client, modifiableCollection);
                    }
                    else
                    {
                        AddEmptyCompanyFields(modifiableCollection);
                        DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation,
                            TraceCategory.Microparts, "NO client/company found!");
                    }
                }
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO order/client found!");
            }
        }

        /// <summary>
        /// When a client exists, all four blocks are always written; the cost centre is always
        /// empty here, since null is passed for it. With no company on the client, the company id
        /// becomes "0" and everything else is empty. A null client adds no fields.
        /// </summary>
        private void AddCompanyInformationByClient(IClient client, ICollection<MultiIndexValueField> modifiableCollection)
        {
            if (client != null)
            {
                ICompany company = null;
                IBranch branch = null;
                ISubjectGroup subjectGroup = null;
                if (client.Company != null && client.Company.Identifier > 0)
                {
                    company = client.Company;
                    branch = client.Branch;
                    subjectGroup = client.SubjectGroup;
                }
                else
                {
                    DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client/company found - using empty company information!");
                }

                SetCompanyValues(modifiableCollection, company);
                SetBranchValues(modifiableCollection, branch);
                SetSubjectGroupValues(modifiableCollection, subjectGroup);
                SetCostCentreValues(modifiableCollection, null);
            }
            else
            {
                DmsRecorder.RecordWarning(Reasons.PerformanceTracing, OpCodes.MultiIndexDialog.FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client found - no change to company information!");
            }
        }

        /// <summary>
        /// A missing company gives the id "0" rather than an empty string; branch, subject group
        /// and cost centre ids stay empty when missing.
        /// </summary>
        private static void SetCompanyValues(ICollection<MultiIndexValueField> modifiableCollection, ICompany company)
        {
            string companyId = "0";
            string companyNumber = string.Empty;
            string companyName = string.Empty;

            if (company != null)
            {
                companyId = Convert.ToString(company.Identifier);
                companyNumber = Convert.ToString(company.Number);
                companyName = Convert.ToString(company.Name);
            }

            var companyIdField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CompanyId,
                PhysicalName = Constants.Company.CompanyId,
                Value = companyId
            };

            var companyNumberField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CompanyNumber,
                PhysicalName = Constants.Company.CompanyNumber,
                Value = companyNumber
            };

            var companyNameField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CompanyName,
                PhysicalName = Constants.Company.CompanyName,
                Value = Convert.ToString(companyName)
            };

            modifiableCollection.Add(companyIdField);
            modifiableCollection.Add(companyNumberField);
            modifiableCollection.Add(companyNameField);
        }

        /// <summary>
        /// Writes the branch id, number and name; a null branch yields three empty values.
        /// </summary>
        private static void SetBranchValues(ICollection<MultiIndexValueField> modifiableCollection, IBranch branch)
        {
            string branchId = string.Empty;
            string branchNumber = string.Empty;
            string branchName = string.Empty;

            if (branch != null)
            {
                branchId = Convert.ToString(branch.Identifier);
                branchNumber = Convert.ToString(branch.Number);
                branchName = Convert.ToString(branch.Name);
            }

            var branchIdField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.BranchId,
                PhysicalName = Constants.Company.BranchId,
                Value = Convert.ToString(branchId)
            };

            var branchNumberField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.BranchNumber,
                PhysicalName = Constants.Company.BranchNumber,
                Value = Convert.ToString(branchNumber)
            };

            var branchNameField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.BranchName,
                PhysicalName = Constants.Company.BranchName,
                Value = Convert.ToString(branchName)
            };

            modifiableCollection.Add(branchIdField);
            modifiableCollection.Add(branchNumberField);
            modifiableCollection.Add(branchNameField);
        }

        /// <summary>
        /// Writes the subject group id, number and name; a null subject group yields three empty
        /// values.
        /// </summary>
        private static void SetSubjectGroupValues(ICollection<MultiIndexValueField> modifiableCollection, ISubjectGroup subjectGroup)
        {
            string subjectGroupId = string.Empty;
            string subjectGroupNumber = string.Empty;
            string subjectGroupName = string.Empty;

            if (subjectGroup != null)
            {
                subjectGroupId = Convert.ToString(subjectGroup.Identifier);
                subjectGroupNumber = Convert.ToString(subjectGroup.Number);
                subjectGroupName = Convert.ToString(subjectGroup.Name);
            }

            var subjectGroupIdField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.SubjectGroupId,
                PhysicalName = Constants.Company.SubjectGroupId,
                Value = Convert.ToString(subjectGroupId)
            };

            var subjectGroupNumberField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.SubjectGroupNumber,
                PhysicalName = Constants.Company.SubjectGroupNumber,
                Value = Convert.ToString(subjectGroupNumber)
            };

            var subjectGroupNameField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.SubjectGroupName,
                PhysicalName = Constants.Company.SubjectGroupName,
                Value = Convert.ToString(subjectGroupName)
            };

            modifiableCollection.Add(subjectGroupIdField);
            modifiableCollection.Add(subjectGroupNumberField);
            modifiableCollection.Add(subjectGroupNameField);
        }

        /// <summary>
        /// Writes the cost centre id, number and name; AddCompanyInformationByClient always passes
        /// null, so only the order path can fill these.
        /// </summary>
        private static void SetCostCentreValues(ICollection<MultiIndexValueField> modifiableCollection, ICostCentre costCentre)
        {
            string costCentreId = string.Empty;
            string costCentreNumber = string.Empty;
            string costCentreName = string.Empty;

            if (costCentre != null)
            {
                costCentreId = Convert.ToString(costCentre.Identifier);
                costCentreNumber = Convert.ToString(costCentre.Number);
                costCentreName = Convert.ToString(costCentre.Name);
            }

            var costCentreIdField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CostCentreId,
                PhysicalName = Constants.Company.CostCentreId,
                Value = Convert.ToString(costCentreId)
            };

            var costCentreNumberField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CostCentreNumber,
                PhysicalName = Constants.Company.CostCentreNumber,
                Value = Convert.ToString(costCentreNumber)
            };

            var costCentreNameField = new MultiIndexValueField
            {
                DisplayName = Constants.CompanyDisplayNames.CostCentreName,
                PhysicalName = Constants.Company.CostCentreName,
                Value = Convert.ToString(costCentreName)
            };

            modifiableCollection.Add(costCentreIdField);
            modifiableCollection.Add(costCentreNumberField);
            modifiableCollection.Add(costCentreNameField);
        }

        /// <summary>
        /// Client fields always come first. When the scheme equals one of the three listed values,
        /// case-file and then order fields follow. Otherwise order fields are added only when the
        /// configuration service's master-data check returns true. Example: scheme 02_RA gives 4 +
        /// 10 + 2 = 16 names. The order matters, because AddDependentFieldsForClient appends in
        /// this order before sorting.
        /// </summary>
        private IEnumerable<string> GetDependantFieldsByDmsScenario()
        {
            var scenarioDependantFields = new List<string>();
            var configService = WorkItem.Services.Get<IConfigurationService>();

            scenarioDependantFields.AddRange(DependentFieldsClient);

            // Exact, case-sensitive string comparison; any other spelling of a scheme value falls
            // through to the master-data check.
            if (SysTorderel.Scheme == "02_RA" || SysTorderel.Scheme == "03_STB_RA_MIT_PROGVERB" || SysTorderel.Scheme == "04_STB_RA_OHNE_PROGVERB")
            {
                scenarioDependantFields.AddRange(DependentFieldsCaseFile);
                scenarioDependantFields.AddRange(DependentFieldsOrder);
            }
            else if (configService.IsMasterDataSystemEoComfort())
            {
                scenarioDependantFields.AddRange(DependentFieldsOrder);
            }

            return scenarioDependantFields;
        }

        /// <summary>
        /// The name field sorts by name. Every other client field sorts by the key
        /// SortOrder.OrderByNumbering gives for the client number. The result is a deferred query,
        /// enumerated when the fill loop runs.
        /// </summary>
        private IEnumerable<IClient> GetSortedClient(MultiIndexFieldEditingInfo editingInfo, IEnumerable<IClient> clients)
        {
            var orderedClients = editingInfo.Field.PhysicalName == Constants.Client.BackendInformation.Name
            ? clients.OrderBy(c => c.Name)
            : clients.OrderBy(c => SortOrder.OrderByNumbering(c.Number));

            return orderedClients;
        }

        private IEnumerable<IOrder> GetSortedOrder(MultiIndexFieldEditingInfo editingInfo, IEnumerable<IOrder> orders)
        {
            // Sorts descending by the YearNumber string, so ordering is textual: "9" comes before
            // "10" because '9' is greater than '1'.
            return orders.OrderByDescending(o => o.YearNumber); // Backend-Customizing not available => alwys by YearNumber
        }

        private IEnumerable<ICaseFile> GetSortedCaseFile(MultiIndexFieldEditingInfo editingInfo, IEnumerable<ICaseFile> casefiles)
        {
            // The description field sorts by Rubrum; every other case-file field sorts by
            // reference number. Both keys dereference CaseFileReference, so every case file sorted
            // here needs one.
            var orderedCasefiles = editingInfo.Field.PhysicalName == Constants.Casefile.BackendInformation.Description
            ? casefiles.OrderBy(c => c.CaseFileReference.Rubrum)
            : casefiles.OrderBy(c => c.CaseFileReference.Number);

            return orderedCasefiles;
        }

        #endregion [ private ]
    }
}
