// Stand-in for the framework's service bus: starts a named process (a work item type) with its input.
namespace Torderel.Framework.ServiceBus
{
    public interface ITorderelServiceBus
    {
        void ExecuteProcess(string processName, object data);

        Acknowledgement ExecuteProcessSynchron(string processName, object data);
    }
}
