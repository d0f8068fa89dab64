// The document tray's public contract (project's own), written from its callers (133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>Whether the tray runs with an automation (PEA) at all.</summary>
    public interface IDocTrayAutomationManager
    {
        bool IsAutomationEnabled { get; }
    }
}
