// Stand-in for the vendor framework's hierarchical collection: a list of items, each holding its datum and its own
// child collection.
namespace Torderel.Framework.Collections
{
    using System.Collections.ObjectModel;

    public class HierarchicalCollection : Collection<HierarchicalCollectionItem>
    {
    }
}
