// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>Hints an automation gives the tray's settings page: whether they show, and the texts on deleting and on handing data on.</summary>
    public class AutomationSettingsHints
    {
        public bool Visible { get; set; }

        public string HintDelete { get; set; }

        public string HintTransferData { get; set; }
    }
}
