/*
 * Loads the company article list into a combo-box table and links the article number and article
 * name fields so that picking one fills the other. GetInitialEditingInfo reads every commodity
 * through the data-access service and writes them into one table of editingInfo.ListOfValues,
 * sorted by the field being edited. It then uses the physical-name-to-column map to choose which
 * column the combo box shows. After a pick, GetValueFieldGroup builds a replacement group that
 * holds the picked field and, depending on which field was picked, appends the other field and the
 * id as dependent fields. Those dependent fields take their values from currentField.DataObject,
 * indexed by the same column names that FillCommodityData creates, so both sides must use the same
 * column constants.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;

    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.PeldeRel.Shared.Saperion.Interfaces;

    /// <summary>
    /// This class handles two dependent multi-indizes: 
    /// 1. the commodity number --and--
    /// 2. the commodity name
    /// </summary>
    public sealed class DmsCommodityFieldHandler : DmsBaseFieldHandler, IMultiIndexFieldHandler
    {
        // Mapping empty slot in workspace index card to query result name
        // this table name must be specified in the datamodel associated with the workspace index card.
        private const string TableName = "CommodityTable";

        // columns mapped by the corporate micropart...
        private const string ColumnCommodityId = "ArtikelId";                 // Id of the commodity
        /// <summary>
        /// Column names in the list table; AddDependentField also uses them as the DisplayName of
        /// the dependent fields it creates and as the key into currentField.DataObject.
        /// </summary>
        private const string ColumnCommodityNumber = "Artikel-Nr.";           // commodity number
        private const string ColumnCommodityName = "Artikel-Bez.";            // name
        
        /// <summary>
        /// Physical names of the workspace index fields, used as the switch keys in
        /// GetValueFieldGroup and GetSortedCompanyCommodities.
        /// </summary>
        private const string FieldCommodityNumber = "ARTIKEL_NR";
        private const string FieldCommodityName = "ARTIKEL_BEZ";
        /// <summary>
        /// The id field is never a switch case, so it is only ever filled as a dependent field of
        /// the number or name field.
        /// </summary>
        private const string FieldCommodityId = "ARTIKEL_ID" ;

        /// <summary>
        /// holds mapping names
        /// </summary>
        private Dictionary<string, string> _physicalNameToColumnNameMapping;

        /// <summary>
        /// Maps each physical field name to the list-table column it reads, e.g. "ARTIKEL_BEZ" to
        /// "Artikel-Bez."; it is used only to pick the DisplayMember.
        /// </summary>
        private IReadOnlyDictionary<string, string> PhysicalNameToColumnNameMapping
        {
            get
            { 
                // Built on first read and reused afterwards, because the assignment inside the
                // null-coalescing expression stores the new dictionary in the field.
                return this._physicalNameToColumnNameMapping ?? (this._physicalNameToColumnNameMapping = new Dictionary<string, string> { { FieldCommodityNumber, ColumnCommodityNumber }, { FieldCommodityName, ColumnCommodityName }, { FieldCommodityId , ColumnCommodityId } }); 
            }
        }

        /// <summary>
        /// Fill the ListOfValues for the current field (number or name of commodity)
        /// </summary>
        /// <param name="editingInfo">the editing information as provided by the DMS core</param>
        /// <param name="valueFields">a mapping from workspace index physical name to already provided value</param>
        public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Runs before the recorder scope, because opening the scope reads
            // editingInfo.Field.PhysicalName.
            GuardEditingInfo(editingInfo);

            using (var scope = DmsRecorder.RecordScope(
                Reasons.FunctionEntry,
                Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.CommodityGetInitialEditingInfo,
                editingInfo.Field.PhysicalName))
            {
                // Filling comes first, and the rows are sorted by the same field whose column
                // becomes the DisplayMember. For example, editing ARTIKEL_NR gives rows ordered by
                // Number and shows the "Artikel-Nr." column. A physical name missing from the map
                // fails at the dictionary lookup only after the list is already filled.
                FillCommodityData(editingInfo);

                // define the column that should be displayed in the combo box
                editingInfo.DisplayMember = PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];

                // Recorded only when both the fill and the lookup finished without throwing.
                scope.RecordInformation("editing info OK");
            }
        }

        /// <summary>
        /// Called if a multi-index has been filled. Provides dependent field operation processing. 
        /// </summary>
        /// <param name="currentField">the field on which the last user interaction occurred</param>
        /// <param name="valueFields">a mapping from workspace index physical name to already provided value</param>
        /// <returns>new field group or null</returns>
        public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Runs before the scope opens, because the scope reads currentField.PhysicalName.
            GuardCurrentField(currentField);

            using (var scope = DmsRecorder.RecordScope(
                Reasons.FunctionEntry,
                Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.CommodityGetValueFieldGroup,
                currentField.PhysicalName))
            {
                // The group starts with only the current field; the strategies below add the
                // dependent fields to its list.
                var fieldGroup = CreateNewFieldGroup(currentField, valueFields);

                // ARTIKEL_ID and any other name fall to the default branch, which leaves the group
                // holding only the current field.
                switch (currentField.PhysicalName)
                {
                    case FieldCommodityNumber:
                        ExecuteCommodityNumberStrategy(currentField, fieldGroup, valueFields);
                        break;
                    case FieldCommodityName:
                        ExecuteCommodityNameStrategy(currentField, fieldGroup, valueFields);
                        break;
                    default:
                        // The unknown field is only logged and nothing is thrown, so the caller
                        // still gets the one-field group.
                        scope.RecordInformation("ERROR: no strategy for this field", currentField.PhysicalName);
                        break;
                }

                // Every branch reaches this return with the group from CreateNewFieldGroup.
                return fieldGroup;
            }
        }

        /// <summary>
        /// read data from Saperion using the data-model defined in the related workspace index card 
        /// and fill them into the editing info object
        /// </summary>
        /// <param name="editingInfo">editing information</param>
        private void FillCommodityData(MultiIndexFieldEditingInfo editingInfo)
        {
            using (var scope = DmsRecorder.RecordScope(
                  Reasons.FunctionEntry,
                  Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.FillCommodityData))
            {
                try
                {
                    // A null service becomes an ArgumentException here, which then passes through
                    // the catch below like any other failure.
                    var queryService = DataAccessService.AsDataModelAccess<ICompanyCommodity>();

                    if (queryService == null)
                    {
                        throw new ArgumentException("commodity-data-access is <null>!");
                    }

                    // Read's result is enumerated only by the sorted foreach below, so any error
                    // while reading surfaces inside this try.
                    IEnumerable<ICompanyCommodity> companyCommodities = queryService.Read();

                    editingInfo.ListOfValues.Clear();
                    editingInfo.ListOfValues.Tables.Add(TableName);
                    // Columns.Add(string) creates string columns, so the Identifier, Description
                    // and Number values are stored as strings.
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnCommodityId);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnCommodityName);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnCommodityNumber);

                    // Rows are appended in sorted order, so the combo-box order follows the field
                    // being edited.
                    foreach (var commodity in GetSortedCompanyCommodities(editingInfo, companyCommodities))
                    {
                        var currentRow = editingInfo.ListOfValues.Tables[TableName].NewRow();
                        currentRow[ColumnCommodityId] = commodity.Identifier;
                        currentRow[ColumnCommodityName] = commodity.Description;
                        currentRow[ColumnCommodityNumber] = commodity.Number;
                        editingInfo.ListOfValues.Tables[TableName].Rows.Add(currentRow);
                    }

                    // Set only after every row is added, so a failure while filling leaves the
                    // flag untouched.
                    editingInfo.ListSet = true;

                    scope.RecordInformation("commodity dataset created");
                }
                catch (Exception e)
                {
                    // Exceptions for which IsSystemException returns true are rethrown at once,
                    // before anything is recorded.
                    if (e.IsSystemException())
                    {
                        throw;
                    }

                    // Any other failure is recorded once here, whether it is rethrown or wrapped
                    // below.
                    DmsRecorder.RecordError(
                        Reasons.ApplicationException,
                        Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.FillCommodityData, e);

                    // Rethrowing keeps the stack trace and message of a business exception that
                    // was already raised deeper down.
                    if (e.IsOfType<DmsAppComponentsBusinessException>())
                    {
                        // do not change exception reported by inner function
                        throw;
                    }

                    // Other failures, such as the null-service ArgumentException, are wrapped with
                    // the original as the inner exception.
                    throw new DmsAppComponentsBusinessException("Error first level: commodity", e);
                }
            }
        }

        /// <summary>
        /// Field group will contain the current field (wait for user input there)
        /// </summary>
        /// <param name="currentField">the field on which the last user interaction occurred</param>
        /// <param name="valueFields">a mapping from workspace index physical name to already provided value</param>
        /// <returns>the newly created field group</returns>
        private MultiIndexValueFieldGroup CreateNewFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Guards again because this method is also reachable independently of
            // GetValueFieldGroup's own check.
            GuardCurrentField(currentField);

            using (var scope = DmsRecorder.RecordScope(
                  Reasons.FunctionEntry,
                  Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.CreateNewFieldCommodityGroup,
                  currentField.PhysicalName))
            {
                // new field group - this is needed to hide dependent field later
                 var valueFieldGroup = new MultiIndexValueFieldGroup
                 {
                     GroupName = TableName,
                 };

                // A List is used because AddDependentField casts ValueFields to ICollection and
                // throws if the cast fails.
                var valueFieldGroups = new List<MultiIndexValueField> { currentField };

                valueFieldGroup.ValueFields = valueFieldGroups;

                valueFieldGroup.ReplaceExistingGroup = true;                     // otherwise the additional field would appear as additional spinner in the same row

                return valueFieldGroup;
            }
        }

        /// <summary>
        /// Create a field that is view as hidden - get added to other fields being displayed
        /// </summary>
        /// <param name="physicalFieldName">the current multi-indexes physical name (number or description here)</param>
        /// <param name="columnName">the other column name (name or number here)</param>
        /// <param name="currentField">the one we are just editing - needed to get additional information (not always provided for dependent fields)</param>
        /// <param name="fieldGroup">the group to be altered</param>
        /// <param name="valueFields">the value fields for reference</param>
        private void AddDependentField(string physicalFieldName, string columnName, MultiIndexValueField currentField, MultiIndexValueFieldGroup fieldGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            GuardCurrentField(currentField);

            using (var scope = DmsRecorder.RecordScope(
                Reasons.FunctionEntry,
                Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.AddDependentCommodityField,
                physicalFieldName))
            {
                // These checks run inside the scope, so the scope is opened, and its entry
                // recorded, before a bad argument throws.
                if (String.IsNullOrWhiteSpace(physicalFieldName))
                {
                    throw new ArgumentException("physical field name is <<null>> or empty");
                }

                if (String.IsNullOrWhiteSpace(columnName))
                {
                    throw new ArgumentException("column name is <<null>> or empty");
                }

                if (fieldGroup == null)
                {
                    throw new ArgumentException("field group is <<null>>");
                }

                // The group's field list must be modifiable; groups from CreateNewFieldGroup
                // always hold a List, so the cast succeeds for them.
                var groupFields = fieldGroup.ValueFields as ICollection<MultiIndexValueField>;

                if (groupFields == null)
                {
                    throw new ArgumentException("value-fields-collection NOT modifiable");
                }
                else
                {
                    // check if field already exists and use that field's info
                    var dependentField = GetDependentField(physicalFieldName, valueFields);

                    // When no existing field matches, a hidden field is created whose DisplayName
                    // is the column name, e.g. "Artikel-Bez.". A reused field keeps its own Hidden
                    // and DisplayName.
                    if (dependentField == null)
                    {
                        // create dependent new dependent field
                        dependentField = new MultiIndexValueField
                        {
                            Hidden = true, // Hide the dependant field
                            PhysicalName = physicalFieldName,
                            DisplayName = columnName
                        };

                        scope.RecordInformation(String.Format("field created : '{0}'", physicalFieldName));
                    }

                    // fill the name with preselection value - if we have a selection in the first combobox
                    if (dependentField.ValueObject == null)
                    {
                        // A null ValueObject is replaced first so that the ToString call in the
                        // next check cannot throw.
                        dependentField.ValueObject = String.Empty;
                    }

                    // Kernel bug: ValueObject is being set to '< leeren >'.
                    if (dependentField.ValueObject.ToString() == "< leeren >")
                    {
                        // In this case both values are cleared even when the current field has a
                        // selected row in DataObject.
                        dependentField.ValueObject = String.Empty;
                        dependentField.Value = String.Empty;
                    }
                    else if (currentField.DataObject != null)
                    {
                        // Copies the matching column of the current selection. For example, after
                        // a number pick the name strategy passes "Artikel-Bez.", so the dependent
                        // name field receives that row's description. Value and ValueObject both
                        // get the string form.
                        dependentField.ValueObject = currentField.DataObject[columnName].ToString();
                        dependentField.Value = currentField.DataObject[columnName].ToString();
                    }
                    else
                    {
                        // With no selection on the current field, the dependent field is emptied
                        // rather than left with an older value.
                        dependentField.ValueObject = String.Empty;
                        dependentField.Value = String.Empty;
                    }

                    // Fields are appended after the current field, giving the group order: current
                    // field, other field, id.
                    groupFields.Add(dependentField);
                }
            }
        }

        /// <summary>
        /// currently selected value is a commodity-number
        /// </summary>
        /// <param name="currentField">the one we are just editing - needed to get additional information (not always provided for dependent fields)</param>
        /// <param name="fieldGroup">the group to be filled</param>
        /// <param name="valueFields">the value fields for reference</param>
        private void ExecuteCommodityNumberStrategy(MultiIndexValueField currentField, MultiIndexValueFieldGroup fieldGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // The scope reads fieldGroup.GroupName, which is the table name set in
            // CreateNewFieldGroup.
            using (var scope = DmsRecorder.RecordScope(
                Reasons.FunctionEntry,
                Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.ExecuteCommodityNumberStrategy,
                fieldGroup.GroupName))
            {
                // get current selected commodity
                // --- is already in data-object ...

                // -- based on that information fill dependent field (I.E. Commodity-Name or -Id)
                AddDependentField(FieldCommodityName, ColumnCommodityName, currentField, fieldGroup, valueFields);

                // -- also copy the commodityId for later checkin step
                AddDependentField(FieldCommodityId, ColumnCommodityId, currentField, fieldGroup, valueFields);

                // Reached only if both AddDependentField calls returned without throwing.
                scope.RecordInformation("dependent fields added for CommodityNumber strategy");
            }
        }

        /// <summary>
        /// currently selected value is a commodity-name
        /// </summary>
        /// <param name="currentField">the one we are just editing - needed to get additional information (not always provided for dependent fields)</param>
        /// <param name="fieldGroup">the group to be filled</param>
        /// <param name="valueFields">the value fields for reference</param>
        private void ExecuteCommodityNameStrategy(MultiIndexValueField currentField, MultiIndexValueFieldGroup fieldGroup, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Mirrors the number strategy with the roles swapped: here the number and id are
            // copied from the name selection.
            using (var scope = DmsRecorder.RecordScope(
                Reasons.FunctionEntry,
                Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog.CorporateFieldHandlersModule.ExecuteCommodityNameStrategy,
                fieldGroup.GroupName))
            {
                // get current selected commodity
                // --- is already in data-object ...

                // -- based on that information fill dependent field (I.E. Commodity-Number or -Id)
                AddDependentField(FieldCommodityNumber, ColumnCommodityNumber, currentField, fieldGroup, valueFields);

                // -- also copy the commodityId for later checkin step
                AddDependentField(FieldCommodityId, ColumnCommodityId, currentField, fieldGroup, valueFields);

                // Reached only if both dependent fields were added.
                scope.RecordInformation("dependent fields added for CommodityName strategy");
            }
        }

        /// <summary>
        /// Resort the list according to selected field
        /// </summary>
        /// <param name="editingInfo">to evaluate the currently selected field</param>
        /// <param name="commodities">the currently selected items</param>
        /// <returns>the newly sorted commodities</returns>
        private IEnumerable<ICompanyCommodity> GetSortedCompanyCommodities(MultiIndexFieldEditingInfo editingInfo, IEnumerable<ICompanyCommodity> commodities)
        {
            // The sort key follows the field being edited, so each combo box lists its entries in
            // order of the values it displays.
            switch (editingInfo.Field.PhysicalName)
            {
                case FieldCommodityNumber:
                    // OrderBy is deferred and stable, so commodities with equal numbers keep the
                    // order in which Read returned them.
                    return commodities.OrderBy(t => t.Number);
                case FieldCommodityName:
                    return commodities.OrderBy(t => t.Description);
                default:
                    // Any other field, including ARTIKEL_ID, keeps the order returned by Read.
                    return commodities;
            }
        }
    }
}
