/*
 * Two ways of mapping areas: client-related or case-file-related.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum AreaMappingType
    {
        ClientRelated, CaseFileRelated,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Client = ClientRelated,
        Cases = CaseFileRelated
    }
}
