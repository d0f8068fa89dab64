// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public.Business
{
    /// <summary>The page image of a document the viewer saved turned by an angle (90, 180, 270 degrees).</summary>
    public class ImagePageInfo
    {
        public ITrayDocument Document { get; set; }

        public int RotationAngle { get; set; }
    }
}
