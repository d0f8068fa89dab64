/*
 * Serves the partner number, name and ledger-account fields of a multi-index dialog by filling a
 * list-of-values DataSet for the field being edited and, when one of those fields changes, by
 * returning a field group that carries the partner's other fields. The three editing-info entry
 * points all call FillDebCredData and then set DisplayMember to the list-of-values column of the
 * edited field, so the column names added in CreateListOfValuesTable must match the values in
 * PhysicalNameToColumnNameMapping. GetValueFieldGroup starts a group holding only the changed
 * field. A per-field strategy then appends four dependent fields through AddDependentField, each
 * valued from the changed field's DataObject by column name. The pick list is filled only when
 * there are at most 100 partner records; otherwise it stays empty unless browsing is forced.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Operations;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
    using Torderel.PeldeRel.Shared.Saperion.Interfaces;

    /// <summary>
    //// This class is the MultiIndexField Handler for Geschäftspartner from Stapelverarbeitung
    /// </summary>
    public sealed class DmsDebCredFieldHandler : DmsBrowseBaseFieldHandler, IMultiIndexFieldHandler, IMultiIndexBrowsableFieldHandler
    {
        #region const

        /// <summary>the name of the table within the list-of-values</summary>
        private const string TableName = "Geschäftspartner";

        /// <summary>the column name of 'DEBKRED_ID' for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredId = "DebKredId";

        /// <summary>the column name of 'DEBKRED_NR' for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredNr = "Geschäftspartner-Nr.";

        /// <summary>the column name of 'DEBKRED_BEZ' for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredBez = "Geschäftspartner-Bez.";

        /// <summary>the column name of "DEBKRED_ABW_NR" for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredAbwNr = "Fibu-Konto GP";

        /// <summary>the column name of "DEBKRED_CHECK" for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredCheck = "DebCredCheck";

        /// <summary>the column name of "ClientNumber" for the result-set/list-of-values-dataset</summary>
        private const string ColumnDebCredClientNumber = "DebCredClientNumber";

        /// <summary>the name of DEBKRED_NR field in the multi-index field collection</summary>
        private const string FieldDebCredNr = "DEBKRED_NR";

        /// <summary>the name of DEBKRED_BEZ field in the multi-index field collection</summary>
        private const string FieldDebCredBez = "DEBKRED_BEZ";

        /// <summary>the name of DEBKRED_ABW_NR field in the multi-index field collection</summary>
        private const string FieldDebCredAbwNr = "DEBKRED_ABW_NR";

        /// <summary>the name of DEBKRED_ID field in the multi-index field collection</summary>
        private const string FieldDebCredId = "DEBKRED_ID";

        /// <summary>the name of DEBKRED_CHECK field in the multi-index field collection</summary>
        private const string FieldDebCredCheck = "DEBKRED_CHECK";

        #endregion

        /// <summary>mapping of physical name to display name for
        /// list-of-values.</summary>
        private Dictionary<string, string> _physicalNameToColumnNameMapping;

        /// <summary>the mapping of 'free' physical name to column name in
        /// list-of-values.</summary>
        /// <value>mapping of physical name to column name in list-of-values</value>
        private IReadOnlyDictionary<string, string> PhysicalNameToColumnNameMapping
        {
            // Builds the map on first read and returns that same instance on every later read.
            // Callers index it with a field's physical name, so a name outside the five keys makes
            // the Dictionary indexer throw KeyNotFoundException.
            get
            {
                if (_physicalNameToColumnNameMapping == null)
                {
                    // Keys are physical field names and values are list-of-values column names.
                    // The values for number, name and ledger account are also the first columns
                    // CreateListOfValuesTable adds for those fields, which is what lets
                    // DisplayMember name an existing column.
                    _physicalNameToColumnNameMapping = new Dictionary<string, string>()
                        {
                            { FieldDebCredNr, ColumnDebCredNr },
                            { FieldDebCredBez, ColumnDebCredBez },
                            { FieldDebCredAbwNr, ColumnDebCredAbwNr },
                            { FieldDebCredId, ColumnDebCredId },
                            { FieldDebCredCheck, ColumnDebCredCheck }
                        };
                }

                return _physicalNameToColumnNameMapping;
            }
        }

        #region public interface: IMultiIndexFieldHandler

        /// <summary>Method is used to get the initial value-list and information if editing is
        /// allowed</summary>
        /// <param name="editingInfo">contains the field-name and has to contain the information
        /// about editing</param>
        /// <param name="valueFields">all value-fields of all micropart-indexes for the currently
        /// edited job/object</param>
        public void GetInitialEditingInfoByBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Runs before the recorder scope is opened, because the scope already reads
            // editingInfo.Field.PhysicalName.
            this.GuardEditingInfo(editingInfo);

            // The scope and FillDebCredData both see the field before DisplayMember is set. Here
            // FillDebCredData gets true, so it takes the browsing branch however many partner
            // records exist, and the table ends with at most the one row chosen by browsing.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.DebCredGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                // get deb-cred-data
                this.FillDebCredData(editingInfo, true);

                // append display-member
                editingInfo.DisplayMember = this.PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];

                // tracing...
                scop.RecordInformation("editing info OK");
            }
        }

        /// <summary>Method is used to get the initial value-list and information if editing is
        /// allowed</summary>
        /// <param name="editingInfo">contains the field-name and has to contain the information
        /// about editing</param>
        /// <param name="valueFields">all value-fields of all micropart-indexes for the currently
        /// edited job/object</param>
        public void ResetInitialEditingInfoForBrowsing(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Must run before editingInfo.Field is dereferenced in the scope below.
            this.GuardEditingInfo(editingInfo);

            // Differs from GetInitialEditingInfoByBrowsing only by calling FillDebCredData without
            // forcing. The list is therefore rebuilt as the plain pick list of up to 100 records,
            // or left with columns but no rows when there are more.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.DebCredGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                // get deb-cred-data
                this.FillDebCredData(editingInfo);

                // append display-member
                editingInfo.DisplayMember = this.PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];

                // tracing...
                scop.RecordInformation("editing info OK");
            }
        }

        /// <summary>Called when entering the input control and before loading list of values.
        /// Used to prebuild the list of values or to get information whether editing is allowed</summary>
        /// <param name="editingInfo">the editing info for the field</param>
        /// <param name="valueFields">all value-fields of all micropart-indexes for the currently
        /// edited job/object</param>
        public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Must run before editingInfo.Field is dereferenced in the scope below.
            this.GuardEditingInfo(editingInfo);

            // Same flow as the reset method. With 101 or more partner records the table is created
            // with its columns but no rows, and ListSet is still set to true.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.DebCredGetInitialEditingInfo, editingInfo.Field.PhysicalName, TraceCategory.Microparts, this))
            {
                // get deb-cred-data
                this.FillDebCredData(editingInfo);

                // append display-member
                editingInfo.DisplayMember = this.PhysicalNameToColumnNameMapping[editingInfo.Field.PhysicalName];

                // tracing...
                scop.RecordInformation("editing info OK");
            }
        }

        /// <summary>Gets whether depending fields should be filled or changed.</summary>
        /// <param name="currentField">The field that was changed.</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for
        /// the currently edited job/object</param>
        /// <returns>
        /// associated field-group in case of a dependent field could be filled <br />
        /// <<null>> in case of no dependent field found
        /// </returns>
        public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Runs before the scope reads currentField.PhysicalName. CreateNewFieldGroup repeats
            // the same guard on the same field.
            this.GuardCurrentField(currentField);

            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.DebCredGetValueFieldGroup, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                // The group starts with only currentField and has ReplaceExistingGroup set. The
                // strategies below append to its ValueFields list in place.
                var fieldGroup = this.CreateNewFieldGroup(currentField, valueFields);

                // Each handled case appends every field of the five except the changed one. For
                // example, changing DEBKRED_BEZ yields the group DEBKRED_BEZ, DEBKRED_NR,
                // DEBKRED_ABW_NR, DEBKRED_ID, DEBKRED_CHECK in that order.
                switch (currentField.PhysicalName)
                {
                    case FieldDebCredNr:
                        this.ExecuteDebKredNrStrategy(currentField, fieldGroup, valueFields);
                        break;
                    case FieldDebCredBez:
                        this.ExecuteDebKredBezStrategy(currentField, fieldGroup, valueFields);
                        break;
                    case FieldDebCredAbwNr:
                        this.ExecuteDebKredAbwNrStrategy(currentField, fieldGroup, valueFields);
                        break;
                    // DEBKRED_ID, DEBKRED_CHECK and any other name arrive here. Only a trace entry
                    // is written, and the returned group still holds just the changed field.
                    default:
                        scop.RecordInformation("ERROR: no strategy for this field", currentField.PhysicalName);
                        break;
                }

                // Never null at this point, even when no strategy matched, so callers always
                // receive a group that replaces the existing one.
                return fieldGroup;
            }
        }
        #endregion

        #region private methods

        /// <summary>Method fill the list-of-values for the field.<br />
        /// <<br />
        ///   For each field the list of values is ordered by the corresponding field value asc.<br />
        /// <<br />
        /// In case of more than 100 records no list is going to be created.</summary>
        /// <param name="editingInfo">contains the field-name and will be completed with all needed
        /// information (esp. the list-of-values table)</param>
        /// <param name="forceBrowsing">Set to <c>true</c> to force browsing, even if less then
        /// maximum entries exist.</param>
        /// <exception cref="DmsAppComponentsBusinessException">external defined exception</exception>
        private void FillDebCredData(MultiIndexFieldEditingInfo editingInfo, bool forceBrowsing = false)
        {
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.GetDebCredData, null, TraceCategory.Microparts, this))
            {
                // Every failure inside, including the null data access below, passes through the
                // catch block at the end of this method.
                try
                {
                    // debfk-data-access
                    IDmsDataModelAccess<IDebCred> debCredDataAccess = this.DataAccessService.AsDataModelAccess<IDebCred>();
                    // A null data access ends the method before CreateListOfValuesTable runs. The
                    // earlier contents of editingInfo.ListOfValues are therefore kept, and ListSet
                    // is not set.
                    if (debCredDataAccess == null)
                    {
                        throw new ArgumentException("debcred-data-access is <null>!");
                    }

                    // create empty dataset
                    this.CreateListOfValuesTable(editingInfo);

                    // check for any records, fill list only up to 100 records
                    if ((this.GetCountForDto<IDebCred>() <= 100) && !forceBrowsing)
                    {
                        // load debcreds
                        var debCreds = debCredDataAccess.Read(debcred => debcred.SysIndexState < 65000);

                        // sort
                        var debCredsSorted = this.GetSortedDebCreds(editingInfo, debCreds);

                        // loop over result and fill list-of-values dataset
                        foreach (var debCred in debCredsSorted)
                        {
                            // create default row...
                            DataRow newDataRow = editingInfo.ListOfValues.Tables[TableName].NewRow();
                            // Reached only when the count is at most 100 and browsing is not
                            // forced. For example, 80 records give 80 rows in sort order, while
                            // 101 records skip both branches and leave an empty table. The
                            // SysIndexState predicate applies to Read, not to the count call.
                            newDataRow[ColumnDebCredId] = debCred.Identifier;
                            newDataRow[ColumnDebCredNr] = debCred.Number;
                            newDataRow[ColumnDebCredBez] = debCred.Name;
                            newDataRow[ColumnDebCredAbwNr] = debCred.DifferingNumber;
                            newDataRow[ColumnDebCredCheck] = debCred.RecordType;
                            newDataRow[ColumnDebCredClientNumber] = debCred.ClientNumber;

                            // ...and add
                            editingInfo.ListOfValues.Tables[TableName].Rows.Add(newDataRow);
                        }
                    }
                    else if (forceBrowsing)
                    {
                        // offer browsing
                        var debCredInternal = this.GetDtoByBrowsing(typeof(IDebCred), 100) as IDebCred;
                        // When GetDtoByBrowsing yields null or an object that is not an IDebCred,
                        // the as-cast gives null. The table then stays empty, and ListSet is still
                        // set below.
                        if (debCredInternal != null)
                        {
                            // Fills the same six columns as the pick-list loop, so a browsed
                            // partner and a listed partner give identical rows.
                            DataRow newDataRow = editingInfo.ListOfValues.Tables[TableName].NewRow();
                            // Each column is addressed by name, so the order in which
                            // CreateListOfValuesTable added the columns does not matter here.
                            newDataRow[ColumnDebCredId] = debCredInternal.Identifier;
                            newDataRow[ColumnDebCredNr] = debCredInternal.Number;
                            newDataRow[ColumnDebCredBez] = debCredInternal.Name;
                            newDataRow[ColumnDebCredAbwNr] = debCredInternal.DifferingNumber;
                            newDataRow[ColumnDebCredCheck] = debCredInternal.RecordType;
                            newDataRow[ColumnDebCredClientNumber] = debCredInternal.ClientNumber;

                            // ...and add
                            editingInfo.ListOfValues.Tables[TableName].Rows.Add(newDataRow);
                        }
                    }

                    // mark list as completed
                    editingInfo.ListSet = true;

                    // tracing...
                    scop.RecordInformation("debCred dataset created");
                }
                catch (Exception exception)
                {
                    // Exceptions classed as system exceptions leave unchanged and before
                    // RecordError, so they are not recorded here.
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }

                    // Every other exception is recorded exactly once, before it is either rethrown
                    // or wrapped.
                    DmsRecorder.RecordError(Reasons.ExceptionHandled, CorporateFieldHandlersModule.GetDebCredData, TraceCategory.Microparts, exception);

                    // A business exception raised deeper is rethrown as is, so it is not wrapped a
                    // second time.
                    if (DmsExceptionHelper.IsOfType<DmsAppComponentsBusinessException>(exception))
                    {
                        throw;
                    }

                    // Anything left is wrapped with the caught exception as its inner exception,
                    // for example an ArgumentException that IsSystemException did not match.
                    throw new DmsAppComponentsBusinessException("Error first level: DebCred", exception);
                }
            }
        }

        /// <summary>create list of values table - clear existing ones!</summary>
        /// <param name="editingInfo">the editing info to create list for</param>
        private void CreateListOfValuesTable(MultiIndexFieldEditingInfo editingInfo)
        {
            editingInfo.ListOfValues.Clear();
            // The table is named with TableName, which FillDebCredData uses later to index
            // ListOfValues.Tables for every new row.
            editingInfo.ListOfValues.Tables.Add(TableName);

            // Columns are added by name only, so each one is a string-typed DataColumn. The edited
            // field's own column always comes first, and all six columns are present for each
            // handled field.
            switch (editingInfo.Field.PhysicalName)
            {
                // Column order: number, name, check, client number, ledger account, id.
                case FieldDebCredNr:
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredBez);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredCheck);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredClientNumber);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredAbwNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredId);
                    break;
                // Column order: name, number, check, client number, ledger account, id.
                case FieldDebCredBez:
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredBez);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredCheck);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredClientNumber);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredAbwNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredId);
                    break;
                // Column order: ledger account, name, check, client number, number, id.
                case FieldDebCredAbwNr:
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredAbwNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredBez);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredCheck);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredClientNumber);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredNr);
                    editingInfo.ListOfValues.Tables[TableName].Columns.Add(ColumnDebCredId);
                    break;
                // Any other field name leaves the table without columns.
                default:
                    break;
            }
        }

        /// <summary>Method to create the initial field-group that replaces an existing
        /// field-group of the same name.</summary>
        /// <param name="currentField">Field that was changed.</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for the
        /// currently edited job/object</param>
        /// <returns>the newly created field group</returns>
        private MultiIndexValueFieldGroup CreateNewFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Must precede the scope, which reads currentField.PhysicalName.
            this.GuardCurrentField(currentField);

            using (DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.CreateNewFieldDebCredGroup, currentField.PhysicalName, TraceCategory.Microparts, this))
            {
                // GroupName equals TableName, the same name the list-of-values table carries.
                var fieldGroup = new MultiIndexValueFieldGroup()
                {
                    GroupName = TableName
                };

                // A List is used because AddDependentField needs ValueFields to be an ICollection
                // it can add to. It throws ArgumentException for a collection that is not one.
                var requiredFields = new List<MultiIndexValueField>();
                // The changed field is always the first entry. The strategies append the dependent
                // fields after it, in their call order.
                requiredFields.Add(currentField);

                fieldGroup.ValueFields = requiredFields;

                fieldGroup.ReplaceExistingGroup = true;

                return fieldGroup;
            }
        }

        /// <summary>Add specific dependent field to the field group. An existing field is
        /// reused, otherwise a new hidden field is created.</summary>
        /// <param name="physicalFieldName">physical name of dependent field</param>
        /// <param name="columnName">corresponding name of column in list-of-values</param>
        /// <param name="currentField">current field that was changed</param>
        /// <param name="fieldGroup">overall fieldGroup</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for the
        /// currently edited job/object</param>
        private void AddDependentField(
            string physicalFieldName,
            string columnName,
            MultiIndexValueField currentField,
            MultiIndexValueFieldGroup fieldGroup,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Must run before the scope is opened, because AddDependentField reads
            // currentField.DataObject further down.
            this.GuardCurrentField(currentField);

            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.AddDependentDebCredField, physicalFieldName, TraceCategory.Microparts, this))
            {
                // context-checks...
                if (string.IsNullOrWhiteSpace(physicalFieldName))
                {
                    // Blank or whitespace names are rejected before any lookup, so no dependent
                    // field with an empty physical name is ever created.
                    throw new ArgumentException("physical field name is <<null>> or empty");
                }

                if (string.IsNullOrWhiteSpace(columnName))
                {
                    // The column name is used both as the display name of a created field and as
                    // the key into currentField.DataObject, so it must not be blank.
                    throw new ArgumentException("column name is <<null>> or empty");
                }

                if (fieldGroup == null)
                {
                    throw new ArgumentException("field group is <<null>>");
                }

                // The as-cast yields null for a group whose ValueFields cannot be viewed as an
                // ICollection. The List built in CreateNewFieldGroup always passes this check.
                var valueFieldCollection = fieldGroup.ValueFields as ICollection<MultiIndexValueField>;
                if (valueFieldCollection == null)
                {
                    throw new ArgumentException("value-fields-collection NOT modifiable");
                }

                // search for field in current valueFields...
                var dependentField = this.GetDependentField(physicalFieldName, valueFields);

                // ...if not found, create field
                if (dependentField == null)
                {
                    // A field not found in valueFields is created hidden, with the physical name
                    // as key and the list-of-values column name as display name.
                    dependentField = new MultiIndexValueField();
                    dependentField.Hidden = true;
                    dependentField.PhysicalName = physicalFieldName;
                    dependentField.DisplayName = columnName;

                    // tracing...
                    scop.RecordInformation($"field created : '{physicalFieldName}'");
                }

                // set value in any case (new value may change)
                if (currentField.DataObject != null)
                {
                    // fill any valid value...
                    dependentField.ValueObject = currentField.DataObject[columnName].ToString();
                    // Both Value and ValueObject receive the string form of the DataObject entry
                    // for columnName. For example, after a partner is chosen by number, the
                    // DEBKRED_BEZ field gets the text of that choice's ColumnDebCredBez entry.
                    dependentField.Value = currentField.DataObject[columnName].ToString();
                }
                else
                {
                    // fill value-empty
                    dependentField.ValueObject = string.Empty;
                    // With no DataObject, the dependent field is set to empty strings, whether it
                    // was found or just created.
                    dependentField.Value = string.Empty;
                }

                // to bulk!
                valueFieldCollection.Add(dependentField);
            }
        }

        /// <summary>In case of changing the number -> fill in the
        /// dependent fields.</summary>
        /// <param name="currentField">the changed field</param>
        /// <param name="fieldGroup">overall fieldGroup</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for the
        /// currently edited job/object</param>
        private void ExecuteDebKredNrStrategy(
            MultiIndexValueField currentField,
            MultiIndexValueFieldGroup fieldGroup,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // fieldGroup is dereferenced here, before AddDependentField's null check, so callers
            // must pass a non-null group.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.ExecuteDebKredNrStrategy, fieldGroup.GroupName, TraceCategory.Microparts, this))
            {
                // Appends name, ledger account, id and check, in this order, after the number
                // field already in the group.
                this.AddDependentField(FieldDebCredBez, ColumnDebCredBez, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredAbwNr , ColumnDebCredAbwNr, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredId, ColumnDebCredId, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredCheck, ColumnDebCredCheck, currentField, fieldGroup, valueFields);

                // Written only after all four calls succeed. An ArgumentException from
                // AddDependentField skips it and leaves the group partly filled.
                scop.RecordInformation("dependent fields added for DebKredNr strategy");
            }
        }

        /// <summary>In case of changing the name -> fill-in the dependent fields.</summary>
        /// <param name="currentField">the changed field</param>
        /// <param name="fieldGroup">overall fieldGroup</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for the
        /// currently edited job/object</param>
        private void ExecuteDebKredBezStrategy(
            MultiIndexValueField currentField,
            MultiIndexValueFieldGroup fieldGroup,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Same precondition as the number strategy: fieldGroup must not be null when the scope
            // reads GroupName.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.ExecuteDebKredBezStrategy, fieldGroup.GroupName, TraceCategory.Microparts, this))
            {
                // Appends number, ledger account, id and check, in this order, after the name
                // field already in the group.
                this.AddDependentField(FieldDebCredNr, ColumnDebCredNr, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredAbwNr, ColumnDebCredAbwNr, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredId, ColumnDebCredId, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredCheck, ColumnDebCredCheck, currentField, fieldGroup, valueFields);

                scop.RecordInformation("dependent fields added for DebKredBez strategy");
            }
        }

        /// <summary>In case of changing the differing number -> fill-in the dependent fields.</summary>
        /// <param name="currentField">the changed field</param>
        /// <param name="fieldGroup">overall fieldGroup</param>
        /// <param name="valueFields">List of all value-fields of all micropart-indexes for the
        /// currently edited job/object</param>
        private void ExecuteDebKredAbwNrStrategy(
            MultiIndexValueField currentField,
            MultiIndexValueFieldGroup fieldGroup,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            // Same precondition as the other strategies: fieldGroup must not be null when the
            // scope reads GroupName.
            using (var scop = DmsRecorder.RecordScope(Reasons.DebugScope, CorporateFieldHandlersModule.ExecuteDebKredAbwNrStrategy, fieldGroup.GroupName, TraceCategory.Microparts, this))
            {
                // Appends number, name, id and check, in this order, after the ledger-account
                // field already in the group.
                this.AddDependentField(FieldDebCredNr, ColumnDebCredNr, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredBez, ColumnDebCredBez, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredId, ColumnDebCredId, currentField, fieldGroup, valueFields);
                this.AddDependentField(FieldDebCredCheck, ColumnDebCredCheck, currentField, fieldGroup, valueFields);

                scop.RecordInformation("dependent fields added for DebKredAbwNr strategy");
            }
        }

        /// <summary>Sort for the given field.</summary>
        /// <param name="editingInfo">MultiIndexFieldEditingInfo</param>
        /// <param name="commodities">the deb-creds to sort</param>
        /// <returns>the sorted deb-creds</returns>
        private IEnumerable<IDebCred> GetSortedDebCreds(
            MultiIndexFieldEditingInfo editingInfo,
            IEnumerable<IDebCred> commodities)
        {
            // Picks the sort key from the edited field, which is also the first column of the
            // table. OrderBy is deferred, so the sort runs when the fill loop enumerates the
            // result.
            switch (editingInfo.Field.PhysicalName)
            {
                case FieldDebCredNr:
                    // OrderBy is stable, so partners with equal numbers keep the order in which
                    // Read returned them.
                    return commodities.OrderBy(t => t.Number);
                case FieldDebCredBez:
                    // Sorts by name with the default comparer for the type of Name.
                    return commodities.OrderBy(t => t.Name);
                case FieldDebCredAbwNr:
                    // Sorts by DifferingNumber, the value shown in the ledger-account column.
                    return commodities.OrderBy(t => t.DifferingNumber);
                default:
                    // Other field names return the input unsorted, in the order Read produced it.
                    return commodities;
            }
        }

        #endregion
    }
}
