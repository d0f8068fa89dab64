// Stand-in for the new DMS: the migration information kept in the DMS database (errors and changes of migrated
// documents), read into the migration logger.
namespace PeldeRel.Business.Migration
{
    public interface IMigrationInformationManager
    {
        void ReadErrorsFromDb();

        void ReadChangesFromDb();
    }
}
