// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    /// <summary>The shortcut of a viewer menu entry.</summary>
    public enum ViewerKey
    {
        None,
        Shift_Alt_Control_B,
        Shift_Control_M,
    }
}
