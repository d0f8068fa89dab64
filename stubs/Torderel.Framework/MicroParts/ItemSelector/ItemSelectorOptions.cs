// Stand-in for the vendor framework's item selector options: which moves the selector allows and which buttons it shows.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    [System.Flags]
    public enum ItemSelectorOptions
    {
        None = 0,
        CanAddItem = 1,
        CanAddAll = 2,
        CanRemoveItem = 4,
        CanRemoveAll = 8,
        AddButtonVisible = 16,
        AddAllVisible = 32,
        RemoveButtonVisible = 64,
        RemoveAllVisible = 128,
        MultiSelect = 256
    }
}
