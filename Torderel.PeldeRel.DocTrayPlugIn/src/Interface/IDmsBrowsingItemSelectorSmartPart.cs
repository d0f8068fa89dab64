// The document tray plug-in's contract (project's own), written from its caller (117's user selection dialog): the
// window smart part around the item selector, which tells whether the user cancelled it.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
    public interface IDmsBrowsingItemSelectorSmartPart
    {
        bool IsCanceled { get; }
    }
}
