// Stand-in for the vendor framework's collection change arguments: the item about to be changed (removed); a handler
// may cancel the change.
namespace Torderel.Framework.Collections
{
    public class CollectionItemChangeCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CollectionItemChangeCancelEventArgs(HierarchicalCollectionItem item)
        {
            this.Item = item;
        }

        public HierarchicalCollectionItem Item { get; }
    }
}
