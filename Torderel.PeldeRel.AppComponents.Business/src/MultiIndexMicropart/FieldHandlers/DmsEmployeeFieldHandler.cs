/*
 * Builds the selection list for the employee number, employee name and client number fields in the
 * multi-index dialog, and keeps the number and name fields paired. Every editing-info entry point
 * first adds a three-column table to the editing info's dataset and then fills it. When the
 * employee count is at most 100 it fills one row per active employee; on forced browsing it fills
 * only the single employee picked through a search. GetValueFieldGroup puts the edited field into
 * a group and, through a lookup table of dependent actions, adds the paired field with a value
 * copied from the chosen row. The data-access object and the three lookup dictionaries are created
 * lazily on first use and cached for the handler's lifetime.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    /// <summary>
    /// represents the handler for employee-fields
    /// so a list of values is shown in the  multi-index-dialog
    /// </summary>
    public sealed class DmsEmployeeFieldHandler : DmsBrowseBaseFieldHandler, IMultiIndexFieldHandler, IMultiIndexBrowsableFieldHandler
    {
        #region field

        /// <summary>
        /// represents the employee data-access
        /// </summary>
        private IDmsDataModelAccess<IEmployee> _dataAccessEmployee;

        /// <summary>
        /// represents the map from fields to group-names
        /// </summary>
        private Dictionary<string, string> _fieldToGroupNameMapping;

        /// <summary>
        /// represents the employee-table-name constant
        /// </summary>
        private const string EmployeeTable = "Employee";

        /// <summary>
        /// represents the map from physical-name to column-name of dataset
        /// </summary>
        private Dictionary<string, string> _physicalNameToColumnNameMapping;

        /// <summary>
        /// represents the map for dependent fields
        /// </summary>
        private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> _dependentFieldsAction;

        /// <summary>
        /// represents the number constant
        /// </summary>
        private const string NumberColumn = "Nummer";

        /// <summary>
        /// represents the name constant
        /// </summary>
        private const string NameColumn = "Name";

        /// <summary>
        /// represents the client-number constant
        /// </summary>
        private const string EmployeeClientNumberColumn = "Mandantennummer";

        /// <summary>
        /// represents the employee number field name constant
        /// </summary>
        private const string EmployeeNumber = "PERSONAL_NR";

        /// <summary>
        /// represents the employee name field name constant
        /// </summary>
        private const string EmployeeName = "PERSONAL_NAME";

        /// <summary>
        /// represents the employee client number field name constant
        /// </summary>
        private const string EmployeeClientNumber = "MANDANT_NR";

        #endregion

        #region method

        /// <summary>
        /// Fills the editing info with the ordinary employee list: it creates the table, loads rows
        /// through FillEmployeeData without forcing a search, and marks the list as set.
        /// </summary>
        public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardEditingInfo(editingInfo);

            // recorder.
            using (
                var recorder = DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldGetInitialEditingInfo,
                    editingInfo.Field.PhysicalName,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // standard-initalization.
                InitializeEmployeeTable(editingInfo);

                // employee data
                this.FillEmployeeData(editingInfo);
                // The display column is chosen by field, so PERSONAL_NR shows "Nummer" and
                // PERSONAL_NAME shows "Name"; a physical name outside the three mapped fields
                // makes this lookup throw KeyNotFoundException.
                editingInfo.ListSet = true;
                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                recorder.RecordInformation("list from data-access employee!");
            }
        }

        /// <summary>
        /// Returns the group for the edited field. The group starts with that field and is then
        /// extended by its dependent-field action, so number and name travel together.
        /// </summary>
        public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardCurrentField(currentField);

            MultiIndexValueFieldGroup
            resultGroup;

            // recorder.
            using (
                DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldGetValueFieldGroup,
                    currentField.PhysicalName,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // work.
                resultGroup = this.ResultValueFieldGroupFromCurrentField(currentField);
                if (resultGroup != null)
                {
                    // This step appends the paired field to the group's ValueFields, and so it
                    // depends on that list being modifiable.
                    AddDependentFieldsToGroup(resultGroup, valueFields);
                }
                else
                {
                    var
                    errorText = string.Format(CultureInfo.CurrentCulture, "value-field-group is <null> for {0}", currentField.PhysicalName);
                    DmsRecorder.RecordError(Reasons.NeededForTracingBugAnalysis, OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldGetValueFieldGroup, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", errorText);
                    // The error is recorded before the throw, so the trace holds the field's
                    // physical name even if the caller handles the exception.
                    throw new DmsAppComponentsBusinessException(errorText);
                }
            }
            return resultGroup;
        }

        /// <summary>
        /// Same sequence as GetInitialEditingInfo, but forceBrowsing makes the search run whatever
        /// the employee count, so the list ends up with at most one row.
        /// </summary>
        public void GetInitialEditingInfoByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardEditingInfo(editingInfo);

            // recorder.
            using (
                var recorder = DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldGetInitialEditingInfo,
                    editingInfo.Field.PhysicalName,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // standard-initalization.
                InitializeEmployeeTable(editingInfo);

                // employee data (forced browsing)
                this.FillEmployeeData(editingInfo, forceBrowsing: true);
                // If the search yields no employee the table stays empty, but ListSet is still
                // true, so an empty list is reported as set.
                editingInfo.ListSet = true;
                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                recorder.RecordInformation("list from data-access employee!");
            }
        }

        /// <summary>
        /// Rebuilds the editing info in ordinary mode after browsing: the list again follows the
        /// 100-entry threshold, with no search forced.
        /// </summary>
        public void ResetInitialEditingInfoForBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardEditingInfo(editingInfo);

            // recorder.
            using (
                var recorder = DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldGetInitialEditingInfo,
                    editingInfo.Field.PhysicalName,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // standard-initalization.
                InitializeEmployeeTable(editingInfo);

                // employee data
                this.FillEmployeeData(editingInfo);
                editingInfo.ListSet = true;
                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];
                recorder.RecordInformation("list from data-access employee!");
            }
        }

        /// <summary>
        /// Adds the "Employee" table with the Name, Nummer and Mandantennummer columns.
        /// FillEmployeeData and the DisplayMember lookup rely on these exact column names.
        /// </summary>
        private static void InitializeEmployeeTable(MultiIndexFieldEditingInfo editingInfo)
        {
            // The dataset must not already contain a table named "Employee", because
            // DataTableCollection.Add throws DuplicateNameException for a second table of the same
            // name.
            editingInfo.ListOfValues.Tables.Add(EmployeeTable);
            // The columns go onto Tables[0], so the new table is only the one configured if the
            // dataset was empty before this call; otherwise they land on whatever table came
            // first.
            editingInfo.ListOfValues.Tables[0].Columns.Add(NameColumn);
            editingInfo.ListOfValues.Tables[0].Columns.Add(NumberColumn);
            editingInfo.ListOfValues.Tables[0].Columns.Add(EmployeeClientNumberColumn);
        }

        /// <summary>
        /// Loads employees into Tables[0] of the editing info, which InitializeEmployeeTable must
        /// have set up first.
        /// </summary>
        private void FillEmployeeData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
        {
            // The full list is used only for small sets and only without forcing. For example, a
            // count of 100 lists every active employee, while a count of 101 without forceBrowsing
            // leaves the table without rows.
            if (this.GetCountForDto<IEmployee>() <= 100 && !forceBrowsing)
            {
                // Rows are sorted by name, then number, then client number, so employees with the
                // same name are listed in number order.
                foreach (var
                         emp in
                             this.Employees.OrderBy(t => t.Name).ThenBy(t => t.Number).ThenBy(t => t.Client?.Number))
                {
                    var
                    row = editingInfo.ListOfValues.Tables[0].NewRow();
                    row[NumberColumn] = emp.Number;
                    row[NameColumn] = emp.Name;
                    // An employee without a client gets a null client number here, because of the
                    // null-conditional access.
                    row[EmployeeClientNumberColumn] = emp.Client?.Number;
                    editingInfo.ListOfValues.Tables[0].Rows.Add(row);
                }
            }
            else
            {
                // atomic-access-count exceeded => browse-by-search
                if (forceBrowsing)
                {
                    // The browse call receives 100 as its limit. A row is added only when the
                    // result is an IEmployee; any other result, including null, leaves the table
                    // empty.
                    if (this.GetDtoByBrowsing(typeof(IEmployee), 100) is IEmployee emp)
                    {
                        var row = editingInfo.ListOfValues.Tables[0].NewRow();
                        row[NumberColumn] = emp.Number;
                        row[NameColumn] = emp.Name;
                        row[EmployeeClientNumberColumn] = emp.Client?.Number;
                        editingInfo.ListOfValues.Tables[0].Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// represents the data-access for employees
        /// </summary>
        private IDmsDataModelAccess<IEmployee> DataAccessEmployee
        {
            // The data-access object is created on the first read and reused afterwards, so the
            // service lookup happens once per handler instance.
            get
            {
                if (this._dataAccessEmployee == null)
                {
                    // Resolves the data-access service from the WorkItem's service collection; it
                    // must be registered there before the first employee read.
                    var dmsDataAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>();
                    this._dataAccessEmployee = dmsDataAccessService.AsDataModelAccess<IEmployee>();
                }

                return this._dataAccessEmployee;
            }
        }

        /// <summary>
        /// represents the employees which will be active and accessible
        /// </summary>
        private IEnumerable<IEmployee> Employees
        {
            get
            {
                // Only employees whose SysIndexState is below 65000 are returned. Each use of this
                // property issues a new Read call with that filter.
                return this.DataAccessEmployee.Read(emp => emp.SysIndexState < 65000);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsEmployeeFieldHandler"/> class.
        /// </summary>
        public DmsEmployeeFieldHandler()
        {
        }

        /// <summary>
        /// represents the map from field-names to group-names
        /// </summary>
        private IReadOnlyDictionary<string, string> FieldToGroupNameMapping
        {
            get
            {
                // Number and name both map to "Arbeitnehmer", so both fields get the same group
                // name; the client number field has no entry and falls back in
                // SetGroupNameFromCurrentField.
                return this._fieldToGroupNameMapping ?? (this._fieldToGroupNameMapping =
                           new Dictionary<string, string> { { EmployeeNumber, "Arbeitnehmer" }, { EmployeeName, "Arbeitnehmer" } });
            }
        }

        /// <summary>
        /// represents the map from physical-name to column-name of dataset
        /// </summary>
        private IReadOnlyDictionary<string, string> PhysicalNameToColumnNameMapping
        {
            get
            {
                // Links each of the three field names to its column in the employee table.
                // DisplayMember uses it, and a field missing from it cannot be edited through this
                // handler.
                return this._physicalNameToColumnNameMapping ?? (this._physicalNameToColumnNameMapping =
                           new Dictionary<string, string> { { EmployeeNumber, NumberColumn }, { EmployeeName, NameColumn }, { EmployeeClientNumber, EmployeeClientNumberColumn } });
            }
        }

        /// <summary>
        /// represents the result-value-field for a given field
        /// </summary>
        /// <param name="currentField">represents the current field</param>
        /// <returns>the result-value-field-group</returns>
        private MultiIndexValueFieldGroup ResultValueFieldGroupFromCurrentField(MultiIndexValueField currentField)
        {
            // guards.
            this.GuardCurrentField(currentField);

            MultiIndexValueFieldGroup
            resultGroup;

            // recorder.
            using (
                DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldMakeResultValueFieldGroupFromCurrentField,
                    currentField.PhysicalName,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // ValueFields is created as a List holding only the current field; the dependent
                // actions later cast it to ICollection and add to it.
                resultGroup = new MultiIndexValueFieldGroup { GroupName = this.SetGroupNameFromCurrentField(currentField), ValueFields = new List<MultiIndexValueField> { currentField } };
            }

            return resultGroup;
        }

        /// <summary>
        /// represents the set-group-name-from-current-field-method
        /// </summary>
        /// <param name="currentField">represents the current field</param>
        /// <returns>the group-name</returns>
        private string SetGroupNameFromCurrentField(MultiIndexValueField currentField)
        {
            // guards.
            this.GuardCurrentField(currentField);

            string
            retGroupName;

            // A field with no mapping, such as MANDANT_NR, gets the placeholder group name "<keine
            // Angabe>" instead of failing.
            if (this.FieldToGroupNameMapping.ContainsKey(currentField.PhysicalName))
            {
                retGroupName = this.FieldToGroupNameMapping[currentField.PhysicalName];
            }
            else
            {
                retGroupName = "<keine Angabe>";
            }

            return retGroupName;
        }

        /// <summary>
        /// represents the add-dependent-fields-method
        /// </summary>
        /// <param name="resultGroup">represents the result-value-field-group</param>
        /// <param name="valueFields">represents the dependent value-fields</param>
        private void AddDependentFieldsToGroup(MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            // recorder.
            using (
                var recorder = DmsRecorder.RecordScope(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsToGroup,
                    null,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    this))
            {
                // First() throws InvalidOperationException if ValueFields is empty. The group
                // built by ResultValueFieldGroupFromCurrentField always holds the current field at
                // index 0.
                var
                currentField = resultGroup.ValueFields.First();
                if (currentField == null)
                {
                    DmsRecorder.RecordError(
                        Reasons.NeededForTracingBugAnalysis,
                        OpCodes.MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsToGroup,
                        "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                        "current field is <null>!");

                    throw new DmsAppComponentsBusinessException("current field is <null>!");
                }

                // The action is chosen by the edited field: PERSONAL_NR fills the name field and
                // PERSONAL_NAME fills the number field. Any other field, such as the client
                // number, is only traced and the group keeps its single field.
                if (this.DependentFieldsAction.ContainsKey(currentField.PhysicalName))
                {
                    // valid dependent-field
                    // method which will be executed on key
                    this.DependentFieldsAction[currentField.PhysicalName](currentField, resultGroup, valueFields);
                }
                else
                {
                    // dependent-key NOT found => nothing-to-do!
                    recorder.RecordInformation("dependent-action NOT found for {0}", currentField.PhysicalName);
                }
            }
        }

        /// <summary>
        /// represents the dependent-fields-action
        /// </summary>
        private IReadOnlyDictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>> DependentFieldsAction
        {
            get
            {
                // Lazily builds the dispatch table that pairs each of the two linked fields with
                // the method that fills its counterpart; the delegates are bound to this handler
                // instance.
                return this._dependentFieldsAction ??
                       (this._dependentFieldsAction =
                           new Dictionary<string, Action<MultiIndexValueField, MultiIndexValueFieldGroup, IReadOnlyDictionary<string, MultiIndexValueField>>>
                           {
                               { EmployeeNumber, this.AddDependentFieldNumber },
                               { EmployeeName, this.AddDependentFieldName }
                           });
            }
        }

        /// <summary>
        /// Runs when the employee number was chosen. It looks up the PERSONAL_NAME field among the
        /// dialog's value fields, sets it to the chosen row's name and appends it to the group.
        /// </summary>
        private void AddDependentFieldNumber(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardCurrentField(currentField);
            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            // The group's value list must accept Add; if ValueFields is not an ICollection, an
            // ArgumentException is thrown before any field is changed.
            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> valueFieldsCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            // seek dependent field
            var
            addField = GetDependentField(EmployeeName, valueFields);
            // When the dialog has no name field, the group keeps only the number field and a
            // warning is recorded.
            if (addField != null)
            {
                // store value
                if (currentField.DataObject != null)
                {
                    // Copies the name from the chosen row. For example, choosing the row with
                    // Nummer "4711" and Name "Huber" sets the name field to "Huber".
                    addField.Value = currentField.DataObject[NameColumn].ToString();
                }
                else
                {
                    // With no chosen row the counterpart is cleared rather than left with its
                    // earlier value.
                    addField.Value = string.Empty;
                }

                // After this call the group holds the number field and then the name field, in
                // that order.
                valueFieldsCollection.Add(addField);
            }
            else
            {
                // NO dependent dialog-key-field => nothing-to-do!
                DmsRecorder.RecordWarning(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldAddDependentFields,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    "NO field!");
            }
        }

        /// <summary>
        /// Mirror of AddDependentFieldNumber: when the employee name was chosen, it fills the
        /// PERSONAL_NR field from the chosen row's number and appends it to the group.
        /// </summary>
        private void AddDependentFieldName(MultiIndexValueField currentField, MultiIndexValueFieldGroup resultGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // guards.
            this.GuardCurrentField(currentField);
            if (resultGroup == null)
            {
                throw new ArgumentNullException(nameof(resultGroup), "NO result-group given!");
            }

            if (!(resultGroup.ValueFields is ICollection<MultiIndexValueField> valueFieldsCollection))
            {
                throw new ArgumentException("value-fields-collection NOT modifiable");
            }

            // seek dependent field
            var
            addField = GetDependentField(EmployeeNumber, valueFields);
            if (addField != null)
            {
                // store value
                if (currentField.DataObject != null)
                {
                    // Takes the number column of the chosen row and stores its string form, so the
                    // paired number field always holds text.
                    addField.Value = currentField.DataObject[NumberColumn].ToString();
                }
                else
                {
                    addField.Value = string.Empty;
                }

                // The group then holds the name field followed by the number field, so the order
                // follows which field the user edited.
                valueFieldsCollection.Add(addField);
            }
            else
            {
                // NO dependent dialog-key-field => nothing-to-do!
                DmsRecorder.RecordWarning(
                    Reasons.NeededForTracingNormalUserTriggeredOperation,
                    OpCodes.MultiIndexDialog.FieldHandlersModule.EmployeeFieldAddDependentFields,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    "NO field!");
            }
        }

        #endregion
    }
}
