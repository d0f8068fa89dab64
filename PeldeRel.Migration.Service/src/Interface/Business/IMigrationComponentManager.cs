/*
 * Reports through one read-only flag whether the database is available.
 */
namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationComponentManager
    {
        bool IsDbAvailable { get; }
    }
}
