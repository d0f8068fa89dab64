/*
 * Registers a client by process id and returns a result; unregistering takes no arguments.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface IClientObserverWorkItem
    {
        RemoteClientRegistrationResult RegisterClient(int processId);

        void UnregisterClient();
    }
}
