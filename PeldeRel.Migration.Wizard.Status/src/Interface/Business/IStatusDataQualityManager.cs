/*
 * Declares the service that returns the data quality statistic for the status view.
 */
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    public interface IStatusDataQualityManager
    {
        DataQualityStatistic GetStatusDataQualityStatistic();
    }
}
