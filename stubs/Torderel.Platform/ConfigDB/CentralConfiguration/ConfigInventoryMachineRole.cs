// Stand-in for the vendor's config DB: the roles a machine of the inventory has.
namespace Torderel.ConfigDB.CentralConfiguration
{
    public enum ConfigInventoryMachineRole
    {
        DMSServer,
        DmsServer = DMSServer,
        Dms,
        Dmsstation,

        // Roles the migration engine asks about.
        Server,
        Faststation,

        // The hosting server that runs the global migration service (074).
        MigrationHostingServer,
    }
}
