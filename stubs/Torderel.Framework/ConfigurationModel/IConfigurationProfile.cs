// Stand-in for the vendor framework's configuration profile: where a program takes its configuration from (services,
// plug-ins to load, configuration contexts).
namespace Torderel.Framework.ConfigurationModel
{
    using System.Xml.Linq;
    using Torderel.Framework.WorkItemModel;

    public interface IConfigurationProfile
    {
        /// <summary>The file the configuration is read from (null where it is no file).</summary>
        string Location { get; }

        /// <summary>Registers the services and loads the plug-ins the configuration names, in the root work item.</summary>
        void AddServices(WorkItem rootWorkItem);

        /// <summary>The configuration document.</summary>
        XDocument LoadConfiguration();
    }
}
