/*
 * Keeps a follow-up date field and its yes/no flag consistent when either one is edited.
 * GetValueFieldGroup starts a group that holds only the edited field and names it from a static
 * lookup. It then uses the field's physical name to pick an action from a dispatch table. That
 * action finds the partner field in valueFields, adjusts one of the two values and appends the
 * partner to the group. The dialog's date check runs separately through ValidateValueForField,
 * which handles only the date field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.Validators;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Messages;

using MultiIndexDialog = Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;


namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers;


public sealed class DmsDateAndCheckFieldFieldHandler : DmsBaseFieldHandler, IMultiIndexFieldHandler
                                                     , IMultiIndexFieldValueValidator
{
    /// <summary>
    /// The flag field stores one of these two literal strings, which are compared exactly when a
    /// flag is read back.
    /// </summary>
    private const string NotCheckedValue = "Nein";
    private const string CheckedValue    = "Ja";

    /// <summary>
    /// Static, so one lookup built on first access is shared by every handler instance.
    /// </summary>
    private static IReadOnlyDictionary<String, String> _fieldToGroupNameMapping;

    /// <summary>
    /// Instance field, because its delegates are bound to this instance's
    /// AddDependentFieldsForReminder.
    /// </summary>
    private IReadOnlyDictionary<String, Action<MultiIndexValueField,
                                               MultiIndexValueFieldGroup,
                                               IReadOnlyDictionary<String, MultiIndexValueField>>> _dependentFieldsAction;

    /// <summary>
    /// Created on first use by FullDateValidator, so a handler that never validates never builds
    /// one.
    /// </summary>
    private DmsFullDateValidator _fullDateValidator;

    #region initializations

    /// <summary>
    /// key is physical name of dependent field (simple assignment because index-solutions provide | delimited list of
    /// physical field-names)
    /// value is name of group which this field belongs to (UI shows this value when this field is edited)
    /// </summary>
    /// <returns>
    /// dictionary physical field-name --> group name
    /// </returns>
    private static IReadOnlyDictionary<String, String> FieldToGroupNameMapping
    {
        get
        {
            #region icon/DECLARATION
            // key = physical field-name
            // value = group name (for UI)
            #endregion
            if (_fieldToGroupNameMapping == null)
            {
                // Both physical names map to the same group name, so either field opens the same
                // group in the UI. Keys are compared case-sensitively.
                _fieldToGroupNameMapping = new Dictionary<String, String> { { "WV_DATUM", "Wiedervorlage" }
                                                                          , { "WV_CHECK", "Wiedervorlage" } };
                }

            return _fieldToGroupNameMapping;
            }
        }

    private IReadOnlyDictionary<String, Action<MultiIndexValueField,    // the modified field
                                               MultiIndexValueFieldGroup,  // the result of the "GetValueFieldGroup" method where the dependent fields are added
                                               IReadOnlyDictionary<String, MultiIndexValueField>>> DependentFieldsAction
    {
        get
        {
            if (_dependentFieldsAction == null)
            {
                // Both names go to one routine, which branches on which of the two fields was
                // edited.
                _dependentFieldsAction = new Dictionary<String, Action<MultiIndexValueField,
                                                                       MultiIndexValueFieldGroup,
                                                                       IReadOnlyDictionary<String, MultiIndexValueField>>>
                                             { { "WV_DATUM", AddDependentFieldsForReminder }
                                             , { "WV_CHECK", AddDependentFieldsForReminder } };
                }

            return _dependentFieldsAction;
            }
        }


    private DmsFullDateValidator FullDateValidator
    {
        get
        {
            if (_fullDateValidator == null)
            {
                // Built from the base class's WorkItem the first time it is needed and reused
                // afterwards.
                _fullDateValidator = new DmsFullDateValidator(WorkItem);
                }

            return _fullDateValidator;
            }
        }

    #endregion


    #region privat methods

    /// <summary>
    /// Creates the initial result what will be modified in the next steps.
    /// </summary>
    /// <returns>
    /// new-created result-group
    /// </returns>
    private MultiIndexValueFieldGroup MakeResultValueFieldGroupFromCurrentField(MultiIndexValueField currentField)
    {
        GuardCurrentField(currentField);


        MultiIndexValueFieldGroup result;
        using (DmsRecorder.RecordScope(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldMakeResultValueFieldGroupFromCurrentField, currentField.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
        {
            #region icon/IMPLEMENTATION
            // The edited field must stay first in ValueFields, because AddDependentFieldsToGroup
            // takes First() as the main field. The list is a List, which
            // AddDependentFieldsForReminder needs in order to append.
            result = new MultiIndexValueFieldGroup { GroupName   = SetGroupNameFromCurrentField(currentField)
                                                   , ValueFields = new List<MultiIndexValueField>{ currentField } };
            #endregion
            }

        return result;
        }

    /// <summary>
    /// Gets the name of the group from currentField.
    /// </summary>
    /// <param name="currentField">
    /// current field
    /// </param>
    /// <returns>
    /// name of the group of the current field
    /// </returns>
    private String SetGroupNameFromCurrentField(MultiIndexValueField currentField)
    {
        GuardCurrentField(currentField);

        #region icon/IMPLEMENTATION
        // Any physical name missing from the lookup gets the fixed placeholder name below instead
        // of throwing.
        if (FieldToGroupNameMapping.ContainsKey(currentField.PhysicalName))
        {
            return FieldToGroupNameMapping[currentField.PhysicalName];
            }
        else
        {
            return "<keine Angabe>";
            }
        #endregion
        }

    /// <summary>
    /// Adds the dependent fields to group.
    /// </summary>
    /// <param name="resultGroup">
    /// The result group.
    /// </param>
    /// <param name="valueFields">
    /// over all other fields
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// resultGroup is <null>
    /// </exception>
    /// <exception cref="DmsAppComponentsBusinessException">
    /// current field is <null>
    /// </exception>
    private void AddDependentFieldsToGroup(MultiIndexValueFieldGroup resultGroup,
                                           IReadOnlyDictionary<String, MultiIndexValueField> valueFields)
    {
        #region icon/GUARD
        if (resultGroup == null)
        {
            throw new ArgumentNullException(nameof(resultGroup), @"NO result-group given!");
            }
        #endregion


        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsToGroup, null, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
        {
            #region icon/IMPLEMENTATION
            // First() throws if ValueFields is empty. Groups built by
            // MakeResultValueFieldGroupFromCurrentField always hold the edited field.
            var mainField = resultGroup.ValueFields.First();
            if (mainField == null)
            {
                DmsRecorder.RecordError(Reasons.CriticalError, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsToGroup, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", @"current field is <null>!");
                throw new DmsAppComponentsBusinessException(@"current field is <null>!");
                }

            // Fields without an entry get no partner and leave the group at one field. This case
            // is only traced.
            if (DependentFieldsAction.ContainsKey(mainField.PhysicalName))
            {
                DependentFieldsAction[mainField.PhysicalName](mainField, resultGroup, valueFields);
                }
            else
            {
                recorderScope.RecordInformation(@"dependent-action NOT found for {0}", mainField.PhysicalName);
                }
            #endregion
            }
        }

    /// <summary>
    /// For the date field it sets the flag from the date. For the flag field it clears the date or
    /// asks the user about it. In both cases the partner is appended only if valueFields contains
    /// it.
    /// </summary>
    private void AddDependentFieldsForReminder(MultiIndexValueField currentField,
                                               MultiIndexValueFieldGroup resultGroup,
                                               IReadOnlyDictionary<String, MultiIndexValueField> valueFields)
    {
        GuardCurrentField(currentField);
        #region icon/GUARD
        if (resultGroup == null)
        {
            throw new ArgumentNullException(nameof(resultGroup), @"NO result-group given!");
            }

        // Appending needs a mutable collection. A read-only or array-backed ValueFields is
        // rejected here before any value is changed.
        var resultFields = resultGroup.ValueFields as ICollection<MultiIndexValueField>;
        if (resultFields == null)
        {
            throw new ArgumentException(@"value-fields-collection NOT modifiable");
            }
        #endregion


        MultiIndexValueField dependentField;
        // Exact, case-sensitive match. A field named "wv_datum" takes neither branch and adds
        // nothing.
        if (String.Equals(currentField.PhysicalName, "WV_DATUM", StringComparison.Ordinal))
        {
            dependentField = GetDependentField("WV_CHECK", valueFields);
            if (dependentField != null)
            {
                // An empty or null date sets the flag to unchecked. Any non-empty date text sets
                // it to checked, without checking whether the date is valid.
                if (String.IsNullOrEmpty(currentField.Value))
                {
                    dependentField.Value       = NotCheckedValue;
                    dependentField.ValueObject = NotCheckedValue;
                    }
                else
                {
                    dependentField.Value       = CheckedValue;
                    dependentField.ValueObject = CheckedValue;
                    }

                // The changed flag joins the group so that the dialog can see the new value.
                resultFields.Add(dependentField);
                }
            else
            {
                DmsRecorder.RecordWarning(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsForReminder, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", @"NO WV_CHECK field!");
                }

            }
        else if (String.Equals(currentField.PhysicalName, "WV_CHECK", StringComparison.Ordinal))
        {
            #region icon/IMPLEMENTATION
            dependentField = GetDependentField("WV_DATUM", valueFields);
            if (dependentField != null)
            {
                // The flag's ValueObject is turned into its string form before the comparisons
                // below, which need exactly one of the two constants.
                currentField.Value = GetValueFromValueObject(currentField);

                // Plain String.Equals is ordinal and case-sensitive. A value that matches neither
                // constant leaves the date untouched.
                if (String.Equals(currentField.Value, NotCheckedValue))
                {
                    // Only Value is cleared here. The date's ValueObject is not changed.
                    dependentField.Value = null;
                    }
                else if (String.Equals(currentField.Value, CheckedValue) && String.IsNullOrEmpty(dependentField.Value))
                {
                    // The prompt appears only when the flag is checked and the date is empty.
                    // Checking the flag with a date already present asks nothing.
                    var userResult = MessageManager.Show<MessageResult>(@"DMS89501");
                    if (userResult == MessageResult.Yes)
                    {
                        // Yes tells the dialog to move editing to the date field next.
                        resultGroup.MustEditNext = dependentField;
                        }
                    else if (userResult == MessageResult.No)
                    {
                        // No reverts the flag to unchecked, so the group never holds a checked
                        // flag with no date. Any other answer leaves the flag checked.
                        currentField.Value       = NotCheckedValue;
                        currentField.ValueObject = NotCheckedValue;
                        }
                    }

                // The date field is appended even when nothing about it changed.
                resultFields.Add(dependentField);
                }
            else
            {
                DmsRecorder.RecordWarning(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldAddDependentFieldsForReminder, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", @"NO WV_DATUM field!");
                }
            #endregion
            }
        }

    #endregion


    #region additional/OTHER
    #region icon/METHODS

    /// <inheritdoc />
    public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo,
                                      IReadOnlyDictionary<String, MultiIndexValueField> valueFields)
    {
        #region icon/GUARD
        GuardEditingInfo(editingInfo);
        #endregion


        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldGetInitialEditingInfo, editingInfo.Field.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
            {
                #region icon/IMPLEMENTATION
                // Only a field with a value list gets a prepared list. Otherwise editingInfo is
                // left as it was and ListSet keeps its earlier value.
                if (!String.IsNullOrEmpty(editingInfo.Field.ValueList))
                    {
                    MakeListOfValuesFromValueList(editingInfo.ListOfValues,
                                                  editingInfo.Field.ValueList);
                    // Marks that ListOfValues was filled, in addition to the entries added by
                    // MakeListOfValuesFromValueList.
                    editingInfo.ListSet = true;
                    recorderScope.RecordInformation(@"list from value-list!");
                    }
                #endregion
                }
        }

    /// <inheritdoc />
    public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField,
                                                        IReadOnlyDictionary<String, MultiIndexValueField> valueFields)
    {
        #region icon/GUARD
        GuardCurrentField(currentField);
        #endregion


        MultiIndexValueFieldGroup resultGroup;
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Trace, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldGetValueFieldGroup, currentField.PhysicalName, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", this))
        {
            #region icon/IMPLEMENTATION
            // The returned group's order is: edited field first, then at most one partner added by
            // AddDependentFieldsToGroup.
            resultGroup = MakeResultValueFieldGroupFromCurrentField(currentField);
            recorderScope.RecordInformation(resultGroup != null ? @"group OK" : @"group <null>");

            // A null group is logged as a critical error and raised as a business exception,
            // rather than being passed back to the dialog.
            if (resultGroup != null)
            {
                AddDependentFieldsToGroup(resultGroup, valueFields);
                }
            else
            {
                var message = String.Format(System.Globalization.CultureInfo.CurrentCulture, @"value-field-group is <null> for {0}", currentField.PhysicalName);
                DmsRecorder.RecordError(Reasons.CriticalError, MultiIndexDialog.FieldHandlersModule.DateAndCheckFieldGetValueFieldGroup, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", message);
                throw new DmsAppComponentsBusinessException(message);
                }
            #endregion
            }

        return resultGroup;
        }

    #endregion


    #region icon/INTERFACE
    /// <inheritdoc />
    public bool ValidateValueForField(MultiIndexField field,
                                      String fieldValue)
    {
        // Starting true means any field other than the date field passes validation.
        var success = true;
        if (field == null)
        {
            throw new ArgumentNullException(nameof(field), @"NO field given");
            }

        // Unlike the ordinal lookups above, this match ignores case, so "wv_datum" is also
        // validated as a full date.
        if (String.Equals(field.PhysicalName, "WV_DATUM", StringComparison.OrdinalIgnoreCase))
        {
            success = FullDateValidator.ValidateFieldValue(field, fieldValue, field.DisplayName, true);
            }

        // Returns the date validator's result for the date field and true for every other field.
        return success;
        }

    #endregion
    #endregion
    }
