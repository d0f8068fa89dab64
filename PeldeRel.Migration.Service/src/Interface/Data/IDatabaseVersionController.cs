/*
 * Checks through two separate calls that the database is reachable and that its version fits.
 */
namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IDatabaseVersionController
    {
        bool IsDatabaseAvailable();

        bool IsDatabaseVersionOk();
    }
}
