// Stand-in for the vendor's config DB: a product entry of the config DB with its installed version.
namespace Torderel.ConfigDB
{
    public interface IConfigProduct
    {
        string ProductVersion { get; }
    }
}
