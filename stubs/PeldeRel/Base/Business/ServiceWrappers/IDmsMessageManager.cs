// Stand-in for the new DMS's message manager: the framework's messages (DOK… ids) shown for a work item.
namespace PeldeRel.Base.Business.ServiceWrappers
{
    using Torderel.Framework.Messages;

    public interface IDmsMessageManager : IMessageManager
    {
    }
}
