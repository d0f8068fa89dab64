/*
 * Forwards requirements work to the remote requirements Windows service. This covers requirement
 * checks, data quality and requirements reports, inspections, area mapping, ARP transfer and
 * export-path queries. Each method makes one call on a proxy that is fetched from the work item's
 * remote services on first use and then cached. No method validates arguments or transforms
 * results, and nothing here catches remote failures. The two requirements-report getters differ
 * only in which remote method they call.
 */
using System.Linq;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the remote control for requirements service.
    /// </summary>
    [RemoteService(typeof(IRequirementsBrokerService))]
    public class RequirementsBrokerService : IRequirementsBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container kept for the deferred proxy lookup.
        /// </summary>
        private readonly WorkItem _workItem;

        private IRequirementsWindowsService _requirementsWindowsService;

        /// <summary>
        /// Resolved lazily because the constructor does no remote work; the first forwarded call
        /// triggers the lookup.
        /// </summary>
        private IRequirementsWindowsService RequirementsWindowsService
        {
            get
            {
                if (_requirementsWindowsService == null)
                {
                    _requirementsWindowsService = _workItem.RemoteServices
                        .Get<IRequirementsWindowsService>(true);
                }
                return _requirementsWindowsService;
            }
        }

        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="RequirementsBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public RequirementsBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IRequirementsService Members

        /// <summary>
        /// Get the active datapath
        /// </summary>
        /// <returns></returns>
        public string GetActiveDataPath()
        {
            return RequirementsWindowsService.GetActiveDataPath();
        }

        /// <summary>
        /// Checks the requirements.
        /// </summary>
        public void CheckRequirements()
        {
            // Returns no result; the report is exposed separately through the getters below.
            RequirementsWindowsService.CheckRequirements();
        }

        /// <summary>
        /// Updates the data quality report.
        /// </summary>
        public void UpdateDataQualityReport()
        {
            // Also void, so no report comes back from this call.
            RequirementsWindowsService.UpdateDataQualityReport();
        }

        /// <summary>
        /// Gets the requirements report.
        /// </summary>
        /// <returns>remote requirements report object</returns>
        public RemoteRequirementsReport GetRequirementsReport()
        {
            return RequirementsWindowsService.GetRequirementsReport();
        }

        /// <summary>
        /// Gets the requirements report from database.
        /// </summary>
        /// <returns>remote requirements report object</returns>
        public RemoteRequirementsReport GetRequirementsReportFromDb()
        {
            return RequirementsWindowsService.GetRequirementsReportFromDb();
        }

        /// <summary>
        /// Gets the inspection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>return inspection</returns>
        public RemoteInspection GetInspection(string key)
        {
            // The key is passed through uninterpreted; what an unknown key yields is decided
            // remotely.
            return RequirementsWindowsService.GetInspection(key);
        }

        /// <summary>
        /// Updates the area mapping choice.
        /// </summary>
        /// <param name="areaMappingChoice">The area mapping choice.</param>
        public void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice)
        {
            // The choice object is forwarded unchanged, and nothing is applied locally.
            RequirementsWindowsService.UpdateAreaMappingChoice(areaMappingChoice);
        }

        /// <summary>
        /// Updates the area names.
        /// </summary>
        /// <param name="areaDmsCollection">The area names.</param>
        public void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection)
        {
            // The collection is forwarded as given, with no checks on the names.
            RequirementsWindowsService.UpdateAreaNames(areaDmsCollection);
        }

        /// <summary>
        /// Gets the document file information report(aka ARP-Liste).
        /// </summary>
        public void TransferArp()
        {
            // Returns nothing; the transfer happens entirely in the remote service.
            RequirementsWindowsService.TransferArp();
        }

        /// <summary>
        /// Determines whether the Organization is started.
        /// </summary>
        /// <returns>
        /// <c>false</c> if Organization is not started<c>true</c> If organization is started.
        /// </returns>
        public bool IsDokorgStarted()
        {
            // The boolean comes straight from the remote IsDokorgStarted.
            return RequirementsWindowsService.IsDokorgStarted();
        }

        /// <summary>
        /// Gets the export path.
        /// </summary>
        /// <returns></returns>
        public string GetExportPath()
        {
            return RequirementsWindowsService.GetExportPath();
        }

        /// <summary>
        /// Determines whether export path is defined.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is export path defined]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsExportPathDefined()
        {
            // This is a separate remote call; the broker does not derive it from the value
            // GetExportPath returns.
            return RequirementsWindowsService.IsExportPathDefined();
        }

        /// <summary>
        /// Determines whether the migration has to export an ELO database.
        /// </summary>
        public bool IsEloExport()
        {
            return RequirementsWindowsService.IsEloExport();
        }
        #endregion IRequirementsService Members
    }
}
