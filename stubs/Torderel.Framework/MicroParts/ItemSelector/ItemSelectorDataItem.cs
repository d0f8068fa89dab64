// Stand-in for the vendor framework's item selector data: the headers and status texts over both lists and the lists.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    public class ItemSelectorDataItem : IItemSelectorData
    {
        public string SourceHeader { get; set; }

        public string TargetHeader { get; set; }

        public string SourceStatus { get; set; }

        public string TargetStatus { get; set; }

        public ItemSelectorDataProvider DataProvider { get; } = new ItemSelectorDataProvider();
    }
}
