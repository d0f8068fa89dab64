// Stand-in for the vendor framework's process step of a process work item: one step of a chain; Next is the step run
// after it.
namespace Torderel.Framework.ServiceBus
{
    public interface IProcessStep
    {
        IProcessStep Next { get; set; }

        void Execute(object data);
    }
}
