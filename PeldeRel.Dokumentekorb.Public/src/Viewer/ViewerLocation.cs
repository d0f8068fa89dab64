// The document tray's viewer contract (project's own), written from its callers (002, 069, 133).
namespace PeldeRel.Dokumentekorb.Public.Viewer
{
    public class ViewerLocation
    {
        public ViewerLocation(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }
}
