using System.ServiceModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Interface for the migration configuration wcf service
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/MigrationConfiguration/v01")]
    public interface IMigrationConfigurationService
    {
        /// <summary>
        /// Gets the migration configuration from the settings database
        /// </summary>
        /// <returns>The migration configuration</returns>
        [OperationContract]
        RemoteMigrationServiceConfiguration GetMigrationConfiguration();

        /// <summary>
        /// Sets the migration configuration which will be saved in the settings database
        /// </summary>
        /// <param name="remoteMigrationServiceConfiguration">The configuration</param>
        [OperationContract]
        void SetMigrationConfiguration(RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration);

        /// <summary>
        /// Reset the migration configuration in the settings database
        /// </summary>
        [OperationContract]
        void ResetMigrationConfiguration();

        /// <summary>
        /// Gets a migration configuration setting which is specific for the current data path
        /// </summary>
        /// <param name="key">The setting key</param>
        /// <returns>The setting value</returns>
        [OperationContract]
        string GetSettingDataPathSpecific(string key);

        /// <summary>
        /// Writes a migration configuration setting which is specific for the current data path
        /// </summary>
        /// <param name="key">The setting key</param>
        /// <param name="value">The setting value</param>
        [OperationContract]
        void WriteSettingDataPathSpecific(string key, string value);

        /// <summary>
        /// Gets a migration configuration setting which is not specific for the current data path
        /// </summary>
        /// <param name="key">The setting key</param>
        /// <returns>The setting value</returns>
        [OperationContract]
        string GetSetting(string key);

        /// <summary>
        /// Writes a migration configuration setting which is not specific for the current data path
        /// </summary>
        /// <param name="key">The setting key</param>
        /// <param name="value">The setting value</param>
        [OperationContract]
        void WriteSetting(string key, string value);

        /// <summary>
        /// Validates if the current user/windows identity is in a DMS classic admin group
        /// </summary>
        /// <returns>The result of the validation of the user and the environment</returns>
        [OperationContract]
        UserValidResult IsUserValid();

        /// <summary>
        /// Shuts down the windows service
        /// </summary>
        [OperationContract]
        void ShutdownService();

        /// <summary>
        /// Checks the active dms data path, compares it with the stored one. If it changed, the event [DataPathChanged](xref:PeldeRel.Migration.ServiceContracts.MessagingTopics#PeldeRel_Migration_ServiceContracts_MessagingTopics_DataPathChanged) is fired.
        /// </summary>
        /// <returns>True if the data path has changed, otherwise false</returns>
        [OperationContract]
        bool HasDataPathChanged();

        /// <summary>
        /// Registers a client. If there is a process with the id already registered, the info about the process (e.g. the process name) is returned.
        /// </summary>
        /// <param name="processId">The id of the client process</param>
        /// <returns>The info about the process</returns>
        [OperationContract]
        RemoteClientRegistrationResult RegisterClient(int processId);

        /// <summary>
        /// Unregisters a client.
        /// </summary>
        [OperationContract]
        void UnregisterClient();
    }
}
