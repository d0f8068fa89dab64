/*
 * Returns one data quality report from a single call with no arguments.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IDataQualityManager
    {
        RemoteDataQualityReport GetReport();
    }
}
