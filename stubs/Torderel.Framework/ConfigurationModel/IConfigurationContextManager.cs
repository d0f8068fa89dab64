// Stand-in for the vendor framework: the configuration contexts by key (the configuration manager answers them).
namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationContextManager
    {
        IConfigurationContext GetConfigurationContext(string key);
    }
}
