/*
 * Namespaces of the migration that files of this part import but whose types are not in the repo
 * (PostMigrationWorkItem, RequirementsWorkItem, SystemWideImportPathInspectionExecuter use none of them).
 */
namespace PeldeRel.Migration.Data
{
    internal static class ImportedNamespace
    {
    }
}

namespace PeldeRel.Migration.Base.Data
{
    internal static class ImportedNamespace
    {
    }
}

namespace PeldeRel.Migration.Workflow.Inspections
{
    internal static class ImportedNamespace
    {
    }
}
