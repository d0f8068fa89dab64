// Stand-in for the framework's configuration context of a key (a plug-in or the application).
namespace Torderel.Framework.ConfigurationModel
{
    public class ConfigurationContext : IConfigurationContext
    {
        public ConfigurationContext(string key, string location)
        {
            Key = key;
            Location = location;
        }

        public string Key { get; }

        public string Location { get; }
    }
}
