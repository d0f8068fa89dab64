/*
 * Builds a data quality report by asking the controller for the last run time and seven separate
 * error counts, then derives totals and freshness from them. The controller is looked up lazily
 * from the work item on first use.
 */
using System;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IDataQualityManager"/>.
  /// This class is just a facade and does not contain any business methods.
  /// </summary>
  [Service(typeof(IDataQualityManager))]
  public class DataQualityManager : IDataQualityManager
  {
    readonly WorkItem _workItem;
    IDataQualityController _dataQualityController;

    IDataQualityController DataQualityController
    {
      get { return _dataQualityController ?? (_dataQualityController = _workItem.Services.Get<IDataQualityController>(true)); }
    }

    /// <summary>
    /// Age limit, in whole days, for the last run to count as up to date.
    /// </summary>
    readonly int _maxRunTimeAge = 7;

    [InjectionConstructor]
    public DataQualityManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    //NOTE: It's a workaround to summarize all error counts into a single data transfer object.
    public RemoteDataQualityReport GetReport()
    {
      var report = new RemoteDataQualityReport
        {
          ReportUpToDate = true,
          LastRun = DataQualityController.GetLastRun(),
          StammdatenErrorCount = DataQualityController.GetStammdatenErrorCount(),
          ArpErrorCount = DataQualityController.GetNumberOfArpErrors(),
          ErledigerErrorCount = DataQualityController.GetErledigerErrorCount(),
          VmErrorCount = DataQualityController.GetVmErrorCount(),
          VjErrorCount = DataQualityController.GetVjErrorCount(),
          StatusErrorCount = DataQualityController.GetStatusErrorCount(),
          DeletedMandantDataErrorCount = DataQualityController.GetDeletedMandantDataErrorCount()
        };

      // Only whole days count. A run 6 days 23 hours ago gives Days 6 and is up to date, while one
      // 7 days ago gives 7 and is not. A LastRun in the future gives a negative value and also
      // counts as up to date.
      report.LastRunUpToDate = DateTime.Now.Subtract(report.LastRun).Days < _maxRunTimeAge;
      report.ErrorCount = report.StammdatenErrorCount +
                          report.ArpErrorCount +
                          report.ErledigerErrorCount +
                          report.VmErrorCount +
                          report.VjErrorCount +
                          report.StatusErrorCount +
                          report.DeletedMandantDataErrorCount;
      // For example, counts 2, 1, 0, 4, 0, 3, 1 in the order set above give ErrorCount 11 and
      // ImportantErrorCount 2 + 1 + 1 = 4 from the Stammdaten, Arp and DeletedMandantData counts.
      report.ImportantErrorCount = report.StammdatenErrorCount + report.ArpErrorCount + report.DeletedMandantDataErrorCount;
      return report;
    }
  }
}
