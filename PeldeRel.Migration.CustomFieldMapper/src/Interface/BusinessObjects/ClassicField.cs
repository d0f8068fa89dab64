/*
 * A legacy-archive field as read from XML, with element names fixed by the attributes. Two
 * instances are equal when their names match ignoring case, so "Invoice" and "INVOICE" count as
 * the same field in sets, lookups and FieldMapping comparisons. SaperionType and IsLookupField
 * play no part in equality.
 */
using System;
using System.Xml.Serialization;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects
{
    [XmlRoot(ElementName = "ClassicField")]
    public sealed class ClassicField : IEquatable<ClassicField>
    {
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [XmlElement(ElementName = "SaperionType")]
        public int SaperionType { get; set; }

        [XmlElement(ElementName = "IsLookupField")]
        public bool IsLookupField { get; set; }

        public override string ToString()
        {
            return Name ?? "";
        }

        #region Class equality methods
        public bool Equals(ClassicField other)
        {
            return other != null && Name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ClassicField);
        }

        public override int GetHashCode()
        {
            return this.Name.ToUpperInvariant().GetHashCode();
        }
        #endregion
    }
}
