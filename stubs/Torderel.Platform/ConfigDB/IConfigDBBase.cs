// Stand-in for the vendor's config DB: the base view of the config DB that hands out a component (product) by id.
namespace Torderel.ConfigDB
{
    public interface IConfigDBBase
    {
        IConfigDBComponent GetComponent(string componentId);
    }
}
