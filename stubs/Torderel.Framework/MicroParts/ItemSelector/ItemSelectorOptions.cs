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
        MultiSelect = 256,
        MoveItems = 512,
        ShowHeader = 1024,
        ShowStatus = 2048,
        ShowEmptyResultgrid = 4096,
        NoOverwriteDoubleItems = 8192,
        SaveEditedItems = 16384,
        ShowSearch = 32768,
        ItemSelectorEnableMove = 65536,
        ItemSelectorEnableCopy = 131072,
        ItemSelectorEnableTarget = 262144,
        ItemSelectorShowToolBarTarget = 524288,
        ItemSelectorShowHeaderSource = 1048576,
        ItemSelectorEnableReorder = 2097152,
        ItemSelectorShowHeaderTarget = 4194304
    }
}
