/*
 * A target-system field as read from XML. CompatibleSaperionTypes is written as a
 * CompatibleSaperionTypes element holding one SaperionType item per number. Equality and hash code
 * use only Name, ignoring case, so two entries that differ only in their flags or types are
 * treated as the same field.
 */
using System;
using System.Xml.Serialization;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects
{
    [XmlRoot(ElementName = "DmsField")]
    public sealed class DmsField : IEquatable<DmsField>
    {
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [XmlArray("CompatibleSaperionTypes")]
        [XmlArrayItem("SaperionType")]
        public int[] CompatibleSaperionTypes { get; set; }

        /// <summary>
        /// Drives IsTitleFieldEnabled in the mapping controller, so a multi-value target requires a
        /// description before a mapping can be added.
        /// </summary>
        [XmlElement(ElementName = "IsMultiValueField")]
        public bool IsMultiValueField { get; set; }

        [XmlElement(ElementName = "IsLookupField")]
        public bool IsLookupField { get; set; }

        public override string ToString()
        {
            return this.Name ?? "";
        }

        #region Class equality methods
        public bool Equals(DmsField other)
        {
            return other != null && Name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as DmsField);
        }

        public override int GetHashCode()
        {
            return this.Name.ToUpperInvariant().GetHashCode();
        }
        #endregion
    }
}
