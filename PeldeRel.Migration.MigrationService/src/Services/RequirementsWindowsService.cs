/*
 * Exposes requirement checks, area mapping updates, data transfer and requirement reports as a
 * remote service. The constructor takes the requirements service and the executor from the work
 * item's services. Every member then passes the matching requirements call to the executor as a
 * method group, along with its argument when it has one, and returns whatever the executor
 * returns. No member calls the requirements service directly.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrationService.Services
{
    [RemoteService(typeof(IRequirementsWindowsService))]
    public class RequirementsWindowsService : IRequirementsWindowsService
    {
        private readonly IExecutionWorkItem _executionWorkItem;
        private readonly IRequirementsService _requirementsService;

        #region Construction and Destruction

        [InjectionConstructor]
        public RequirementsWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, nameof(workItem));

            _requirementsService = workItem.Services.Get<IRequirementsService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        #endregion
        #region IRequirementsWindowsService

        /// <summary>
        /// A method group that returns a value binds to the Func overload, so the executor's result
        /// is returned.
        /// </summary>
        public string GetActiveDataPath() => _executionWorkItem.Execute(_requirementsService.GetActiveDataPath);

        /// <summary>
        /// A void method group binds to the Action overload, which has no result to return.
        /// </summary>
        public void CheckRequirements() => _executionWorkItem.Execute(_requirementsService.CheckRequirements);

        public void UpdateDataQualityReport() => _executionWorkItem.Execute(_requirementsService.UpdateDataQualityReport);

        public RemoteRequirementsReport GetRequirementsReport() => _executionWorkItem.Execute(_requirementsService.GetRequirementsReport);

        public RemoteRequirementsReport GetRequirementsReportFromDb() 
            => _executionWorkItem.Execute(_requirementsService.GetRequirementsReportFromDb);

        /// <summary>
        /// The type arguments are written out so the key is passed as the single argument of the
        /// result-returning overload.
        /// </summary>
        public RemoteInspection GetInspection(string key) => _executionWorkItem.Execute<string, RemoteInspection>(_requirementsService.GetInspection, key);

        /// <summary>
        /// The parameter type is inferred from the argument, which selects the one-argument Action
        /// overload.
        /// </summary>
        public void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice) => _executionWorkItem.Execute(_requirementsService.UpdateAreaMappingChoice, areaMappingChoice);

        public void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection) => _executionWorkItem.Execute(_requirementsService.UpdateAreaNames, areaDmsCollection);

        public void TransferArp() => _executionWorkItem.Execute(_requirementsService.TransferArp);

        public bool IsDokorgStarted() => _executionWorkItem.Execute(_requirementsService.IsDokorgStarted);
        public bool IsExportPathDefined() => _executionWorkItem.Execute(_requirementsService.IsExportPathDefined);

        public string GetExportPath() => _executionWorkItem.Execute(_requirementsService.GetExportPath);

        public bool IsEloExport() => _executionWorkItem.Execute(_requirementsService.IsEloExport);

        #endregion
    }
}
