/*
 * Message identifiers for schema errors, XML errors and read-only files.
 */
namespace PeldeRel.Indi.AutomationExtender.GlobalConstants
{
    public static class MessageIds
    {
        public const string SchemaError = "DDM00001";
        public const string XmlError = "DDM00002";
        public const string ReadOnly = "DDM00003";
    }
}
