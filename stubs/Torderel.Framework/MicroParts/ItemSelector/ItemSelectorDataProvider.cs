// Stand-in for the vendor framework's item selector lists: the items offered, the items searched and the items chosen.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    public class ItemSelectorDataProvider
    {
        public ItemSelectorItemCollection SourceItems { get; } = new ItemSelectorItemCollection();

        public ItemSelectorItemCollection SearchItems { get; } = new ItemSelectorItemCollection();

        public ItemSelectorItemCollection TargetItems { get; } = new ItemSelectorItemCollection();
    }
}
