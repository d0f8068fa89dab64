// Stand-in for the vendor framework's keyed object: an object known by a key (a smart part is one).
namespace Torderel.Framework.Collections
{
    public interface IKeyedObject
    {
        string Key { get; }
    }
}
