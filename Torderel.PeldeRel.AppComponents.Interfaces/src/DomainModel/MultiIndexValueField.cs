/*
 * Extends an index field definition with the value entered or chosen for it, held as text, as an
 * object, as a data row or as a tree node, plus a hint and a hidden flag. GetCurrentValue prefers
 * the text value and falls back to the object's string form.
 */
using System.Data;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public sealed class MultiIndexValueField : MultiIndexField
    {
        public MultiIndexValueField()
        {
        }

        /// <summary>
        /// Copies the template's definition properties one by one; the template must not be null.
        /// </summary>
        public MultiIndexValueField(MultiIndexField fieldTemplate)
        {
            ControlType = fieldTemplate.ControlType;
            PhysicalName = fieldTemplate.PhysicalName;
            DisplayName = fieldTemplate.DisplayName;
            BackendValueType = fieldTemplate.BackendValueType;
            FieldHandler = fieldTemplate.FieldHandler;
            ValidateOnLeave = fieldTemplate.ValidateOnLeave;
            FormatString = fieldTemplate.FormatString;
            FormatType = fieldTemplate.FormatType;
            InputMask = fieldTemplate.InputMask;
            InputChars = fieldTemplate.InputChars;
            HintResourceKey = fieldTemplate.HintResourceKey;
            HintResourceHandlerKey = fieldTemplate.HintResourceHandlerKey;
            ValueList = fieldTemplate.ValueList;
        }

        public string Value { get; set; }

        public object ValueObject { get; set; }
        
        public DataRow DataObject { get; set; }
        
        public MultiIndexHierarchicalDataItem HierarchicalDataObject { get; set; }
        
        public string Hint { get; set; }

        public bool Hidden { get; set; }

        public string GetCurrentValue()
        {
            string result = null;

            // For example, an empty Value and a ValueObject of 42 give "42", and both unset give
            // null; DataObject and HierarchicalDataObject are never consulted.
            if (!string.IsNullOrEmpty(Value)) {
                result = Value;
            } else if (ValueObject != null) {
                result = ValueObject.ToString();
            }

            return result;
        }
    }
    //###################################################################################################################################################
}
