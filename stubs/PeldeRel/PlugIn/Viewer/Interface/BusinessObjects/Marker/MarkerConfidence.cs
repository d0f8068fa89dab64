// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker
{
    /// <summary>The colour a marker is drawn in, by how sure its value is.</summary>
    public enum MarkerConfidence
    {
        None,
        Green,
        Yellow,
        Red,
    }
}
