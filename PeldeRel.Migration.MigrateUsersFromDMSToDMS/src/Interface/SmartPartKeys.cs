/*
 * Identifiers for the program's four views (waiting, mapping, error and result), each prefixed
 * with the program's namespace to keep it distinct.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface
{
    /// <summary>
    /// Collection of keys for the used controls.
    /// </summary>
    public static class SmartPartKeys
    {
        public const string WaitingSmartPart = "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.WaitingSmartPart";
        public const string MappingSmartPart = "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.MappingSmartPart";
        public const string ErrorSmartPart = "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ErrorSmartPart";
        public const string ResultSmartPart = "PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ResultSmartPart";
    }
}
