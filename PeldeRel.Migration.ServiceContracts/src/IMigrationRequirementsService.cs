/*
 * The readiness checks as a service of the host (registered by 078's MigrationRequirementsService): every check of
 * IMigrationRequirementsWorkItem, and Shutdown, which ends the hosting process.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public interface IMigrationRequirementsService : IMigrationRequirementsWorkItem
    {
        void Shutdown();
    }
}
