// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    /// <summary>Where a viewer menu entry goes.</summary>
    public enum ViewerMenuType
    {
        ToolBar,
        ContextMenu,
    }
}
