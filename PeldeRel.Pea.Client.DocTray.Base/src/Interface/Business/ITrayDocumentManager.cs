/*
 * Contract for analysing tray documents with the PEA. It holds two checks that decide whether a
 * document qualifies, a background analysis of a list and a synchronous analysis of one document.
 * It also holds an event raised when a document needed a freshly generated Guid. The
 * single-document method applies both checks itself, so callers need not run them first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using Torderel.Framework.EventModel;

namespace PeldeRel.Pea.Client.DocTray.Base.Interface.Business
{
  /// <summary>
  /// Schnittstellenbeschreibung für den <see cref="ITrayDocumentManager" />.
  /// </summary>
  public interface ITrayDocumentManager
  {
    /// <summary>
    /// Ermittelt, ob eine Analyse auf einem TrayDocument möglich ist.
    /// </summary>
    /// <param name="trayDocument">Das aktive Dokument.</param>
    /// <returns>True wenn eine Analyse möglich ist.</returns>
    bool IsAnalysisPossibleOnTrayDocument(ITrayDocument trayDocument);

    /// <summary>
    /// True only when the document's serialized analyser data has the PEA type; a null document
    /// gives false.
    /// </summary>
    bool IsAnalyserDataTypePea(ITrayDocument trayDocument);

    /// <summary>
    /// Analysiert mehrere TrayDocuments.
    /// </summary>
    /// <param name="trayDocuments">Die zu analysierenden TrayDocuments.</param>
    /// <returns>dummy Task</returns>
    Task AnalyseTrayDocuments(IList<ITrayDocument> trayDocuments);


    /// <summary>
    /// Analysiert ein TrayDocument.
    /// </summary>
    /// <param name="trayDocument">Das zu analysierende TrayDocument.</param>
    void AnalyseTrayDocument(ITrayDocument trayDocument);

    /// <summary>
    /// Ein TrayDocument muss eine GUID haben. Falls es keine Gvid besitzt wird durch diese Methode eine neue GUID erzeugt (per DataEventArgs).
    /// </summary>
    /// <remarks>
    /// <para>
    /// Da es im DOC-Wen zum ersten Zeitpunkt keine GUID geben konnte, wurde diese bei der Analyse im FSW generiert.
    /// Dadurch fehlt noch einen Update in der DB und die GUID muss nachgezogen bzw. durch das <see cref="ITrayProviderService" />
    /// gesetzt werden.
    /// </para>
    /// <para>
    /// Das Ändern der GUID im <see cref="ITrayDocument" /> ist ein lokalar Effekt und die Lösung nur für 9.3 PV020.
    /// </para>
    /// </remarks>
    event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;
  }
}
