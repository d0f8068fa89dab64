/*
 * Bundles access to the migration's remote services behind one object: control, requirements,
 * confirmation, post-migration, activation and configuration. It also carries switches for running
 * through a Windows service and a way to open a streaming pipe. SetUseWindowsService comes with
 * and without a server name, and OpenStreamingPipe takes a flag for read-only mode.
 */
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.RemoteServiceModel.Streaming;

namespace PeldeRel.Migration.Wizard.Interface.Business
{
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

        void SetUseWindowsService();
        void SetUseWindowsService(string serverName);

        PipeStream OpenStreamingPipe(bool readOnlyMode);
    }
}
