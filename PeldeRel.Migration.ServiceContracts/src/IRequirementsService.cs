using System.ServiceModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Interface in the windows service for checking the requirements
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/Dms/Requirements/v01")]
    public interface IRequirementsService
    {
        /// <summary>
        /// Returns the active working dir
        /// </summary>
        /// <returns>The path to the working dir</returns>
        [OperationContract]
        string GetActiveDataPath();

        /// <summary>
        /// Starts the requirements check and waits until the requirements are available
        /// </summary>
        [OperationContract]
        void CheckRequirements();

        /// <summary>
        /// Starts the data quality check after areas have been assigned
        /// </summary>
        [OperationContract]
        void UpdateDataQualityReport();

        /// <summary>
        /// Get report of requirements.
        /// </summary>
        /// <returns>report for requirements.</returns>
        [OperationContract]
        RemoteRequirementsReport GetRequirementsReport();

        /// <summary>
        /// Get report of requirements from database.
        /// </summary>
        /// <returns>report for requirements from database.</returns>
        [OperationContract]
        RemoteRequirementsReport GetRequirementsReportFromDb();

        /// <summary>
        /// Gets a inspection result by key from the requirements result report
        /// </summary>
        /// <param name="key">The key of the inspection</param>
        /// <returns>The inspection representation for the client</returns>
        [OperationContract]
        RemoteInspection GetInspection(string key);

        /// <summary>
        /// Updates the area mapping type (area relation for DMS DPA)
        /// </summary>
        /// <param name="areaMappingChoice">The area mapping type in the settings database</param>
        [OperationContract]
        void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice);

        /// <summary>
        /// Updates the area names in ARP from the area list
        /// </summary>
        /// <param name="areaDmsCollection">The area names and their area ids</param>
        [OperationContract]
        void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection);

        /// <summary>
        /// Transfers the Ablagerahmenplan to the DMS archive
        /// </summary>
        [OperationContract]
        void TransferArp();

        /// <summary>
        /// Checks if Dokorg is stated
        /// </summary>
        /// <returns>True when the process is running, otherwise false.</returns>
        [OperationContract]
        bool IsDokorgStarted();

        /// <summary>
        /// Checks if export is running and Gets the Path to the export folder
        /// </summary>
        /// <returns>Returns the path to the export folder while export is running</returns>
        [OperationContract]
        string GetExportPath();

        /// <summary>
        /// Checks if there is an export path defined in general settings
        /// </summary>
        /// <returns>True if an export path is defined, otherwise false</returns>
        [OperationContract]
        bool IsExportPathDefined();

        /// <summary>
        /// Checks if Ela export is active
        /// </summary>
        /// <returns>True when Ela is active, otherwise false.</returns>
        [OperationContract]
        bool IsEloExport();
    }
}
