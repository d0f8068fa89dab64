/*
 * Serves the client fields of the multi-index dialog. When a field is edited, it builds a DataSet
 * table of clients, orders or case files as a pick list, or a single row chosen through browsing.
 * When a value is picked, it expands the field into a group of dependent fields.
 * GetInitialEditingInfo and its browsing variants all route through Initialize, which picks the
 * table by the field's physical name and fills it from cached data-access reads.
 * GetValueFieldGroup wraps the current field in a group, lets a per-field action rebuild that
 * group with client and company fields, hides system-only fields and sorts the result. Services,
 * record lists and name mappings are cached in fields on first use, so one instance keeps the same
 * data for its lifetime.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
using Torderel.PeldeRel.Composite.MultiIndexMicropart;
using Torderel.PeldeRel.Composite.MultiIndexMicropart.BackendAccess;
using Torderel.PeldeRel.Composite.MultiIndexMicropart.BackendAccess.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.CompositeInterface;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
	/// <summary>
	/// Field handler whose private fields are all caches filled on first access by the properties
	/// further down. It offers list-based editing, browse-based editing and value-group expansion
	/// through the two interfaces it implements.
	/// </summary>
	public sealed class BrowseDatastoreClientFieldHandler : DmsBrowseBaseFieldHandler, IMultiIndexFieldHandler, IMultiIndexBrowsableFieldHandler
	{
		/// <summary>
		/// Typed data-access objects, obtained on first use from the work item's
		/// IDmsDataModelAccessService by the DataAccessClient, DataAccessOrder and
		/// DataAccessCasefile properties.
		/// </summary>
		private IDmsDataModelAccess<IClient> _dataAccessClient;

		private IDmsDataModelAccess<IOrder> _dataAccessOrder;

		private IDmsDataModelAccess<ICaseFile> _dataAccessCasefile;

		private ISysTorderel _systTorderel;

		/// <summary>
		/// The result of the first Read call is kept here and reused by every later fill. Each read
		/// takes only records whose SysIndexState is below Constants.MaxIndexState.
		/// </summary>
		private IEnumerable<IClient> _clients;

		private IEnumerable<IOrder> _orders;

		private IEnumerable<ICaseFile> _caseFiles;

		/// <summary>
		/// Backing fields for FieldToGroupNameMapping, PhysicalNameToColumnNameMapping and
		/// PhysicalNameToDisplayNameMapping. The display-name map is created empty.
		/// </summary>
		private Dictionary<string, string> _fieldToGroupNameMapping;

		private Dictionary<string, string> _physicalNameToColumnNameMapping;

		private Dictionary<string, string> _physicalNameToDisplayNameMapping;

		/// <summary>
		/// Backing field for DependentFieldsAction, which maps a physical field name to the routine
		/// that rebuilds the value group for that field.
		/// </summary>
		private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> _dependentFieldsAction;

		private IConfigurationService _configurationService;

		/// <summary>
		/// Per-entity lists of field names. The client list holds the four client backend names,
		/// while the order and case-file lists are created empty.
		/// </summary>
		private IEnumerable<string> _dependentFieldsForClient;

		private IEnumerable<string> _dependentFieldsForOrder;

		private IEnumerable<string> _dependentFieldsForCasefile;

		/// <summary>
		/// Scenario-dependent union of the lists above, computed once by
		/// GetDependantFieldsByDmsScenario.
		/// </summary>
		private IEnumerable<string> _dependantFields;

		private IEnumerable<string> _invisibleFields;

		
		// interface methods

		public void GetInitialEditingInfoByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			// Browsing variant: Initialize runs with forceBrowsing set, so the table gets at most
			// one row, taken from the browse dialog, instead of the full list.
			GuardEditingInfo(editingInfo);
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
			{
				InitializeByBrowsing(editingInfo, valueFields);
				// ListSet is set only after Initialize returns, so a failure while filling leaves
				// it unset.
				editingInfo.ListSet = true;
				// DisplayMember is the table column that matches the field; for example,
				// MANDANT_BEZ shows Mandantenbezeichnung. A name outside the four client names
				// makes the dictionary indexer throw KeyNotFoundException, and that exception is
				// not wrapped, because it happens outside Initialize's try block.
				editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
				methodRecording.RecordInformation("lists from data-access!");
			}
		}

		public void ResetInitialEditingInfoForBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			GuardEditingInfo(editingInfo);
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
			{
				// Uses plain Initialize rather than the browsing path, so a record count of at
				// most 100 produces the full pick list again.
				Initialize(editingInfo, valueFields);
				editingInfo.ListSet = true;
				editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
				methodRecording.RecordInformation("lists from data-access!");
			}
		}

		public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			GuardEditingInfo(editingInfo);
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
			{
				// Default path: when the record count is at most 100 the list is filled directly;
				// above that the table keeps its columns but gets no rows.
				Initialize(editingInfo, valueFields);
				editingInfo.ListSet = true;
				editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
				methodRecording.RecordInformation("lists from data-access!");
			}
		}

		public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			// The group starts with only currentField and is then expanded. The order of steps
			// matters: the dependent-field step replaces the group's contents, the hiding step has
			// to see the company fields that step added, and the sort uses Hidden to put hidden
			// fields last.
			GuardCurrentField(currentField);
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderGetValueFieldGroup, currentField.PhysicalName, TraceCategory.Microparts, this))
			{
				methodRecording.RecordInformation("Reading fieldgroup.");
				var resultGroup = ResultValueFieldGroupFromCurrentField(currentField);
				if (resultGroup != null)
				{
					methodRecording.RecordInformation("Fieldgroup received. Adding dependent fields.");
					AddDependentFieldsToGroup(resultGroup, valueFields);

					methodRecording.RecordInformation("Disabling system-only fields.");
					DisableInvisibleFields(resultGroup);

					methodRecording.RecordInformation("Sorting fields in resultview.");
					OrderFieldGroupValueFields(resultGroup);
				}
				else
				{
					var message = string.Format(CultureInfo.CurrentCulture, "value-field-group is <null> for {0}", currentField.PhysicalName);
					DmsRecorder.RecordError(Reasons.BusinessLogic, FieldHandlersModule.CasefileClientOrderGetValueFieldGroup, TraceCategory.Microparts, message);
					throw new DmsAppComponentsBusinessException(message);
				}

				return resultGroup;
			}
		}

		// private machinery
		private void Initialize(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields, bool forceBrowsing = false)
		{
			// The table is chosen by the field's physical name. Client names build and fill the
			// client table, and names in the order or case-file lists do the same for those
			// tables. A name found in none of the lists leaves the DataSet unchanged.
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerInitialize, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
			{
				try
				{
					methodRecording.RecordInformation("Entering Initialization.");
					if (DependentFieldsClient.Contains(editingInfo.Field.PhysicalName))
					{
						methodRecording.RecordInformation("Client selected - initializing client table");
						InitializeClientTable(editingInfo);

						methodRecording.RecordInformation("Initializing client data.");
						FillClientData(editingInfo, forceBrowsing);
					}
					else if (DependentFieldsOrder.Contains(editingInfo.Field.PhysicalName))
					{
						methodRecording.RecordInformation("Order selected - initializing order table.");
						InitializeOrderTable(editingInfo);

						methodRecording.RecordInformation("Checking if a client is already selected.");
						// A client counts as selected when any key of valueFields is a client
						// field name, but the filter value is read from the MANDANT_ID entry only.
						// If that key is missing, for example when only MANDANT_NR is present, the
						// table keeps its columns and gets no rows.
						if (valueFields.Keys.Any(x => DependentFieldsClient.Any(x.Equals)))
						{
							methodRecording.RecordInformation("Client already selected - filtering order-data by client id.");
							if (valueFields.TryGetValue("MANDANT_ID", out var clientIdField))
							{
								methodRecording.RecordInformation(string.Format("Client-Id = '{0}'", clientIdField.Value));
								FillOrderDataByClientId(editingInfo, clientIdField.Value, forceBrowsing);
							}
						}
						else
						{
							methodRecording.RecordInformation("No Client pre-selected - reading full order table.");
							FillOrderData(editingInfo, forceBrowsing);
						}
					}
					else if (DependentFieldsCaseFile.Contains(editingInfo.Field.PhysicalName))
					{
						methodRecording.RecordInformation("Casefile selected - initializing casefile table.");
						InitializeCasefileTable(editingInfo);

						methodRecording.RecordInformation("Checking if a client is already selected.");
						if (valueFields.Keys.Any(x => DependentFieldsClient.Any(x.Equals)))
						{
							methodRecording.RecordInformation("Client already selected - filtering casefile-data by client id.");
							if (valueFields.TryGetValue("MANDANT_ID", out var clientIdField))
							{
								methodRecording.RecordInformation(string.Format("Client-Id = '{0}'", clientIdField.Value));
								FillCaseFileDataByClientId(editingInfo, clientIdField.Value, forceBrowsing);
							}
						}
						else
						{
							methodRecording.RecordInformation("No Client pre-selected - reading full casefile table.");
							FillCaseFileData(editingInfo, forceBrowsing);
						}
					}
				}
				catch (Exception ex)
				{
					// System exceptions pass through unlogged. Any other failure is recorded;
					// DmsAppComponentsBusinessException is rethrown as it is, and every other
					// exception is wrapped in one, so callers see a single business exception
					// type.
					if (ex.IsSystemException())
					{
						throw;
					}

					DmsRecorder.RecordError(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerInitialize, TraceCategory.Microparts, ex);
					if (ex.IsOfType<DmsAppComponentsBusinessException>())
					{
						throw;
					}

					throw new DmsAppComponentsBusinessException("Error initializing tables for the field-handler!", ex);
				}
			}
		}

		private void InitializeByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			Initialize(editingInfo, valueFields, forceBrowsing: true);
		}

		private void InitializeClientTable(MultiIndexFieldEditingInfo editingInfo)
		{
			// DataTableCollection.Add throws DuplicateNameException when the DataSet already holds
			// a table with that name, so a given editing info can take this call only once.
			// Columns added by name are string columns. The literal "Client" must match
			// Constants.Client.TableInformation.TableName, which the fill methods use to find the
			// table.
			editingInfo.ListOfValues.Tables.Add("Client");
			var clientTable = editingInfo.ListOfValues.Tables["Client"];
			clientTable.Columns.Add(Constants.Client.TableInformation.NumberColumn);
			clientTable.Columns.Add(Constants.Client.TableInformation.NameColumn);
			clientTable.Columns.Add(Constants.Client.TableInformation.IdColumn);
			clientTable.Columns.Add(Constants.Client.TableInformation.GroupColumn);
		}

		private void InitializeOrderTable(MultiIndexFieldEditingInfo editingInfo)
		{
			editingInfo.ListOfValues.Tables.Add(Constants.Order.TableInformation.TableName);
			// The table is added under the constant name but looked up by the literal "Order", so
			// the two must stay equal.
			var orderTable = editingInfo.ListOfValues.Tables["Order"];
			orderTable.Columns.Add(Constants.Order.TableInformation.NumberColumn);
			orderTable.Columns.Add(Constants.Order.TableInformation.NameColumn);
		}

		private void InitializeCasefileTable(MultiIndexFieldEditingInfo editingInfo)
		{
			editingInfo.ListOfValues.Tables.Add(Constants.Casefile.TableInformation.TableName);
			// The table is added under the constant name but looked up by the literal "Casefile",
			// so the two must stay equal.
			var caseFileTable = editingInfo.ListOfValues.Tables["Casefile"];
			caseFileTable.Columns.Add(Constants.Casefile.TableInformation.NumberColumn);
			caseFileTable.Columns.Add(Constants.Casefile.TableInformation.DescriptionColumn);
			caseFileTable.Columns.Add(Constants.Casefile.TableInformation.ReferenceNumberColumn);
			caseFileTable.Columns.Add(Constants.Casefile.TableInformation.GuidColumn);
		}

		private void FillClientData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
		{
			// Three cases. With at most 100 records and no browsing, every client is added, sorted
			// by GetSortedClient. With browsing, the dialog supplies one client. With more than
			// 100 records and no browsing, nothing is added. For example, 100 clients give 100
			// rows, while 101 give an empty table.
			if (GetCountForDto<IClient>() <= 100 && !forceBrowsing)
			{
				var allClients = Clients;

				foreach (var client in GetSortedClient(editingInfo, allClients))
				{
					var clientRow = editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].NewRow();
					clientRow[Constants.Client.TableInformation.NumberColumn] = client.Number;
					clientRow[Constants.Client.TableInformation.NameColumn] = client.Name;
					clientRow[Constants.Client.TableInformation.IdColumn] = client.Identifier;
					clientRow[Constants.Client.TableInformation.GroupColumn] = client.Group;
					editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Rows.Add(clientRow);
				}
			}
			else if(forceBrowsing)
			{
				var browseClient = GetDtoByBrowsing(typeof(IClient), 100) as IClient;
				// The row is created up front, but like the order and case-file paths it is added
				// only when browsing returns a client.
				var clientRow = editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].NewRow();
				if (browseClient != null)
				{
					clientRow[Constants.Client.TableInformation.NumberColumn] = browseClient.Number;
					clientRow[Constants.Client.TableInformation.NameColumn] = browseClient.Name;
					clientRow[Constants.Client.TableInformation.IdColumn] = browseClient.Identifier;
					clientRow[Constants.Client.TableInformation.GroupColumn] = browseClient.Group;
					editingInfo.ListOfValues.Tables[Constants.Client.TableInformation.TableName].Rows.Add(clientRow);
				}
			}
		}

		private void FillOrderData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
		{
			// Same 100-record threshold as for clients. Rows carry YearNumber and Name, and when
			// browsing returns no order, no row is added.
			if (GetCountForDto<IOrder>() <= 100 && !forceBrowsing)
			{
				var allOrders = Orders;

				foreach (var order in GetSortedOrder(editingInfo, allOrders))
				{
					var orderRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();

					orderRow[Constants.Order.TableInformation.NumberColumn] = order.YearNumber;
					orderRow[Constants.Order.TableInformation.NameColumn] = order.Name;
					editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(orderRow);
				}
			}
			else if(forceBrowsing)
			{
				var browseOrder = GetDtoByBrowsing(typeof(IOrder), 100) as IOrder;
				if (browseOrder != null)
				{
					var orderRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();
					orderRow[Constants.Order.TableInformation.NumberColumn] = browseOrder.YearNumber;
					orderRow[Constants.Order.TableInformation.NameColumn] = browseOrder.Name;
					editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(orderRow);
				}
			}

		}

		private void FillOrderDataByClientId(MultiIndexFieldEditingInfo editingInfo, string clientId, bool forceBrowsing = false)
		{
			// The client record is read first because both the filtered count and the filtered
			// browse dialog take it as their filter. It is matched by identifier, among records
			// below MaxIndexState only.
			var client = DataAccessClient.ReadSingle(c => (c.Identifier == clientId && c.SysIndexState < Constants.MaxIndexState));
			if (GetCountForDtoWithFilter<IOrder>(client) <= 100 && !forceBrowsing)
			{
				// The list itself is filtered in memory from the cached Orders by comparing each
				// order's client identifier with the given id, not with the record read above.
				var orders = Orders.Where(x => x.Client.Identifier == clientId);

				foreach (var order in GetSortedOrder(editingInfo, orders))
				{
					var orderRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();
					orderRow[Constants.Order.TableInformation.NumberColumn] = order.YearNumber;
					orderRow[Constants.Order.TableInformation.NameColumn] = order.Name;
					editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(orderRow);
				}
			}
			else if (forceBrowsing)
			{
				var browseOrder = GetDtoByBrowsingWithFilter(typeof(IOrder), client, 100) as IOrder;
				if (browseOrder != null)
				{
					var orderRow = editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].NewRow();
					orderRow[Constants.Order.TableInformation.NumberColumn] = browseOrder.YearNumber;
					orderRow[Constants.Order.TableInformation.NameColumn] = browseOrder.Name;
					editingInfo.ListOfValues.Tables[Constants.Order.TableInformation.TableName].Rows.Add(orderRow);
				}
			}
		}

		private void FillCaseFileData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
		{
			// Each row takes the number, Rubrum and reference from CaseFileReference, plus the
			// record's Guid. The list is ordered by case-file number, and a browse without a
			// result adds no row.
			if (GetCountForDto<ICaseFile>() <= 100 && !forceBrowsing)
			{
				var allCasefiles = Casefiles;

				foreach (var casefile in GetSortedCaseFile(editingInfo, allCasefiles))
				{
					var casefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();
					casefileRow[Constants.Casefile.TableInformation.NumberColumn] = casefile.CaseFileReference.Number;
					casefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = casefile.CaseFileReference.Rubrum;
					casefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = casefile.CaseFileReference.Reference;
					casefileRow[Constants.Casefile.TableInformation.GuidColumn] = casefile.Guid;
					editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(casefileRow);
				}
			}
			else if (forceBrowsing)
			{
				var browseCasefile = GetDtoByBrowsing(typeof(ICaseFile), 100) as ICaseFile;
				if (browseCasefile != null)
				{
					var casefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();
					casefileRow[Constants.Casefile.TableInformation.NumberColumn] = browseCasefile.CaseFileReference.Number;
					casefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = browseCasefile.CaseFileReference.Rubrum;
					casefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = browseCasefile.CaseFileReference.Reference;
					casefileRow[Constants.Casefile.TableInformation.GuidColumn] = browseCasefile.Guid;
					editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(casefileRow);
				}
			}
		}

		private void FillCaseFileDataByClientId(MultiIndexFieldEditingInfo editingInfo, string value, bool forceBrowsing = false)
		{
			// Same steps as FillCaseFileData, but the count, the browse dialog and the in-memory
			// list are all restricted to the client whose identifier equals value.
			var client = DataAccessClient.ReadSingle(c => c.Identifier == value && c.SysIndexState < Constants.MaxIndexState);
			if (GetCountForDtoWithFilter<ICaseFile>(client) <= 100 && !forceBrowsing)
			{
				var casefiles = Casefiles.Where(x => x.Client.Identifier == value);

				foreach (var casefile in GetSortedCaseFile(editingInfo, casefiles))
				{
					var casefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();
					casefileRow[Constants.Casefile.TableInformation.NumberColumn] = casefile.CaseFileReference.Number;
					casefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = casefile.CaseFileReference.Rubrum;
					casefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = casefile.CaseFileReference.Reference;
					casefileRow[Constants.Casefile.TableInformation.GuidColumn] = casefile.Guid;
					editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(casefileRow);
				}
			}
			else if (forceBrowsing)
			{
				var browseCasefile = GetDtoByBrowsingWithFilter(typeof(ICaseFile), client, 100) as ICaseFile;
				if (browseCasefile != null)
				{
					var casefileRow = editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].NewRow();
					casefileRow[Constants.Casefile.TableInformation.NumberColumn] = browseCasefile.CaseFileReference.Number;
					casefileRow[Constants.Casefile.TableInformation.DescriptionColumn] = browseCasefile.CaseFileReference.Rubrum;
					casefileRow[Constants.Casefile.TableInformation.ReferenceNumberColumn] = browseCasefile.CaseFileReference.Reference;
					casefileRow[Constants.Casefile.TableInformation.GuidColumn] = browseCasefile.Guid;
					editingInfo.ListOfValues.Tables[Constants.Casefile.TableInformation.TableName].Rows.Add(casefileRow);
				}
			}
		}

		// private properties
		private IEnumerable<string> DependentFields
		{
			get
			{
				// Computed on first access only; later calls reuse the list and do not read the
				// scenario or configuration again.
				if (_dependantFields == null)
					_dependantFields = GetDependantFieldsByDmsScenario();
				return _dependantFields;
			}
		}

		/// <summary>
		/// Client backend names in the order Id, Name, Number, Group. AddDependentFieldsForClient
		/// builds the group's fields in this order, before the sort.
		/// </summary>
		private IEnumerable<string> DependentFieldsClient
		{ get => _dependentFieldsForClient ?? (_dependentFieldsForClient = new List<string> { Constants.Client.BackendInformation.Id, Constants.Client.BackendInformation.Name, Constants.Client.BackendInformation.Number, Constants.Client.BackendInformation.Group }); }
		private IEnumerable<string> DependentFieldsOrder { get => _dependentFieldsForOrder ?? (_dependentFieldsForOrder = new List<string>()); }
		private IEnumerable<string> DependentFieldsCaseFile { get => _dependentFieldsForCasefile ?? (_dependentFieldsForCasefile = new List<string>()); }
		/// <summary>
		/// Fields that DisableInvisibleFields marks Hidden: the client id and group, plus all
		/// twelve company, branch, subject group and cost centre fields. Client number and name
		/// stay visible.
		/// </summary>
		private IEnumerable<string> InvisibleFields => _invisibleFields ?? (_invisibleFields = new List<string>
		{
			Constants.Client.BackendInformation.Id,
			Constants.Client.BackendInformation.Group,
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
			Constants.Company.CostCentreNumber
		});

		private IDmsDataModelAccess<IClient> DataAccessClient
		{
			get
			{
				// The data-access service is resolved from the work item only on first use, and
				// the typed accessor is kept. The order and case-file properties below follow the
				// same pattern.
				if (_dataAccessClient != null)
					return _dataAccessClient;

				var dataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>();
				_dataAccessClient = dataModelAccessService.AsDataModelAccess<IClient>();

				return _dataAccessClient;
			}
		}

		private IDmsDataModelAccess<IOrder> DataAccessOrder
		{
			get
			{
				if (_dataAccessOrder != null)
					return _dataAccessOrder;

				var dataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>();
				_dataAccessOrder = dataModelAccessService.AsDataModelAccess<IOrder>();

				return _dataAccessOrder;
			}
		}

		private IDmsDataModelAccess<ICaseFile> DataAccessCasefile
		{
			get
			{
				if (_dataAccessCasefile != null)
					return _dataAccessCasefile;

				var dataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>();
				_dataAccessCasefile = dataModelAccessService.AsDataModelAccess<ICaseFile>();

				return _dataAccessCasefile;
			}
		}

		/// <summary>
		/// Provides the Scheme that GetDependantFieldsByDmsScenario compares with the DmsScenario
		/// constants.
		/// </summary>
		private ISysTorderel SysTorderel => _systTorderel ?? (_systTorderel = ConfigurationService.GetSysTorderel());

		/// <summary>
		/// Reads only records below MaxIndexState. The read happens on first access and its result
		/// is kept for every later fill.
		/// </summary>
		private IEnumerable<IClient> Clients => _clients ?? (_clients = DataAccessClient.Read(c => c.SysIndexState < Constants.MaxIndexState));

		private IEnumerable<IOrder> Orders => _orders ?? (_orders = DataAccessOrder.Read(o => o.SysIndexState < Constants.MaxIndexState));

		private IEnumerable<ICaseFile> Casefiles => _caseFiles ?? (_caseFiles = DataAccessCasefile.Read(cf => cf.SysIndexState < Constants.MaxIndexState));

		private IConfigurationService ConfigurationService => _configurationService ?? (_configurationService = WorkItem.Services.Get<IConfigurationService>());

		/// <summary>
		/// Only client id, number and name map to a group label. SetGroupNameFromCurrentField gives
		/// every other field the fallback label.
		/// </summary>
		private IReadOnlyDictionary<string, string> FieldToGroupNameMapping => _fieldToGroupNameMapping ?? (_fieldToGroupNameMapping = new Dictionary<string, string>
		{
			{Constants.Client.BackendInformation.Id, "Abhängige Indexinformationen"},
			{Constants.Client.BackendInformation.Number, "Abhängige Indexinformationen"},
			{Constants.Client.BackendInformation.Name, "Abhängige Indexinformationen"}
		});

		/// <summary>
		/// Maps client backend names to the pick-list columns. It drives DisplayMember, the row
		/// lookups in CreateNewValueField and GetMultiIndexValueField, and the display names of
		/// empty fields.
		/// </summary>
		private IReadOnlyDictionary<string, string> PhysicalNameToColumnNameMapping => _physicalNameToColumnNameMapping ?? (_physicalNameToColumnNameMapping = new Dictionary<string, string>
		{
			{ Constants.Client.BackendInformation.Id, Constants.Client.TableInformation.IdColumn },
			{ Constants.Client.BackendInformation.Number, Constants.Client.TableInformation.NumberColumn },
			{ Constants.Client.BackendInformation.Name, Constants.Client.TableInformation.NameColumn },
			{ Constants.Client.BackendInformation.Group, Constants.Client.TableInformation.GroupColumn }
		});

		/// <summary>
		/// Created empty, so lookups in it leave the display name null and callers fall back to
		/// other names.
		/// </summary>
		private IReadOnlyDictionary<string, string> PhysicalNameToDisplayNameMapping => _physicalNameToDisplayNameMapping ?? (_physicalNameToDisplayNameMapping = new Dictionary<string, string>());

		/// <summary>
		/// Generate a result-group from the 'field' in editing - with a single field :|
		/// (hence the 'result-group' is a big entity, the field within is rather simple)
		/// </summary>
		private MultiIndexValueFieldGroup ResultValueFieldGroupFromCurrentField(MultiIndexValueField currentField)
		{
			GuardCurrentField(currentField);
			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderFieldHandlerMakeResultValueFieldGroupFromCurrentField, currentField.PhysicalName, TraceCategory.Microparts, this))
			{
				// The group's list is a List holding the caller's own field instance. Later steps
				// depend on it being a modifiable ICollection, because they clear and refill it.
				var resultValueFieldGroup = new MultiIndexValueFieldGroup
				{
					GroupName = SetGroupNameFromCurrentField(currentField),
					ValueFields = new List<MultiIndexValueField> { currentField }
				};
				return resultValueFieldGroup;
			}
		}

		private string SetGroupNameFromCurrentField(MultiIndexValueField currentField)
		{
			GuardCurrentField(currentField);
			// For example, MANDANT_NR gets the mapped dependent-index label, while MANDANT_GRUPPE,
			// which has no entry, gets the fallback label.
			var groupName = FieldToGroupNameMapping.ContainsKey(currentField.PhysicalName) 
				                        ? FieldToGroupNameMapping[currentField.PhysicalName] 
				                        : "<keine Angabe>";
			return groupName;
		}

		private void AddDependentFieldsToGroup(MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			if (resultGroup == null)
			{
				throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
			}

			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileCientOrderAddDependentFieldsToGroup, TraceCategory.Microparts, this))
			{
				// Only the first field selects the action. First throws InvalidOperationException
				// on an empty list, and the group from ResultValueFieldGroupFromCurrentField holds
				// exactly one field.
				var field = resultGroup.ValueFields.First();
				if (field == null)
				{
					DmsRecorder.RecordError(Reasons.BusinessLogic, FieldHandlersModule.CasefileCientOrderAddDependentFieldsToGroup, TraceCategory.Microparts, "current field is <null>!");
					throw new DmsAppComponentsBusinessException("current field is <null>!");
				}

				// For a field name without an action, such as MANDANT_ID or MANDANT_GRUPPE, the
				// group stays as the single current field and only a note is recorded.
				if (DependentFieldsAction.ContainsKey(field.PhysicalName))
				{
					DependentFieldsAction[field.PhysicalName].Invoke(field, resultGroup, valueFields);

				}
				else
				{
					methodRecording.RecordInformation("dependent-action NOT found for {0}", field.PhysicalName);
				}
			}
		}

		private void DisableInvisibleFields(MultiIndexValueFieldGroup fieldGroup)
		{
			var valueFields = fieldGroup.ValueFields;
			foreach (var field in valueFields)
			{
				// Fields are only ever set hidden here, never shown again, and a field that is
				// already hidden stays hidden.
				if (InvisibleFields.Contains(field.PhysicalName))
				{
					field.Hidden = true;
				}
			}
		}

		/// <summary>
		/// Both entries point to AddDependentFieldsForClient, so picking a client by number or by
		/// name produces the same group.
		/// </summary>
		private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> DependentFieldsAction => _dependentFieldsAction ?? (_dependentFieldsAction = new Dictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>>
		{
			{ Constants.Client.BackendInformation.Number, AddDependentFieldsForClient },
			{ Constants.Client.BackendInformation.Name, AddDependentFieldsForClient }
		});

		private void OrderFieldGroupValueFields(MultiIndexValueFieldGroup resultGroup)
		{
			if (resultGroup == null)
			{
				throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
			}

			// The sort rewrites the group's own collection, so ValueFields must be a modifiable
			// ICollection; a read-only sequence raises ArgumentException.
			if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
				throw new ArgumentException("value-fields-collection NOT modifiable");

			// false sorts before true, so visible fields come first and each part is ordered by
			// display name; for example, Mandantenbezeichnung and Mandantennummer precede the
			// hidden Mandanten-Id and Unternehmen-Id. ToList takes a snapshot of the deferred
			// OrderBy before Clear empties its source.
			var orderedFields = modifiableCollection.OrderBy(field => field.Hidden).ThenBy(field => field.DisplayName).ToList();
			modifiableCollection.Clear();

			foreach (var field in orderedFields)
			{
				modifiableCollection.Add(field);
			}
		}

		/// <summary>
		/// Replaces the group's contents. Clear removes the current field itself, then one field is
		/// added for each name in DependentFields, so the current client name or number field comes
		/// back as a rebuilt entry. Each field comes from FillDependentField, or is an empty
		/// placeholder when that returns null, and the company fields are appended last.
		/// </summary>
		private void AddDependentFieldsForClient(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			GuardCurrentField(currentField);
			if (resultGroup == null)
			{
				throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
			}

			if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
				throw new ArgumentException("value-fields-collection NOT modifiable");

			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForClient, currentField.PhysicalName, TraceCategory.Microparts, this))
			{
				methodRecording.RecordInformation("Clearing valuefields of the resultgroup.");
				modifiableCollection.Clear();

				try
				{
					foreach (var fieldName in DependentFields)
					{
						methodRecording.RecordInformation(string.Format("Looking for depentent field for '{0}'", fieldName));
						
						var field = FillDependentField(fieldName, currentField, valueFields);
						if (field != null)
						{
							methodRecording.RecordInformation("Dependent field found - adding to collection.");
							modifiableCollection.Add(field);
							continue;
						}

						methodRecording.RecordInformation("No dependent field found - creating an empty one.");
						// The display-name map is empty, so displayName stays null and
						// CreateEmptyIndexValueField falls back to the column name or the physical
						// name.
						PhysicalNameToDisplayNameMapping.TryGetValue(fieldName, out var displayName);
						var emptyField = CreateEmptyIndexValueField(fieldName, displayName);

						methodRecording.RecordInformation("Adding empty field to collection");
						modifiableCollection.Add(emptyField);
					}

					methodRecording.RecordInformation("Adding dependent company fields.");
					// Must run after the loop, because AddDependentCompanyFields reads the first
					// collected non-client field and the MANDANT_ID field from this collection.
					AddDependentCompanyFields(modifiableCollection);
				}
				catch (Exception ex)
				{
					// Same exception policy as Initialize: system exceptions pass untouched, and
					// others are recorded and then rethrown or wrapped.
					if (ex.IsSystemException())
					{
						throw;
					}

					DmsRecorder.RecordError(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForClient, TraceCategory.Microparts, ex);
					if (ex.IsOfType<DmsAppComponentsBusinessException>())
					{
						throw;
					}

					throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Client", ex);
				}
			}
		}

		/// <summary>
		/// Rebuilds a group for an order field from DependentFieldsOrder in the same way. The
		/// client and case-file helpers are called only when DependentFields shares a name with
		/// those lists, and the company fields are added last.
		/// </summary>
		private void AddDependentFieldsForOrder(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			GuardCurrentField(currentField);
			if (resultGroup == null)
			{
				throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
			}

			if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
				throw new ArgumentException("value-fields-collection NOT modifiable");

			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForOrder, currentField.PhysicalName, TraceCategory.Microparts, this))
			{
				methodRecording.RecordInformation("Clearing valuefields of the resultgroup.");
				modifiableCollection.Clear();

				try
				{
					foreach (var fieldName in DependentFieldsOrder)
					{
						methodRecording.RecordInformation(string.Format("Looking for depentent field for '{0}'", fieldName));
						var field = FillDependentField(fieldName, currentField, valueFields);
						if (field != null)
						{
							methodRecording.RecordInformation("Dependent field found - adding to collection.");
							modifiableCollection.Add(field);
							continue;
						}

						methodRecording.RecordInformation("No dependent field found - creating an empty one.");
						var emptyField = CreateEmptyIndexValueField(fieldName);

						methodRecording.RecordInformation("Adding empty field to collection");
						modifiableCollection.Add(emptyField);
					}

					if (DependentFields.Any(x => DependentFieldsClient.Any(x.Equals)))
					{
						methodRecording.RecordInformation("Adding dependent client fields.");
						AddDependentClientFields(currentField, modifiableCollection);
					}

					if (DependentFields.Any(x => DependentFieldsCaseFile.Any(x.Equals)))
					{
						methodRecording.RecordInformation("Adding dependent casefile fields.");
						AddDependentCasefileFields(currentField, modifiableCollection);
					}

					methodRecording.RecordInformation("Adding dependent company fields.");
					AddDependentCompanyFields(modifiableCollection);
				}
				catch (Exception ex)
				{
					if (ex.IsSystemException())
					{
						throw;
					}

					DmsRecorder.RecordError(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForOrder, TraceCategory.Microparts, ex);
					if (ex.IsOfType<DmsAppComponentsBusinessException>())
					{
						throw;
					}

					throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Order", ex);
				}
			}
		}


		/// <summary>
		/// Case-file counterpart. Each field from DependentFieldsCaseFile that has no pick-list
		/// column, or that had to be created empty, is passed through
		/// SetCasefileFieldValueByDataBase before it is added. The helper calls after the loop
		/// depend on DependentFields overlapping the client or case-file list.
		/// </summary>
		private void AddDependentFieldsForCasefile(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			GuardCurrentField(currentField);
			if (resultGroup == null)
			{
				throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
			}

			if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> modifiableCollection))
				throw new ArgumentException("value-fields-collection NOT modifiable");

			using (var methodRecording = DmsRecorder.RecordScope(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForCasefile, currentField.PhysicalName, TraceCategory.Microparts, this))
			{
				methodRecording.RecordInformation("Clearing valuefields of the resultgroup.");
				modifiableCollection.Clear();

				try
				{
					methodRecording.RecordInformation("Iterating over the DependentFieldsCaseFile-Collection");
					foreach (var fieldName in DependentFieldsCaseFile)
					{
						methodRecording.RecordInformation(string.Format("Looking for depentent field for '{0}'", fieldName));
						var field = FillDependentField(fieldName, currentField, valueFields);
						if (field != null)
						{
							methodRecording.RecordInformation(string.Format("Searching for column of the field '{0}'", fieldName));
							PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out var columnName);
							if (string.IsNullOrEmpty(columnName))
							{
								methodRecording.RecordInformation("No column in the dropdown-table - filling through data-acces.");
								field = SetCasefileFieldValueByDataBase(currentField, field);
							}

							methodRecording.RecordInformation("Adding field to collection.");
							modifiableCollection.Add(field);
							continue;
						}

						methodRecording.RecordInformation("No field found - creating an empty one.");
						var emptyField = CreateEmptyIndexValueField(fieldName);

						methodRecording.RecordInformation("Trying to fill value by Database");
						emptyField = SetCasefileFieldValueByDataBase(currentField, emptyField);

						methodRecording.RecordInformation("Adding field to collection.");
						modifiableCollection.Add(emptyField);
					}

					if (DependentFields.Any(x => DependentFieldsClient.Any(x.Equals)))
					{
						methodRecording.RecordInformation("Adding dependent client fields.");
						AddDependentClientFieldsForCasefile(currentField, modifiableCollection);
					}

					if (DependentFields.Any(x => DependentFieldsCaseFile.Any(x.Equals)))
					{
						methodRecording.RecordInformation("Adding dependent order fields.");
						AddDependentOrderFieldsForCasefile(currentField, modifiableCollection);
					}

					methodRecording.RecordInformation("Adding dependent company fields.");
					AddDependentCompanyFields(modifiableCollection);
				}
				catch (Exception ex)
				{
					if (ex.IsSystemException())
					{
						throw;
					}
					// This path records a warning instead of an error before the exception is
					// rethrown or wrapped.
					DmsRecorder.RecordWarning(Reasons.Navigation, FieldHandlersModule.CasefileClientOrderAddDependentFieldsForCasefile, TraceCategory.Microparts, "NO field!");

					if (ex.IsOfType<DmsAppComponentsBusinessException>())
					{
						throw;
					}

					throw new DmsAppComponentsBusinessException("Error adding dependent fields for the Casefile", ex);
				}
			}
		}
		
		/// <summary>
		/// The display name is the mapped column if there is one, else setColumnName, else the
		/// physical name. For example, MANDANT_NR gives Mandantennummer, KZL_UNT_ID with
		/// Unternehmen-Id gives Unternehmen-Id, and an unmapped name with null gives itself.
		/// </summary>
		private MultiIndexValueField CreateEmptyIndexValueField(string fieldName, string setColumnName = null)
		{
			if (!PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out var columnName))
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
		/// Two sources. A field found through GetDependentField has its value refreshed from the
		/// current field's row. Otherwise, for names in DependentFields, a new field is built from
		/// that row. Null means neither worked, and callers then add an empty placeholder.
		/// </summary>
		private MultiIndexValueField FillDependentField(string fieldName, MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
		{
			var dependentValueField = GetDependentField(fieldName, valueFields);
			if (dependentValueField != null)
			{
				return GetMultiIndexValueField(fieldName, currentField, dependentValueField);
			}

			if (DependentFields.Contains(fieldName))
				return CreateNewValueField(fieldName, currentField);

			return null;
		}

		private MultiIndexValueField CreateNewValueField(string fieldName, MultiIndexValueField currentField)
		{
			// For example, with fieldName MANDANT_NR and a row whose Mandantennummer is 1001, the
			// field gets DisplayName Mandantennummer and Value 1001. A name that is not mapped
			// keeps its physical name and an empty value.
			var isColumn = PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out var columnName);
			var dependentValue = string.Empty;

			// Without a data row attached to a table there is nothing to copy, so null is returned
			// and the caller creates an empty field instead.
			if (currentField?.DataObject != null && currentField.DataObject.Table != null)
			{
				PhysicalNameToDisplayNameMapping.TryGetValue(fieldName, out var dependentDisplayName);
				dependentDisplayName = !string.IsNullOrEmpty(dependentDisplayName) ? dependentDisplayName : fieldName;

				if (isColumn && currentField.DataObject.Table.Columns.Contains(columnName))
				{
					dependentDisplayName = columnName;
					dependentValue = currentField.DataObject[columnName].ToString();
				}

				var dependentField = new MultiIndexValueField
				{
					PhysicalName = fieldName,
					DisplayName = dependentDisplayName,
					Value = dependentValue
				};
				return dependentField;
			}

			return null;
		}

		private MultiIndexValueField GetMultiIndexValueField(string fieldName, MultiIndexValueField currentField, MultiIndexValueField dependentValueField)
		{
			// Changes the passed field in place and returns the same instance. The value is always
			// overwritten; an unmapped name, or a row without that column, leaves an empty string
			// rather than the old value.
			var isColumn = PhysicalNameToColumnNameMapping.TryGetValue(fieldName, out var columnName);
			var dependentValue = string.Empty;

			if (isColumn && currentField?.DataObject != null &&  currentField.DataObject.Table != null && currentField.DataObject.Table.Columns.Contains(columnName))
			{
				dependentValue = currentField.DataObject[columnName].ToString();
			}

			dependentValueField.Value = dependentValue;
			return dependentValueField;
		}

		private void AddDependentCompanyFields(ICollection<MultiIndexValueField> modifiableCollection)
		{
			// Takes the first field of the collection that is not a client field as the order key
			// and reads the order by that value as YearNumber. Only when that value is empty
			// does it read the client through the MANDANT_ID field. With neither value present,
			// twelve empty company fields are added.
			var orderIdField = modifiableCollection.FirstOrDefault(f => !DependentFieldsClient.Contains(f.PhysicalName));
			var clientIdField = modifiableCollection.FirstOrDefault(f => f.PhysicalName == Constants.Client.BackendInformation.Id);

			if (orderIdField != null && !string.IsNullOrEmpty(orderIdField.Value))
			{
				// These ReadSingle calls have no SysIndexState condition, unlike the reads in the
				// fill methods.
				var order = DataAccessOrder.ReadSingle(o => o.YearNumber == orderIdField.Value);
				AddCompanyInformationByOrder(order, modifiableCollection);
			} 
			else if (clientIdField != null && !string.IsNullOrEmpty(clientIdField.Value))
			{
				var client = DataAccessClient.ReadSingle(c => c.Identifier == clientIdField.Value);
				AddCompanyInformationByClient(client, modifiableCollection);
			}
			else
			{
				AddEmptyCompanyFields(modifiableCollection);
			}
		}

		private void AddEmptyCompanyFields(ICollection<MultiIndexValueField> modifiableCollection)
		{
			// Company names are not in the column map, so the display names come from
			// CompanyDisplayNames. The id values here are empty strings, whereas SetCompanyValues
			// writes "0" for a missing company.
			modifiableCollection.Add(CreateEmptyIndexValueField(Constants.Company.CompanyId, Constants.CompanyDisplayNames.CompanyId));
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

		private MultiIndexValueField SetCasefileFieldValueByDataBase(MultiIndexValueField currentField, MultiIndexValueField dependentField)
		{
			return dependentField;
		}

		private void AddDependentOrderFieldsForCasefile(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
		{
		}

		private void AddDependentClientFieldsForCasefile(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
		{

		}

		private void AddDependentCasefileFields(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
		{

		}

		private void AddDependentClientFields(MultiIndexValueField currentField, ICollection<MultiIndexValueField> modifiableCollection)
		{

		}

		/// <summary>
		/// A missing order, or an order without a client, only records a warning and adds no
		/// company fields at all. Otherwise the order's company is used when its Identifier is
		/// positive, together with the order's branch, subject group and cost centre. Failing that,
		/// the client's company is used if its Identifier is positive, else empty fields are added.
		/// For example, an order company with Identifier 0 and a client company with Identifier 7
		/// take the client path.
		/// </summary>
		private void AddCompanyInformationByOrder(IOrder order, ICollection<MultiIndexValueField> modifiableCollection)
		{
			if (order == null || order.Client == null)
				DmsRecorder.RecordWarning(Reasons.Navigation, FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO order/client found!");

			if (order != null && order.Client != null)
			{
				var orderCompany = order.Company;
				var orderBranch = order.Branch;
				var orderSubjectGroup = order.SubjectGroup;
				var orderCostCentre = order.CostCentre;

				if (orderCompany != null && orderCompany.Identifier > 0)
				{
					SetCompanyValues(modifiableCollection, orderCompany);
					SetBranchValues(modifiableCollection, orderBranch);
					SetSubjectGroupValues(modifiableCollection, orderSubjectGroup);
					SetCostCentreValues(modifiableCollection, orderCostCentre);
				}
				else
				{
					var client = order.Client;
					var invalidCompany = client.Company == null || (client.Company != null && client.Company.Identifier <= 0);
					if (!invalidCompany)
					{
						AddCompanyInformationByClient(client, modifiableCollection);
					}
					else
					{
						AddEmptyCompanyFields(modifiableCollection);
						DmsRecorder.RecordWarning(Reasons.Navigation, FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client/company found!");
					}
				}
			}
		}

		/// <summary>
		/// A null client records a warning and adds nothing. A client whose company is missing or
		/// has Identifier 0 or less still gets all twelve fields, with company id "0" and the rest
		/// empty. Cost centre is always empty on this path, because null is passed for it.
		/// </summary>
		private void AddCompanyInformationByClient(IClient client, ICollection<MultiIndexValueField> modifiableCollection)
		{
			if (client == null)
				DmsRecorder.RecordWarning(Reasons.Navigation, FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client found - no change to company information!");

			if (client != null)
			{
				ICompany clientCompany = null;
				IBranch clientBranch = null;
				ISubjectGroup clientSubjectGroup = null;

				var invalidCompany = client.Company == null || (client.Company != null && client.Company.Identifier <= 0);
				if (!invalidCompany)
				{
					clientCompany = client.Company;
					clientBranch = client.Branch;
					clientSubjectGroup = client.SubjectGroup;
				} 
				else
				{
					DmsRecorder.RecordWarning(Reasons.Navigation, FieldHandlersModule.DataAccessInformation, TraceCategory.Microparts, "NO client/company found - using empty company information!");
				}

				SetCompanyValues(modifiableCollection, clientCompany);
				SetBranchValues(modifiableCollection, clientBranch);
				SetSubjectGroupValues(modifiableCollection, clientSubjectGroup);
				SetCostCentreValues(modifiableCollection, null);
			}
		}

		/// <summary>
		/// Always adds exactly three fields: id, number and name. Four such calls make up the full
		/// company block of twelve. The id defaults to "0" while number and name default to empty
		/// strings.
		/// </summary>
		private static void SetCompanyValues(ICollection<MultiIndexValueField> modifiableCollection, ICompany company)
		{
			var companyId = "0";
			var companyNumber = string.Empty;
			var companyName = string.Empty;
			if (company != null)
			{
				companyId = Convert.ToString(company.Identifier);
				companyNumber = Convert.ToString(company.Number);
				companyName = Convert.ToString(company.Name);
			}


			var modifiableField1 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CompanyId,
				PhysicalName = Constants.Company.CompanyId,
				Value = companyId
			};

			var modifiableField2 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CompanyNumber,
				PhysicalName = Constants.Company.CompanyNumber,
				Value = companyNumber
			};

			var modifiableField3 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CompanyName,
				PhysicalName = Constants.Company.CompanyName,
				Value = Convert.ToString(companyName)
			};

			modifiableCollection.Add(modifiableField1);
			modifiableCollection.Add(modifiableField2);
			modifiableCollection.Add(modifiableField3);
		}

		/// <summary>
		/// Adds the three branch fields. Same pattern as SetCompanyValues, but every default,
		/// including the id, is an empty string.
		/// </summary>
		private static void SetBranchValues(ICollection<MultiIndexValueField> modifiableCollection, IBranch branch)
		{
			var branchId = string.Empty;
			var branchNumber = string.Empty;
			var branchName = string.Empty;
			if (branch != null)
			{
				branchId = Convert.ToString(branch.Identifier);
				branchNumber = Convert.ToString(branch.Number);
				branchName = Convert.ToString(branch.Name);
			}

			var modifiableField1 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.BranchId,
				PhysicalName = Constants.Company.BranchId,
				Value = Convert.ToString(branchId)
			};

			var modifiableField2 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.BranchNumber,
				PhysicalName = Constants.Company.BranchNumber,
				Value = Convert.ToString(branchNumber)
			};

			var modifiableField3 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.BranchName,
				PhysicalName = Constants.Company.BranchName,
				Value = Convert.ToString(branchName)
			};

			modifiableCollection.Add(modifiableField1);
			modifiableCollection.Add(modifiableField2);
			modifiableCollection.Add(modifiableField3);
		}

		/// <summary>
		/// Adds the three subject group fields, all defaulting to empty strings when subjectGroup
		/// is null.
		/// </summary>
		private static void SetSubjectGroupValues(ICollection<MultiIndexValueField> modifiableCollection, ISubjectGroup subjectGroup)
		{
			var subjectGroupId = string.Empty;
			var subjectGroupNumber = string.Empty;
			var subjectGroupName = string.Empty;
			if (subjectGroup != null)
			{
				subjectGroupId = Convert.ToString(subjectGroup.Identifier);
				subjectGroupNumber = Convert.ToString(subjectGroup.Number);
				subjectGroupName = Convert.ToString(subjectGroup.Name);
			}

			var modifiableField1 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.SubjectGroupId,
				PhysicalName = Constants.Company.SubjectGroupId,
				Value = Convert.ToString(subjectGroupId)
			};

			var modifiableField2 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.SubjectGroupNumber,
				PhysicalName = Constants.Company.SubjectGroupNumber,
				Value = Convert.ToString(subjectGroupNumber)
			};

			var modifiableField3 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.SubjectGroupName,
				PhysicalName = Constants.Company.SubjectGroupName,
				Value = Convert.ToString(subjectGroupName)
			};

			modifiableCollection.Add(modifiableField1);
			modifiableCollection.Add(modifiableField2);
			modifiableCollection.Add(modifiableField3);
		}

		/// <summary>
		/// Adds the three cost centre fields, all defaulting to empty strings when costCentre is
		/// null, as always happens on the client path.
		/// </summary>
		private static void SetCostCentreValues(ICollection<MultiIndexValueField> modifiableCollection, ICostCentre costCentre)
		{
			var costCentreId = string.Empty;
			var costCentreNumber = string.Empty;
			var costCentreName = string.Empty;
			if (costCentre != null)
			{
				costCentreId = Convert.ToString(costCentre.Identifier);
				costCentreNumber = Convert.ToString(costCentre.Number);
				costCentreName = Convert.ToString(costCentre.Name);
			}

			var modifiableField1 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CostCentreId,
				PhysicalName = Constants.Company.CostCentreId,
				Value = Convert.ToString(costCentreId)
			};

			var modifiableField2 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CostCentreNumber,
				PhysicalName = Constants.Company.CostCentreNumber,
				Value = Convert.ToString(costCentreNumber)
			};

			var modifiableField3 = new MultiIndexValueField
			{
				DisplayName = Constants.CompanyDisplayNames.CostCentreName,
				PhysicalName = Constants.Company.CostCentreName,
				Value =Convert.ToString(costCentreName)
			};

			modifiableCollection.Add(modifiableField1);
			modifiableCollection.Add(modifiableField2);
			modifiableCollection.Add(modifiableField3);
		}

		/// <summary>
		/// Client names always come first. The three scenario codes add the case-file names and
		/// then the order names; otherwise, a configuration for which IsMasterDataSystemEoComfort
		/// returns true adds the order names only.
		/// </summary>
		private IEnumerable<string> GetDependantFieldsByDmsScenario()
		{
			var dependantFields = new List<string>();
			var configService = WorkItem.Services.Get<IConfigurationService>();

			dependantFields.AddRange(DependentFieldsClient);
			if (SysTorderel.Scheme == Constants.DmsScenario.LawCenter ||
				SysTorderel.Scheme == Constants.DmsScenario.TaxCenter ||
				SysTorderel.Scheme == Constants.DmsScenario.TaxCenterWithoutProgverb)
			{
				dependantFields.AddRange(DependentFieldsCaseFile);
				dependantFields.AddRange(DependentFieldsOrder);
			}
			else if (configService.IsMasterDataSystemEoComfort())
			{
				dependantFields.AddRange(DependentFieldsOrder);
			}

			return dependantFields;
		}

		/// <summary>
		/// A client name field sorts by Name; every other client field sorts by the number's
		/// OrderByNumbering key.
		/// </summary>
		private IEnumerable<IClient> GetSortedClient(MultiIndexFieldEditingInfo editingInfo, IEnumerable<IClient> clients)
		{
			var fieldName = editingInfo.Field.PhysicalName;
			if (fieldName == Constants.Client.BackendInformation.Name)
				return clients.OrderBy(c => c.Name);

			return clients.OrderBy(c => c.Number.OrderByNumbering());
		}

		/// <summary>
		/// Orders are sorted by YearNumber, highest first, whatever the field; fieldName does not
		/// affect the result.
		/// </summary>
		private IEnumerable<IOrder> GetSortedOrder(MultiIndexFieldEditingInfo editingInfo, IEnumerable<IOrder> orders)
		{
			var fieldName = editingInfo.Field.PhysicalName;
			return orders.OrderByDescending(o => o.YearNumber);
		}

		private IEnumerable<ICaseFile> GetSortedCaseFile(MultiIndexFieldEditingInfo editingInfo, IEnumerable<ICaseFile> casefiles)
		{
			var fieldName = editingInfo.Field.PhysicalName;
			return casefiles.OrderBy(c => c.CaseFileReference.Number);
		}

		/// <summary>
		/// Physical field names, DataTable names and display labels. The TableInformation names
		/// must stay consistent between table creation, row filling and
		/// PhysicalNameToColumnNameMapping.
		/// </summary>
		private static class Constants
		{
			/// <summary>
			/// Upper bound on SysIndexState: only records strictly below it are read.
			/// </summary>
			internal const int MaxIndexState = 65000;

			internal static class DmsScenario
			{
				/// <summary>
				/// Compared with SysTorderel.Scheme in GetDependantFieldsByDmsScenario.
				/// </summary>
				internal const string LawCenter = "02_RA";
				internal const string TaxCenter = "03_STB_RA_MIT_PROGVERB";
				internal const string TaxCenterWithoutProgverb = "04_STB_RA_OHNE_PROGVERB";
			}

			internal static class Client
			{
				internal static class BackendInformation
				{
					/// <summary>
					/// Physical names of the client fields, as they appear in the keys of
					/// valueFields and in each field's PhysicalName.
					/// </summary>
					internal const string Id = "MANDANT_ID";
					internal const string Number = "MANDANT_NR";
					internal const string Name = "MANDANT_BEZ";
					internal const string Group = "MANDANT_GRUPPE";
				}

				internal static class TableInformation
				{
					internal const string TableName = "Client";

					internal const string NumberColumn = "Mandantennummer";
					internal const string NameColumn = "Mandantenbezeichnung";
					internal const string GroupColumn = "Mandantengruppe";
					internal const string IdColumn = "Mandanten-Id";
				}
			}

			internal static class Casefile
			{
				internal static class DisplayNames
				{
					internal const string MainClerk = "Sachbearbeiter Name";
					internal const string MainClerkNumber = "Sachbearbeiter Nummer";
					internal const string Partner = "Partner";
					internal const string UnitName = "Referat";
					internal const string RegisterNumber = "Registernummer";
					internal const string ProjectNumber = "Projektnummer";
				}

				internal static class TableInformation
				{
					internal const string TableName = "Casefile";

					internal const string GuidColumn = "Akten-Id";
					internal const string NumberColumn = "Aktennummer";
					internal const string ReferenceNumberColumn = "Aktenzeichen";
					internal const string DescriptionColumn = "Rubrum";
				}
			}

			internal static class Order
			{
				internal static class TableInformation
				{
					internal const string TableName = "Order";

					internal const string NumberColumn = "Auftragsnummer";
					internal const string NameColumn = "Auftragsbezeichnung";
				}
			}

			internal static class Company
			{
				/// <summary>
				/// Physical names of the company, branch, subject group and cost centre fields;
				/// every one of them is in InvisibleFields.
				/// </summary>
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

			internal static class CompanyDisplayNames
			{
				/// <summary>
				/// Labels shown for those fields, used by the Set helpers and by
				/// AddEmptyCompanyFields.
				/// </summary>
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
	}
}
