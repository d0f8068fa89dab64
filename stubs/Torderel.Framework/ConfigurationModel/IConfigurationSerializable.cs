// Stand-in for the vendor framework's configuration class contract: built from its stored data, gives data to store.
namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationSerializable
    {
        object GetConfigurationData();
    }
}
