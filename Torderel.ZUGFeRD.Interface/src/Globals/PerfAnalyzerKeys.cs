/*
 * Supplies the string keys used to switch on and label run-time tracing for each step of the
 * invoice check. Each nested static class adds its own dotted prefix, so a key's value spells out
 * its path, for example "PdfCheck.NoZugferd.NoPdfA3". All members are const, so the concatenations
 * are constant expressions fixed at compile time. Assemblies that use a key carry its value, so
 * they must be rebuilt when a value changes here.
 */
namespace Torderel.ZUGFeRD.Interface.Globals;
/// <summary>
/// Stellt alle Keys zur Verfügung, um einRead Time Tracing zu aktivieren
/// </summary>
public static class PerfAnalyzerKeys
{
    /// <summary>
    /// Analysis-Keys
    /// </summary>
    public static class Analysis
    {
        /// <summary>
        /// 00 Business Object Analysis
        /// </summary>
        public static class BusinessObject
        {
            /// <summary>
            /// Root prefix for the business object step. It is private, but nested classes can
            /// still use it because nested types may read their enclosing type's private members.
            /// TestInvoice yields "BusinessObject.TestInvoice".
            /// </summary>
            private const string PrefixBusinessObject = "BusinessObject.";
            /// <summary>
            /// SetData recognized test invoice
            /// </summary>
            public const string TestInvoice = PrefixBusinessObject + "TestInvoice";
            /// <summary>
            /// Error-Keys
            /// </summary>
            public static class Error
            {
                /// <summary>
                /// Extends the business object prefix rather than repeating the text, so
                /// XmlNotValid becomes "BusinessObject.Error.XmlNotValid" and follows any change to
                /// the root prefix.
                /// </summary>
                private const string PrefixError = PrefixBusinessObject + "Error.";
                /// <summary>
                /// Xml not valid
                /// </summary>
                public const string XmlNotValid = PrefixError + "XmlNotValid";
            }
            /// <summary>
            /// Version-Keys
            /// </summary>
            public static class Version
            {
                /// <summary>
                /// The field names use P where the values use an underscore: V1P0Beta yields
                /// "BusinessObject.Version.V1_0_Beta" and V2P0 yields
                /// "BusinessObject.Version.V2_0". Consumers that match on the string must use the
                /// value form.
                /// </summary>
                private const string PrefixVersion = PrefixBusinessObject + "Version.";
                /// <summary>
                /// BusinessObject Version V1.0 Beta
                /// </summary>
                public const string V1P0Beta = PrefixVersion + "V1_0_Beta";
                /// <summary>
                /// BusinessObject Version V1.0 Release Candidate
                /// </summary>
                public const string V1P0Rc = PrefixVersion + "V1_0_RC";
                /// <summary>
                /// BusinessObject Version V1.0
                /// </summary>
                public const string V1P0 = PrefixVersion + "V1_0";
                /// <summary>
                /// BusinessObject Version V2.0
                /// </summary>
                public const string V2P0 = PrefixVersion + "V2_0";
            }
        }
        /// <summary>
        /// 02 Company Search Analysis
        /// </summary>
        public static class CompanySearch
        {
            /// <summary>
            /// Unlike the business object keys, these have no sub-groups, so Finding and NoFinding
            /// are just "CompanySearch.Finding" and "CompanySearch.NoFinding".
            /// </summary>
            private const string PrefixCompanySearch = "CompanySearch.";
            /// <summary>
            /// Company finding
            /// </summary>
            public const string Finding = PrefixCompanySearch + "Finding";
            /// <summary>
            /// No company finding
            /// </summary>
            public const string NoFinding = PrefixCompanySearch + "NoFinding";
        }
        /// <summary>
        /// 03 Legal Check Analysis
        /// </summary>
        public static class LegalCheck
        {
            /// <summary>
            /// Success and Error are the two outcomes of this step and differ only in the last
            /// segment, for example "LegalCheck.Error".
            /// </summary>
            private const string PrefixLegalCheck = "LegalCheck.";
            /// <summary>
            /// IsEventValid succed
            /// </summary>
            public const string Success = PrefixLegalCheck + "Success";
            /// <summary>
            /// IsEventValid failed
            /// </summary>
            public const string Error = PrefixLegalCheck + "Error";
        }
        /// <summary>
        /// 04xx PDF Check Analysis
        /// </summary>
        public static class PdfCheck
        {
            /// <summary>
            /// Shared prefix for both PDF outcome groups. The IsZugferd and NoZugferd groups each
            /// add their own segment, so a key with the same last name stays unique across groups.
            /// </summary>
            private const string PrefixPdfCheck = "PdfCheck.";
            /// <summary>
            /// IsZugferd-Keys
            /// </summary>
            public static class IsZugferd
            {
                /// <summary>
                /// ValidationSuccess here yields "PdfCheck.IsZugferd.ValidationSuccess". It does
                /// not clash with the XML step's ValidationSuccess because the first segment
                /// differs.
                /// </summary>
                private const string PrefixIsZugferd = PrefixPdfCheck + "IsZugferd.";
                /// <summary>
                /// IsZugferd checking succed
                /// </summary>
                public const string ValidationSuccess = PrefixIsZugferd + "ValidationSuccess";
                /// <summary>
                /// IsZugferd checking failed
                /// </summary>
                public const string ValidationError = PrefixIsZugferd + "ValidationError";
            }
            /// <summary>
            /// NoZugferd-Keys
            /// </summary>
            public static class NoZugferd
            {
                /// <summary>
                /// NamespaceError yields "PdfCheck.NoZugferd.NamespaceError", which differs from
                /// the XML step's "XmlCheck.NoInvoice.NamespaceError" only in the prefix segments.
                /// </summary>
                private const string PrefixNoZugferd = PrefixPdfCheck + "NoZugferd.";
                /// <summary>
                /// Failed: No Pdf/A-3
                /// </summary>
                public const string NoPdfA3 = PrefixNoZugferd + "NoPdfA3";
                /// <summary>
                /// Failed: No XML embedded
                /// </summary>
                public const string NoXmlEmbedded = PrefixNoZugferd + "NoXmlEmbedded";
                /// <summary>
                /// Failed: No corret ZUGFeRD namespace
                /// </summary>
                public const string NamespaceError = PrefixNoZugferd + "NamespaceError";
            }
        }
        /// <summary>
        /// 05 XML Check Analysis
        /// </summary>
        public static class XmlCheck
        {
            /// <summary>
            /// The IsInvoice class declares no prefix of its own, so its keys build on this one
            /// directly. For example, ValidationSuccess yields "XmlCheck.ValidationSuccess", with
            /// no IsInvoice segment.
            /// </summary>
            private const string PrefixXmlCheck = "XmlCheck.";
            /// <summary>
            /// IsInvoice-Keys
            /// </summary>
            public static class IsInvoice
            {
                /// <summary>
                /// Scenario-Xml enthält fehlerhaften Knoten
                /// </summary>
                public const string InvalidScenarionNode = PrefixXmlCheck + "InvalidScenarionNode";
                /// <summary>
                /// XML is a valid XRechnung
                /// </summary>
                public const string ValidationSuccess = PrefixXmlCheck + "ValidationSuccess";
                /// <summary>
                /// XML is not a valid XRechnung
                /// </summary>
                public const string ValidationError = PrefixXmlCheck + "ValidationError";
            }
            /// <summary>
            /// NoInvoice-Keys
            /// </summary>
            public static class NoInvoice
            {
                /// <summary>
                /// Unlike IsInvoice, this group adds its own segment, so MissingScenarioXml yields
                /// "XmlCheck.NoInvoice.MissingScenarioXml".
                /// </summary>
                private const string PrefixNoInvoice = PrefixXmlCheck + "NoInvoice.";
                /// <summary>
                /// Scenario-Xml ist leer 
                /// </summary>
                public const string MissingScenarioXml = PrefixNoInvoice + "MissingScenarioXml";
                /// <summary>
                /// Kein passender Scenario-XML-Knoten
                /// </summary>
                public const string NoMatchingScenarioNode = PrefixNoInvoice + "NoMatchingScenarioNode";
                /// <summary>
                /// Zugferd namespace in XmlInvoice not found
                /// </summary>
                public const string NamespaceError = PrefixNoInvoice + "NamespaceError";
            }
        }
    }
}
