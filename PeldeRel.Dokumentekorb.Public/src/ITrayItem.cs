// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using PeldeRel.Dokumentekorb.Public.InfoModel.Automation;

    /// <summary>One entry of the document tray's list: a single document or a container (Vorgang) of documents.</summary>
    public interface ITrayItem
    {
        /// <summary>The document of this entry (the first one of a container).</summary>
        ITrayDocument TrayDocument { get; }

        /// <summary>The container this entry stands for, or null for a single document.</summary>
        ITrayContainer TrayContainer { get; }

        bool IsDocument { get; }

        bool IsContainer { get; }

        /// <summary>The file extension of the entry's document (what the automations decide analysability by).</summary>
        string Application { get; }

        /// <summary>The automation's state shown in the tray's state column.</summary>
        TrayItemAutomationState AutomationState { get; }
    }
}
