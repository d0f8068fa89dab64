// Stand-in for the vendor framework's item explorer work item (117 checks that one is registered before it builds its
// user selection dialog).
namespace Torderel.Framework.MicroParts.ItemExplorer
{
    public interface IItemExplorerWorkItem
    {
    }
}
