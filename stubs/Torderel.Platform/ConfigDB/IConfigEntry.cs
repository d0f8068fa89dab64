// Stand-in for the vendor's config DB: an entry (name and value) of a settings key.
namespace Torderel.ConfigDB
{
    public interface IConfigEntry
    {
        string Name { get; }

        object Value { get; set; }
    }
}
