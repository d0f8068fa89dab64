// Stand-in for the vendor framework's hierarchical collection item: a datum and the items below it.
namespace Torderel.Framework.Collections
{
    public class HierarchicalCollectionItem
    {
        public object Data { get; set; }

        public HierarchicalCollection Children { get; } = new HierarchicalCollection();
    }
}
