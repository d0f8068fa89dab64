// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using PeldeRel.Dokumentekorb.Public.InfoModel;

    /// <summary>The tray's settings of the current user.</summary>
    public interface IDocTraySettingsManager
    {
        DocTrayUserSettings UserSettings { get; }
    }
}
