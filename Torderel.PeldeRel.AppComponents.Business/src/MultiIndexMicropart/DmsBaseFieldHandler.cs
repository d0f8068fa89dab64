/*
 * Base of the multi-index field handlers: a micropart service built in the dialog's work item (one per field, named by
 * the field's physical name). It guards the editing info and value field a handler is given, finds a dependent field
 * among the values entered (else makes one from the dialog's field of that name, state "Microparts.State.DialogData"),
 * gives a value object as text, fills a list of values from a field's value list (entries separated by ';') and
 * reaches the data-model access of the work item.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    public abstract class DmsBaseFieldHandler : DmsBaseMicropartService
    {
        private const string DialogDataStateKey = "Microparts.State.DialogData";
        private const string ValueListTableName = "ValueList";

        protected IDmsDataModelAccessService DataAccessService => this.WorkItem?.Services.Get<IDmsDataModelAccessService>();

        protected void GuardEditingInfo(MultiIndexFieldEditingInfo editingInfo)
        {
            if (editingInfo == null)
            {
                throw new ArgumentNullException(nameof(editingInfo), @"NO editing-info given!");
            }

            if (editingInfo.Field == null || string.IsNullOrEmpty(editingInfo.Field.PhysicalName))
            {
                throw new ArgumentException(@"NO field for editing-info!", nameof(editingInfo));
            }
        }

        protected void GuardCurrentField(MultiIndexValueField currentField)
        {
            if (currentField == null)
            {
                throw new ArgumentNullException(nameof(currentField), @"NO current-field given!");
            }

            if (string.IsNullOrEmpty(currentField.PhysicalName))
            {
                throw new ArgumentException(@"NO physical-name for field!", nameof(currentField));
            }
        }

        protected MultiIndexValueField GetDependentField(string physicalName, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
        {
            MultiIndexValueField result;
            if (valueFields != null && valueFields.TryGetValue(physicalName, out result) && result != null)
            {
                return result;
            }

            var fieldTemplate = (this.WorkItem?.State[DialogDataStateKey] as IEnumerable<MultiIndexField>)?
                .FirstOrDefault(field => string.Equals(field.PhysicalName, physicalName, StringComparison.Ordinal));
            return fieldTemplate == null ? null : new MultiIndexValueField(fieldTemplate);
        }

        protected static string GetValueFromValueObject(MultiIndexValueField field)
            => field == null ? null : Convert.ToString(field.ValueObject, CultureInfo.CurrentCulture);

        protected static void MakeListOfValuesFromValueList(DataSet listOfValues, string valueList)
        {
            if (listOfValues == null)
            {
                throw new ArgumentNullException(nameof(listOfValues));
            }

            listOfValues.Tables.Clear();
            var table = listOfValues.Tables.Add(ValueListTableName);
            table.Columns.Add(ValueListTableName, typeof(string));
            foreach (var value in (valueList ?? string.Empty).Split(';').Select(entry => entry.Trim()).Where(entry => entry.Length > 0))
            {
                table.Rows.Add(value);
            }
        }
    }
}
