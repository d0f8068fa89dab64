/*
 * Contract through which the wizard reaches every migration service without knowing whether calls
 * run in-process, go to the local Windows service or pass through a server broker.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Business
{
    using PeldeRel.Migration.ServiceContracts;
    using Torderel.Framework.RemoteServiceModel.Streaming;

    public interface ICommunicationManager
    {
        bool IsFeatureWindowsServiceActive { get; set; }

        bool UseWindowsService { get; }

        IMigrationControlService MigrationControlService { get; }

        IRequirementsService RequirementsService { get; }

        IConfirmationService ConfirmationService { get; }

        IPostMigrationService PostMigrationService { get; }

        IActivationService ActivationService { get; }

        IMigrationConfigurationService MigrationConfigurationService { get; }
        IResetMigrationService ResetMigrationService { get; }

        void SetUseWindowsService();
        void SetUseWindowsService(string serverName);
        /// <summary>
        /// Starts an error report download on the service side and returns the client end of the
        /// pipe it writes to.
        /// </summary>
        PipeStream OpenStreamingPipe(bool readOnlyMode);
    }
}
