// Stand-in for the vendor's config DB: the inventory of machines of the installation.
namespace Torderel.ConfigDB.CentralConfiguration
{
    using System.Collections.Generic;

    public interface IConfigInventory
    {
        IConfigInventoryMachineConfigurationCentral[] GetMachines(ConfigInventoryMachineRole role);
    }
}
