// The document tray's viewer contract (project's own), written from its callers (002, 069, 133).
namespace PeldeRel.Dokumentekorb.Public.Viewer
{
    /// <summary>A region of a page the viewer highlights, with the value found there and how sure it is.</summary>
    public class ViewerGeometry
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public ViewerConfidence Confidence { get; set; }

        public int Page { get; set; }

        public ViewerLocation Location { get; set; }

        public ViewerSize Size { get; set; }
    }
}
