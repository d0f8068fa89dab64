using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    using System.ServiceModel;

    /// <summary>
    /// Interface in the windows service for checking the post migration state of the DMS archive
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/PostMigrationService/v01")]
    public interface IPostMigrationService
    {
        /// <summary>
        /// Returns additional information about the DPA after/during the migration.
        /// </summary>
        /// <returns>A <see cref="RemotePostMigrationReport" />.</returns>
        [OperationContract]
        RemotePostMigrationReport GetPostMigrationReport();
    }
}
