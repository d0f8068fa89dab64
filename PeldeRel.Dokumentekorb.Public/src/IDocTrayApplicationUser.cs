// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>The user the tray runs for.</summary>
    public interface IDocTrayApplicationUser
    {
        /// <summary>The user's account identifier (what the recognition messages are addressed to).</summary>
        string UserAccountIdentifier { get; }
    }
}
