#region Using

using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Schnittstelle zur Anlage von Wiedervorlagen
  /// </summary>
  public interface ITaskManager
  {
    /// <summary>
    /// Prüfung ob das Anlegen einer Wiedervorlage möglich ist
    /// </summary>
    bool NewTaskAllowed { get; }

    /// <summary>
    /// Ein Task (auf Basis eines DMS-Dokuments) erstellen
    /// </summary>
    /// <param name="document">
    /// Das DMS-Dokument zur Wiedervorlage
    /// </param>
    void CreateTask(ITaskInformation document);
  }
}
