// Stand-in for the vendor framework's configuration context of a key.
namespace Torderel.Framework.ConfigurationModel
{
    public class ConfigurationContext : IConfigurationContext
    {
        public ConfigurationContext(string key, string location)
        {
            this.Key = key;
            this.Location = location;
        }

        public ConfigurationContext(string key, IConfigurationProfile profile)
        {
            this.Key = key;
            this.Profile = profile;
            this.Location = profile?.Location;
        }

        public string Key { get; }

        public string Location { get; }

        public IConfigurationProfile Profile { get; }

        public override string ToString() => this.Key;
    }
}
