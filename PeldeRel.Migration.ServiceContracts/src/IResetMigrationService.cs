using System.ServiceModel;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Interface in the windows service for resetting the ManagementStudioDatabase
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/Dms/ResetMigrationService/v01")]
    public interface IResetMigrationService
    {
        /// <summary>
        /// Reset the ManagementStudio-Database to initial
        /// </summary>
        [OperationContract]
        void ResetMigration();
    }
}
