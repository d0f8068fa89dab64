/*
 * Runs recognition analysis for tray documents. AnalyseTrayDocuments checks the database version
 * and the diagnostic service on the calling thread. It then hands the list to a background task
 * that analyses each document in turn through AnalyseTrayDocument. A document is analysed only if
 * its application is analysable and its analyser data is of the PEA type. A document without a
 * Guid gets a new one, announced through UpdateDocumentGuid, before its metadata and parameters go
 * to the analyse manager. Services come lazily from the injected work item's services.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PeldeRel.Dokumentekorb.Public;
using Dokumentekorb_Public = PeldeRel.Dokumentekorb.Public;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.DocTray.Base.Interface;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Business;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.Business.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using RealTimeTracing = Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DocTray.Base.Business
{
  /// <summary>
  /// Manager für erweiterte Funktionalitäten bei der Perfomanceanalyse innerhalb des DocTray.
  /// </summary>
  [Service(typeof(ITrayDocumentManager))]
  public class TrayDocumentManager : ITrayDocumentManager
  {
    #region Variablen

    /// <summary>
    /// Work item injected by the framework; its services supply every manager below, and it is
    /// passed as owner when messages are shown.
    /// </summary>
    private readonly UIWorkItem workItem;

    private IMessageManager messageManager;
    private IPeaStateManager peaStateManager;
    private IPeaAnalyseManager peaAnalyseManager;
    private IClientHelper clientHelper;
    private IDiagnosticServices diagnosticServices;
    private IDocTrayApplicationUser docTrayApplicationUser;

    #endregion

    #region Konstruktor

    [InjectionConstructor]
    public TrayDocumentManager([ServiceDependency] UIWorkItem workItem)
    {
      this.workItem = workItem;
    }

    #endregion

    #region ITrayDocumentManager

    /// <summary>
    /// Ermittelt, ob eine Analyse auf einem TrayDocument möglich ist.
    /// </summary>
    /// <param name="trayDocument">Das aktive TrayDocument.</param>
    /// <returns>True wenn eine Analyse möglich ist.</returns>
    public bool IsAnalysisPossibleOnTrayDocument(Dokumentekorb_Public.ITrayDocument trayDocument)
    {
      if (trayDocument == null)
      {
        return false;
      }

      // Whether analysis is possible depends only on the document's Application, as judged by the
      // analyse manager.
      return this.PeaAnalyseManager.IsDocumentAnalysable(trayDocument.Application);
    }

    public bool IsAnalyserDataTypePea(Dokumentekorb_Public.ITrayDocument trayDocument)
    {
      if (trayDocument == null)
      {
        return false;
      }

      // The analyser data is deserialized from the document on each call; only the PEA type
      // passes.
      AnalyserData analyserData = AnalyserDataManager.DeserializeAnalyserData(trayDocument.AnalyzerData, false);

      return analyserData.Type == AnalyserDataType.Pea;
    }

    /// <summary>
    /// Analysiert mehrere TrayDocuments.
    /// </summary>
    /// <param name="trayDocuments">Die zu analysierenden TrayDocuments.</param>
    /// <returns>dummy Task</returns>
    public Task AnalyseTrayDocuments(IList<ITrayDocument> trayDocuments)
    {
      // Returns null instead of a Task after showing a message when the database version is not
      // accepted or no diagnostic service is available, so callers must check for null before
      // waiting on the result.
      using (Tracer.TraceMethod())
      {
        // Ein eigener Thread wird benötigt, damit die UI reaktionsfähig bleibt 
        // (das Starten des Clients und insbesondere die Initialisierung der Services dauert einige Sekunden!) 

        if (!this.PeaStateManager.IsDbVersionOk())
        {
          this.MessageManager.Show(this.workItem, "PeldeRel.Pea.Client.Base.Messages.PEA00011");
          return null;
        }

        // Reading DiagnosticServices here also asks the client helper again if an earlier attempt
        // returned null.
        if (this.DiagnosticServices is null)
        {
          this.MessageManager.Show(this.workItem, "PeldeRel.Pea.Client.Base.Messages.PEA00012");
          return null;
        }

        // The list is enumerated on a pool thread, so the caller must not change it while the task
        // runs; exceptions other than RemoteServiceException end up in the returned task.
        return Task.Factory.StartNew(() => this.AnalyseDocumentsAction(trayDocuments));
      }
    }

    /// <summary>
    /// Analysiert ein TrayDocument.
    /// </summary>
    /// <param name="trayDocument">Das zu analysierende TrayDocument.</param>
    public void AnalyseTrayDocument(Dokumentekorb_Public.ITrayDocument trayDocument)
    {
      using (Tracer.TraceMethod())
      {
        if (trayDocument is null)
        {
          return;
        }

        // Documents failing either check are skipped without any message.
        if (!this.IsAnalysisPossibleOnTrayDocument(trayDocument) || !this.IsAnalyserDataTypePea(trayDocument))
        {
          return;
        }

        // The event fires synchronously on the calling thread, which is the worker thread when
        // this is reached from AnalyseTrayDocuments, so handlers that touch the UI must marshal to
        // it themselves.
        if (!trayDocument.Guid.HasValue)
        {
          //Die Guid existiert noch nicht und wird generiert. Die Guid wird im FSW im TrayDocument gesetzt, muss aber im DOC-Web nachgezogen werden...
          trayDocument.Guid = Guid.NewGuid();
          //das Setzen der Guid im TrayDocument in UpdateDocumentGuid muss unabhängig vom Analyseerfolg durchgeführt werden.
          this.FireUpdateDocumentGuid(trayDocument);
        }

        var cachedFile = trayDocument.GetCachedFile();
        if (cachedFile is null)
        {
          return;
        }

        // The document is identified by its Guid, the file path of its cached copy and the tray
        // user's account; the component id and database name below match those
        // DocTrayFileSystemWatcherWorkItem uses for the tray database path, so both must change
        // together.
        DocumentMetaData documentMetaData = new DocumentMetaData
                                            {
                                              Guid = trayDocument.Guid.Value,
                                              UncPath = cachedFile.FilePath,
                                              UserId = this.DocTrayApplicationUser.UserAccountIdentifier
                                            };

        // AnalyseParameter mit daten befüllen
        AnalyseParameter parameters = new AnalyseParameter()
                                      {
                                        DocumentMetaData = documentMetaData,
                                        ComponentId = "K0005210",
                                        DataBaseName = "DOCTRAY.MDF"
                                      };
        // Starte Anaylse
        this.PeaAnalyseManager.AnalyseDocument(parameters);
      }
    }

    #endregion ITrayDocumentManager

    #region Eigenschaften

    private IMessageManager MessageManager
    {
      get { return this.messageManager ?? (this.messageManager = this.workItem.Services.Get<IMessageManager>(true)); }
    }

    private IPeaStateManager PeaStateManager
    {
      get { return this.peaStateManager ?? (this.peaStateManager = this.workItem.Services.Get<IPeaStateManager>(true)); }
    }

    private IPeaAnalyseManager PeaAnalyseManager
    {
      get { return this.peaAnalyseManager ?? (this.peaAnalyseManager = this.workItem.Services.Get<IPeaAnalyseManager>(true)); }
    }

    private IDocTrayApplicationUser DocTrayApplicationUser
    {
      get { return this.docTrayApplicationUser ?? (this.docTrayApplicationUser = this.workItem.Services.Get<IDocTrayApplicationUser>()); }
    }

    private IClientHelper ClientHelper
    {
      get { return this.clientHelper ?? (this.clientHelper = this.workItem.Services.Get<IClientHelper>(true)); }
    }

    private IDiagnosticServices DiagnosticServices
    {
      get
      {
        // If the client helper returns null, the field stays null and the next read asks again;
        // once a service is found, it is cached.
        if (this.ClientHelper is not null && this.diagnosticServices is null)
        {
          this.diagnosticServices = this.ClientHelper.GetDiagnosticService();
        }

        return this.diagnosticServices;
      }
    }

    #endregion Eigenschaften

    #region Event

    /// <summary>
    /// Raised with the document whose Guid was just generated, before that document's analysis
    /// starts.
    /// </summary>
    public event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;

    #endregion Event

    #region Aktion

    /// <summary>
    /// Analysis stops at the first RemoteServiceException: it is traced, a message is shown, and
    /// the documents after it in the list are not analysed.
    /// </summary>
    private void AnalyseDocumentsAction(IList<ITrayDocument> trayDocuments)
    {
      try
      {
        // alle ausgewählten Dokumente analysieren
        foreach (Dokumentekorb_Public.ITrayDocument trayDocument in trayDocuments)
        {
          // Traced once per document, including documents that AnalyseTrayDocument then skips.
          RealTimeTracing.TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Actions.AnalyseDocument.ContextMenu");
          this.AnalyseTrayDocument(trayDocument);
        }
      }
      catch (RemoteServiceException ex)
      {
        Tracer.Error(Namespace.TraceCategory, ex);
        this.MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
      }
    }

    private void FireUpdateDocumentGuid(ITrayDocument trayDocument)
    {
      using (Tracer.TraceMethod())
      {
        // With no subscriber nothing happens beyond the Guid already set on the document.
        this.UpdateDocumentGuid?.Invoke(this, new DataEventArgs<ITrayDocument>(trayDocument));
      }
    }

    #endregion Aktion
  }
}
