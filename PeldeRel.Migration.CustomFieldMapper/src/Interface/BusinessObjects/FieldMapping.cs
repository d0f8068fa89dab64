/*
 * An immutable pairing of a classic field with a DMS field plus a description. The DisplayName
 * attributes supply the column headers when the pairing is bound to a grid.
 */
using System;
using System.ComponentModel;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects
{
    public sealed class FieldMapping : IEquatable<FieldMapping>
    {
        [DisplayName("DMS classic Feld")]
        public ClassicField ClassicField { get; }

        [DisplayName("DMS Feld")]
        public DmsField DmsField { get; }

        [DisplayName("Beschreibung")]
        public string Title { get; }

        /// <summary>
        /// Both fields are required, and the title is stored as given, null included.
        /// </summary>
        public FieldMapping(ClassicField classicField, DmsField dmsField, string title)
        {
            Guard.ArgumentNotNull(classicField, nameof(classicField));
            Guard.ArgumentNotNull(dmsField, nameof(dmsField));

            this.ClassicField = classicField;
            this.DmsField = dmsField;
            this.Title = title;
        }

        #region Class equality methods
        /// <summary>
        /// Identity is the pair of fields only. For example, Invoice→Number with title A equals
        /// Invoice→Number with title B, so lookups by equality ignore the description.
        /// </summary>
        public bool Equals(FieldMapping other)
        {
            return other != null && ClassicField.Equals(other.ClassicField) && DmsField.Equals(other.DmsField);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as FieldMapping);
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes, both taken from upper-cased names, so equal pairs
            // always hash alike.
            return ClassicField.GetHashCode() ^ DmsField.GetHashCode();
        }
        #endregion
    }
}
