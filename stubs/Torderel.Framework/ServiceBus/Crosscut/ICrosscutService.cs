// Stand-in for the framework's crosscut service: runs an operation through the process configured for it.
namespace Torderel.Framework.ServiceBus.Crosscut
{
    public interface ICrosscutService
    {
        OperationResult Execute(Operation operation);
    }
}
