/*
 * Keys for the XML of a recognition result: the document id, the rotation, and each recognized
 * field together with a key for its geometry.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class XmlKeys
    {
        public const String DocId = "DocumentId";

        /// <summary>
        /// Field keys under IndexMask keep that prefix, while the rest are top level. Every field
        /// except DocId and RotationAngle has a partner key that appends Geo, so Client is
        /// IndexMask.Client and ClientGeo is IndexMask.ClientGeo.
        /// </summary>
        public const String RotationAngle = "RotationAngle";
        public const String Institution = "Institution";
        public const String SenderType = "SenderType";
        public const String Kanzlei = "Kanzlei";
        /// <summary>
        /// The value is spelled Taxnumber with a lower-case n, and so is TaxnumberGeo.
        /// </summary>
        public const String TaxNumber = "Taxnumber";
        public const String Client = "IndexMask.Client";
        public const String YearOfAssessment = "IndexMask.YearOfAssessment";
        public const String DocumentDate = "IndexMask.DocumentDate";
        public const String TopicRules = "IndexMask.TopicRules";
        public const String ClientGeo = "IndexMask.ClientGeo";
        public const String YearOfAssessmentGeo = "IndexMask.YearOfAssessmentGeo";
        public const String DocumentDateGeo = "IndexMask.DocumentDateGeo";
        public const String TopicRulesGeo = "IndexMask.TopicRulesGeo";
        public const String InstitutionGeo = "InstitutionGeo";
        public const String SenderTypeGeo = "SenderTypeGeo";
        public const String KanzleiGeo = "KanzleiGeo";
        public const String TaxNumberGeo = "TaxnumberGeo";
    }
}
