// Stand-in for the vendor's config DB: this installation's machines and their roles.
namespace Torderel.ConfigDB
{
    using Torderel.ConfigDB.CentralConfiguration;

    public interface IConfigDB
    {
        ICentralConfiguration GetCentralConfiguration();

        IConfigInventoryMachineConfigurationCentral GetCurrentMachineConfiguration();

        /// <summary>A component registered in the config DB; throws where it has none.</summary>
        IConfigDBComponent GetComponent(string componentId);
    }
}
