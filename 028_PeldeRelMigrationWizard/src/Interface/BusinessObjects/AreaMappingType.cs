/*
 * Two ways of mapping areas: client-related or case-file-related.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum AreaMappingType
    {
        ClientRelated, CaseFileRelated,
    }
}
