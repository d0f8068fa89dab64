/*
 * Shows a single receipt by its ID. ShowBeleg looks up the receipt's index data in
 * DocumentManagement and normally stores the converted viewer data in the work item's State. When
 * the store has no index data and a marker file beside the accounting data directory is present,
 * it instead starts an external process through SharedDibuTools and writes only a hint text to
 * State. DocumentExists uses the same marker check to skip the store lookup. The detail smart part
 * is created on first access to BelegDetail and removed again when the work item terminates.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Workflow.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

namespace PeldeRel.PlugIn.Dibu.Workflow
{
  [WorkItem("Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Anzeige.DDMS")]
  public sealed class DibuAnzeigeWorkItem : DibuWorkItem, IDibuAnzeige
  {
    /// <summary>
    /// Required service injected through the constructor; it is used both to create the detail view
    /// and to remove it on termination.
    /// </summary>
    private readonly ISmartPartManager smartPartManager;
    /// <summary>
    /// Stays null until BelegDetail is first read, then holds the one detail view that every later
    /// read returns.
    /// </summary>
    private ISmartPart runningSmartPart;

    public DibuAnzeigeWorkItem([ServiceDependency(Required = true)] ISmartPartManager smartPartManager)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.Constructor))
      {
        this.smartPartManager = smartPartManager;
      }
    }

    protected override void OnTerminating(CancelEventArgs args)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.OnTerminating))
      {
        base.OnTerminating(args);

        // Only a view that BelegDetail actually created is removed; if BelegDetail was never read,
        // nothing is done.
        if (!args.Cancel && runningSmartPart != null)
        {
          smartPartManager.RemoveSmartPart(runningSmartPart, this);
        }
      }
    }

    /// <summary>
    /// Gibt die Detailsicht für den Beleg zurück.
    /// </summary>
    public ISmartPart BelegDetail => runningSmartPart ?? (runningSmartPart = CreateSmartPartDetail());

    /// <summary>
    /// Prüft ob ein Beleg an der ZMSD-ID verfügbar bzw. gefunden werden kann.
    /// </summary>
    /// <param name="docID">Belegnummer</param>
    /// <returns>True, wenn der Beleg existiert, False, wenn der Beleg nicht existiert und Null, falls der Status nicht bekannt ist.</returns>
    public bool? DocumentExists(string docID)
    {
      using (var scope = DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.DocumentExists, docID))
      {
        // With the third-party system active, the ID is not checked at all, not even for being
        // empty, and the store is not asked.
        if (this.UseThirdPartyDmsForTorderelLinks())
        {
          return true;
        }

        // A null or empty ID is logged as a warning and reported as missing without a store
        // lookup.
        if (string.IsNullOrEmpty(docID))
        {
          DmsRecorder.RecordWarning(OpCodes.DibuAnzeigeWorkItemOpCodes.DocumentExists, "Empty ID");
          scope.SetScopeReturnValue(false);
          return false;
        }

        var result = DocumentManagement.ExistsDocument(docID);

        scope.SetScopeReturnValue(result);
        return result;
      }
    }

    /// <summary>
    /// Ermittelt ob der Torderel-Office-Link über einen Drittanbieter-DMS geöffnet werden soll oder nicht.
    ///
    /// ELO aktiviert   -> TRUE
    /// DMSClassic aktiv-> FALSE
    /// </summary>
    private bool UseThirdPartyDmsForTorderelLinks()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.UseThirdPartyDmsForTorderelLinks, string.Empty))
      {
        try
        {
          // The marker files are looked up in the parent of component K0005100's active data path,
          // not in the data path itself.
          var envManager = this.Services.Get<IEnvironmentManager>(true);
          var paths = envManager.GetComponent("K0005100");
          string accountingDataPath = paths.ActiveDataPathData;
          var activeDataPathDirectoryInfo = new DirectoryInfo(accountingDataPath);
          string[] iniFiles = new[] { "elo.activated", "dmsclassic.deactivated" };

          // True if either marker file exists. A data path at a drive root has no Parent, so the
          // result is false rather than an exception.
          var eloExists = activeDataPathDirectoryInfo.Parent != null && iniFiles.Any(file => File.Exists(Path.Combine(activeDataPathDirectoryInfo.Parent.FullName, file)));

          return eloExists;
        }
        catch (Exception e)
        {
          Tracer.Error($"{typeof(DibuAnzeigeWorkItem).FullName}.UseThirdPartyDmsForTorderelLinks", e);
          return false;
        }
      }
    }

    /// <summary>
    /// Zeigt den Beleg mit der angegebenen ID an
    /// </summary>
    public void ShowBeleg(string documentID)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.ShowBeleg, documentID))
      {
        var indexData = DocumentManagement.GetIndexData(documentID);

        // The external viewer is used only when the store knows no index data for the ID and the
        // marker check succeeds. In every other case, viewer data is converted from whatever
        // GetIndexData returned.
        if (indexData == null && this.UseThirdPartyDmsForTorderelLinks())
        {
          // Success here only means that a process was started. It does not mean that the external
          // viewer found the receipt.
          if (this.ShowBelegWithThirdPartyDms(documentID))
          {
            this.State["PeldeRel.Dibu.HintTextData"] = $"Der Beleg \"{documentID}\" wird in einem separaten Fenster angezeigt.";
          }
          else
          {
            this.State["PeldeRel.Dibu.HintTextData"] = "Ungültige Konfiguration der Komponente 'TORDEREL Beleganzeige Drittanbieter'. Hilfe und weitere Informationen entnehmen Sie der Dok.-Nr.:1008019 - 'TORDEREL Beleganzeige Drittanbieter'.";
          }
        }
        else
        {
          this.State["PeldeRel.Dibu.ViewerData"] = IndexDataConverter.ConvertToViewerData(indexData);
        }
      }
    }

    private bool ShowBelegWithThirdPartyDms(string documentId)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.ShowBelegWithThirdPartyDms, string.Empty))
      {
        try
        {
          const string dibuKomponente = "R0000075";
          var envManager = this.Services.Get<IEnvironmentManager>(true);
          var component = envManager.GetComponent(dibuKomponente);
          var pathData = component.ProgPath;
          // The "DDMS" command is preferred, and "DORG" is tried only when it yields null or
          // empty.
          var command = SharedDibuTools.GetCommand(pathData, "DDMS");

          if (string.IsNullOrEmpty(command))
          {
            command = SharedDibuTools.GetCommand(pathData, "DORG");
          }

          // A null process counts as failure, which ShowBeleg reports as an invalid configuration
          // hint.
          using (var process = SharedDibuTools.GetProcess(command, documentId))
          {
            process?.Start();
            return process != null;
          }
        }
        catch (Exception e)
        {
          Tracer.Error($"{typeof(DibuAnzeigeWorkItem).FullName}.ShowBelegWithThirdPartyDms", e);
          return false;
        }
      }
    }

    private ISmartPart CreateSmartPartDetail()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuAnzeigeWorkItemOpCodes.CreateSmartPartDetail))
      {
        // The view is registered under the "BelegDetail" name with this work item as owner, which
        // is why OnTerminating passes this to RemoveSmartPart.
        return smartPartManager.AddNewSmartPart(null, "PeldeRel.Dibu.BelegDetail", this);
      }
    }
  }
}
