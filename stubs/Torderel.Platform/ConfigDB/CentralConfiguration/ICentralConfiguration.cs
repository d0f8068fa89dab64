// Stand-in for the vendor's config DB: the central configuration of the installation.
namespace Torderel.ConfigDB.CentralConfiguration
{
    public interface ICentralConfiguration
    {
        IConfigInventory Inventory { get; }
    }
}
