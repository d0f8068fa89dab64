/*
 * Constant names for three host applications: the migration plug-in, the migration service and the
 * migration broker service.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public static class HostApplicationKeys
    {
        public const string MigrationPlugIn = "PeldeRel.Migration.PlugIn";

        public const string MigrationService = "PeldeRel.Migration.MigrationService";
        public const string MigrationBrokerService = "PeldeRel.Migration.MigrationBrokerService";
    }
}
