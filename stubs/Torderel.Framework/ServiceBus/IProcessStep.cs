// Stand-in for the framework's service-bus process step as a process work item chains it: each step names the next.
namespace Torderel.Framework.ServiceBus
{
    public interface IProcessStep
    {
        IProcessStep NextStep { get; set; }
    }
}
