/*
 * Manifest resource name of the XSD that analyser XML is validated against.
 */
namespace PeldeRel.Recognition
{
    public static class EmbeddedResourceNamespaces
    {
        public const string DocumentValidationXsd = "PeldeRel.Recognition.ServiceContracts.ValidationFiles.AnalyserData.xsd";
    }
}
