using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    /// <summary>
    /// Declares the service that returns the migration statistics shown in the status view.
    /// </summary>
    public interface IStatusMigrationStatisticsManager
    {
        MigrationStatistic GetStatusMigrationStatistics();
    }
}
