// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>A tray document's file in the tray's local cache.</summary>
    public interface ICachedFile
    {
        string FilePath { get; }
    }
}
