// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker
{
    /// <summary>A rectangle marked on a page of a viewer item, with a header, a value and its confidence.</summary>
    public class ViewerMarker
    {
        public ViewerMarker(string id, int page, double x, double y, double width, double height, string header, string value, MarkerConfidence confidence)
        {
            this.Id = id;
            this.Page = page;
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
            this.Header = header;
            this.Value = value;
            this.Confidence = confidence;
        }

        public string Id { get; }

        public int Page { get; }

        public double X { get; }

        public double Y { get; }

        public double Width { get; }

        public double Height { get; }

        public string Header { get; }

        public string Value { get; }

        public MarkerConfidence Confidence { get; }
    }
}
