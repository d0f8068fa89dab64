// The document tray's public contract (project's own), written from its caller (002's IndexMaskPresentation, which
// stores it in the index data under IndexMask.SourceType and reads it back by name).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>Where a tray document's index data came from.</summary>
    public enum SourceTyp
    {
        Unknown,
        New_ReceivedDataFromAnalyserUnit,
    }
}
