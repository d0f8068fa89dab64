// Stand-in for the vendor framework's item selector data contract: the headers and status texts over both lists and
// the lists themselves.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    public interface IItemSelectorData
    {
        string SourceHeader { get; set; }

        string TargetHeader { get; set; }

        string SourceStatus { get; set; }

        string TargetStatus { get; set; }

        ItemSelectorDataProvider DataProvider { get; }
    }
}
