namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Schnittstelle zur Bereitstellung von Links und Wiedervorlagen
  /// </summary>
  public interface ILinkManager
  {
    #region Properties
    /// <summary>
    /// Prüfung ob das Anlegen einer Wiedervorlage möglich ist
    /// </summary>
    bool NewTaskAllowed { get; }
    #endregion

    #region Methods
    /// <summary>
    /// Bereitstellung eines Links
    /// </summary>
    /// <returns>Link</returns>
    ILink NewLink();

    /// <summary>
    /// Ein Task (auf Basis eines DMS-Dokuments) erstellen
    /// </summary>
    /// <param name="document">
    /// Das DMS-Dokument zur Wiedervorlage
    /// </param>
    /// <returns>Ob die Wiedervorlage angestoßen wurde</returns>
    bool CreateTask(ITaskInformation document);
    #endregion
  }
}
