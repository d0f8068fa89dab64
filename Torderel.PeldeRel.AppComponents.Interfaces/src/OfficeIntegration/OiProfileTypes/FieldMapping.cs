/*
 * Describes one mapping from an office application field to a mask field, with the source type
 * naming where the value comes from. Profiles hold a collection of these, and the profile Clone
 * methods copy each one through Clone, so copies never share mapping objects.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration mapping-definition between an MD3 index-field and a field of an Office-Application <br>
    /// (= successor of FrameworkConfigurator's MapMask.exe.config MaskField)
    /// </summary>
    public class FieldMapping : System.ICloneable
    {
        /// <summary>
        /// Name of the Mask-Field (WarpMask control name!)
        /// </summary>
        public string MaskField { get; set; }

        /// <summary>
        /// Application that is the source of the information
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// FieldName of mapped application
        /// * foreign keys: see MetaData directoy
        /// * native Outlook fields: http://www.dimastr.com/redemption/code-properties.htm
        /// </summary>
        public string SourceField { get; set; }

        /// <summary>
        /// Formats as MaskField, SourceField and then the SourceType member name, separated by " |
        /// "; a null string prints as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} | {1} | {2}", MaskField, SourceField, SourceType);
        }

        /// <summary>
        /// Returns a new FieldMapping with the same three values; the two strings are immutable, so
        /// nothing mutable is shared with the original.
        /// </summary>
        public object Clone()
        {
            return new FieldMapping
            {
                MaskField = MaskField,
                SourceField = SourceField,
                SourceType = SourceType
            };
        }
    }
    //###################################################################################################################################################
}
