// Stand-in for the framework's configuration profile: where an application takes its services from.
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationProfile
    {
        void AddServices(WorkItem rootWorkItem);
    }
}
