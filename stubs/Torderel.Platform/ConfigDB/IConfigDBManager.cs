// Stand-in for the vendor's config DB client: the service that hands out the config DB of this installation.
namespace Torderel.ConfigDB
{
    public interface IConfigDBManager
    {
        IConfigDB ConfigDB { get; }
    }
}
