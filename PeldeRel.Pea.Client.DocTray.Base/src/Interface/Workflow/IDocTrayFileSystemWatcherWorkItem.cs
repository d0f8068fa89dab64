/*
 * Contract for switching the tray's file system watcher: start, stop and toggle, plus the
 * currently configured import folder. It also holds a snapshot of the folder and options taken by
 * CopyDocTraySettings, so the values in effect can differ from later settings changes.
 */
namespace PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow
{
  public interface IDocTrayFileSystemWatcherWorkItem
  {
    #region Eigenschaften

    /// <summary>
    /// Besagt, ob die PEA gerade in Aktion ist, um z.B. die Buttons zu aktivieren/deaktivieren.
    /// </summary>
    bool IsPeaChanging
    {
      get;
      // Writable by callers too, so whoever finishes a start or stop can clear it.
      set;
    }

    /// <summary>
    /// Gibt den aktuell im ODC4 eingestellten ImportordnerPfad zurück.
    /// </summary>
    string CurrentImportFolder
    {
      get;
    }

    /// <summary>
    /// Gibt die im DOC4 für die PEA eingestellte AutoCreateContainer-Option zurück.
    /// </summary>
    bool CurrentAutoCreateContainer
    {
      get;
    }

    /// <summary>
    /// Gibt die im DOC4 für die PEA eingestellte SplitImportFiles-Option zurück.
    /// </summary>
    bool? CurrentSplitImportFiles
    {
      // Nullable because the setting may be unset; StartPea treats an unset value as true.
      get;
    }

    /// <summary>
    /// Gibt den im ODC4 eingestellten ImportordnerPfad zurück.
    /// </summary>
    string ImportFolder
    {
      get;
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Startet die PEA.
    /// </summary>
    void StartPea();

    /// <summary>
    /// Stoppt die PEA.
    /// </summary>
    void StopPea();

    /// <summary>
    /// Schaltet den Menüeintrag für den FileSystemWatchers im DocTray um.
    /// </summary>
    void ToggleFswState();

    /// <summary>
    /// Kopiert die Benutzereinstellungen des DocTray in zusätzliche Felder, 
    /// da der Benutzer noch im DocTray die Einstellungen ändern kann, bevor die PEA aktiv wird.
    /// </summary>
    void CopyDocTraySettings();

    #endregion
  }
}
