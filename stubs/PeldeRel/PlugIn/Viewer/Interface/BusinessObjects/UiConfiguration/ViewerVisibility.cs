// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration
{
    /// <summary>Whether a part of the viewer is shown.</summary>
    public enum ViewerVisibility
    {
        Hidden,
        Visible,
        Preferred,
    }
}
