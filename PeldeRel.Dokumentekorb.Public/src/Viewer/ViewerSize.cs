// The document tray's viewer contract (project's own), written from its callers (002, 069, 133).
namespace PeldeRel.Dokumentekorb.Public.Viewer
{
    public class ViewerSize
    {
        public ViewerSize(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
