// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.MicroParts.SettingsDialog;

    /// <summary>
    /// An automation (the PEA inbound-mail assistant, the Fred accounting assistant) plugged into the tray: the tray asks it
    /// for menu entries and settings pages, tells it of imported, deleted, merged, split, moved and grouped entries and
    /// lets it set each entry's state.
    /// </summary>
    public interface IAutomationExtender
    {
        bool Enabled { get; }

        bool IsStateColumnVisible { get; }

        string StateColumnName { get; }

        bool ShowOcrWindow { get; }

        bool ShowContextInformation { get; }

        bool IsManualImportEnabled { get; }

        event EventHandler<DataEventArgs<bool>> AutomationEnablingChanged;

        event EventHandler NewTrayInformationReceived;

        event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;

        List<AutomationActionSetting> GetContextMenuEntries();

        List<AutomationActionSetting> GetMenuEntries();

        AutomationActionSetting GetToolbarButtonSettings();

        AutomationSettingsHints GetAutomationSettingsHints();

        void SetDocumentState(ITrayItem trayItem);

        void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments);

        void OnTrayItemsMerged(ITrayItem mergedTrayItem, IList<ITrayItem> trayItems);

        void OnTrayItemSplitted(ITrayItem splittedTrayItem, IList<ITrayDocument> newTrayDocuments);

        void OnTrayItemMoved(ITrayItem trayItem, ITrayItem destinationItem);

        void OnTrayItemsGrouped(IList<ITrayItem> trayItems);

        void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext);

        void LoadSettingsWorkItem(ISettingsDialogItem settingsDialogItem);

        void DisposeSettingsWorkItem();

        void SaveSettings();

        void OnApplicationShutDown();
    }
}
