// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public.InfoModel.Automation
{
    using System;
    using System.Drawing;

    /// <summary>What an automation shows for one tray entry in the state column: icon, texts, and an optional button.</summary>
    public class TrayItemAutomationState
    {
        public Image Icon { get; set; }

        public string IconText { get; set; }

        public string Text { get; set; }

        /// <summary>Whether the icon is a button; clicking it calls <see cref="ButtonClicked" /> with the entry's document.</summary>
        public bool IsButton { get; set; }

        public Action<ITrayDocument> ButtonClicked { get; set; }
    }
}
