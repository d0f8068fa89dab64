using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    /// <summary>
    /// Declares the service that returns one statistic entry for each post-migration category.
    /// </summary>
    public interface IStatusPostMigrationManager
    {
        List<PostMigrationStatistic> GetPostMigrationStatistic();
    }
}
