// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    /// <summary>The icon beside an item's info message.</summary>
    public enum ViewerMessageIcon
    {
        Hidden,
        Information,
        Warning,
        Error,
    }
}
