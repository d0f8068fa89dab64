// Stand-in for the vendor's config DB: one machine of the inventory and its roles.
namespace Torderel.ConfigDB.CentralConfiguration
{
    public interface IConfigInventoryMachineConfigurationCentral
    {
        string MachineName { get; }

        bool IsInRole(ConfigInventoryMachineRole role);
    }
}
