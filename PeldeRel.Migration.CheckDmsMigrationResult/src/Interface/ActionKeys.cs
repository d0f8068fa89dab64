/*
 * Action identifiers whose values equal their own names through nameof, so renaming a constant
 * also changes its value.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
    public static class ActionKeys
    {
        public const string OpenNotMigratedDocumentList = nameof(OpenNotMigratedDocumentList);
        public const string OpenExcludedDocumentList = nameof(OpenExcludedDocumentList);
        public const string OpenNotMigratedRevisionsList = nameof(OpenNotMigratedRevisionsList);
    }
}
