// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration
{
    /// <summary>Where a side view (OCR, invoice) of the viewer is placed, or hidden.</summary>
    public enum ViewerPlacement
    {
        Hidden,
        BottomLeft,
        BottomRight,
        Left,
        Right,
    }
}
