/*
 * Supplies the string keys under which the checker's reports, error type, document list, button
 * visibility, list headline and expert infos are stored and read. Each value is one fixed prefix
 * plus the member name, so no two keys in this class are equal.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
    public static class StateKeys
    {
        public const string CheckMigrationReport = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.CheckMigrationReport";
        public const string CheckMigrationRevisionsReport = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.CheckMigrationRevisionsReport";

        public const string ErrorType = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ErrorType";
        public const string DocumentList = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.DocumentList";

        public const string SaveButtonVisible = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SaveButtonVisible";
        public const string PrintButtonVisible = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.PrintButtonVisible";
        public const string HeadlineDocumentList = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.HeadlineDocumentList";
        /// <summary>
        /// Not the same string as WorkspaceKeys.ExpertInfos, whose value uses a Workspaces prefix.
        /// </summary>
        public const string ExpertInfos = "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ExpertInfos";
    }
}
