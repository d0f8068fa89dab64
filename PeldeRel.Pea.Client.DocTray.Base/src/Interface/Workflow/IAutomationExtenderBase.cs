/*
 * Contract that an automation extender offers to the tray. It exposes the file system watcher work
 * item, processes imported tray documents with an import context, sets document states and reacts
 * to deletions. It also supplies menu, context menu and toolbar entries plus availability hints.
 * InitPea takes a PeaInitConfiguration whose defaults are no automatic start and a license check,
 * and RestartPea restarts the watcher. OEM implementations must stay backward compatible with
 * these members, so adding or changing a member breaks every existing implementation.
 */
using System.Collections.Generic;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.InfoModel;
using PeldeRel.Dokumentekorb.Public.InfoModel.Automation;
using PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject;

namespace PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow
{
  /// <summary>
  /// Interface für die DocTray Vorgangsautomatik Funktionalität in den OEMs, die abwärts kompatibel sein müssen.
  /// Die Methoden hier werden bis DOC 8.6 in den OEMs erwartet.
  /// </summary>
  public interface IAutomationExtenderBase
  {
    /// <summary>
    /// Startet die Basis (the work item's run; 039 starts it so)
    /// </summary>
    void Run();

    /// <summary>
    /// Liefert die <see cref="IDocTrayFileSystemWatcherWorkItem" />
    /// </summary>
    IDocTrayFileSystemWatcherWorkItem DocTrayFileSystemWatcherWorkItem
    {
      get;
    }

    /// <summary>
    /// Readable and writable flag without a documented meaning here; what setting it does is up to
    /// each implementation.
    /// </summary>
    bool IsPeaEnabled { get; set; }

    /// <summary>
    /// Verarbeitet die übergebenen Tray-Dokumente nach den in der Automatik zugeordneten Aktionen.
    /// </summary>
    /// <param name="trayDocuments">Die Tray-Dokumente</param>
    /// <param name="importContext">Der <see cref="ImportContext" />.</param>
    void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext);

    /// <summary>
    /// Löst ein EventTopics.SetDocumentState an und setzt so den TrayDocumentState Status für das übergebene ITrayItem.
    /// </summary>
    void SetDocumentState(ITrayItem trayItem);

    /// <summary> Methode wird aufgerufen, vor ein Vorgang / Seite im UI entfernt wird</summary>
    /// <param name="trayDocuments">The tray documents.</param>
    void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments);

    /// <summary>
    /// Ergänzt die Einträge im Kontextmenü für ITrayDocuments und ITrayItems um die übergebenen Einträge.
    /// </summary>
    List<AutomationActionSetting> GetContextMenuEntries();

    /// <summary>
    /// Ergänzt die Einträge im Menü für ITrayDocuments um die übergebenen Einträge.
    /// </summary>
    List<AutomationActionSetting> GetMenuEntries();

    /// <summary>
    /// Liefert die Daten für den Toolbarbutton zum An- und Abschalten der Vorgangsautomatik.
    /// </summary>
    AutomationActionSetting GetToolbarButtonSettings();

    /// <summary>
    /// Liefert die Hintweise für die Dokumentation fü Verfügbarkeit der Menüeinträge in den DocTrayMenüs (Kontextmenü, Menüleiste) verwendet werden.
    /// </summary>
    /// <param name="visible">Sichtbarkeitsstatus des Menüs</param>
    AutomationSettingsHints GetAutomationSettingsHints(bool visible);

    /// <summary>
    /// Initialisierung der PEA
    /// </summary>
    /// <param name="peaInitConfiguration">Die Konfiguration für die Initialisierung der PEA</param>
    void InitPea(PeaInitConfiguration peaInitConfiguration);

    /// <summary>
    /// PEA neu starten
    /// </summary>
    void RestartPea();
  }
}
