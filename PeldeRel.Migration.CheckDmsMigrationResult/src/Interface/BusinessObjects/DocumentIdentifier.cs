/*
 * Identifiers of a classic archive document, both held as strings.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
    public class DocumentIdentifier
    {
        public string DocumentGuidClassic { get; set; }
        public string DocumentIdClassic { get; set; }
    }
}
