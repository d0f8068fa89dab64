// The document tray's viewer contract (project's own), written from its callers (002, 069, 133).
namespace PeldeRel.Dokumentekorb.Public.Viewer
{
    /// <summary>The colour of a highlighted region by the recognition's confidence.</summary>
    public enum ViewerConfidence
    {
        UNKNOWN,
        Red,
        High,
        Exact,
    }
}
