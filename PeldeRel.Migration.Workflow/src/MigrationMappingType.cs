/*
 * The mappings between classic keys and DMS records that XmlImport keeps during a migration and stores in the
 * settings folder between runs.
 */
namespace PeldeRel.Migration.Workflow
{
    public enum MigrationMappingType
    {
        Domains,
        ImportDokTypSearchDomain,
        OrgScopes,
        AppSignatures,
        Users,
        KniggeSysRowId,
        BoPersons,
        BoPersonTypes,
        BoSeminars,
        BoSeminarTypes,
        BoTopics,
        BoTopicTypes,
        BoTopicBoards,
        BoDocumentStates,
    }
}
