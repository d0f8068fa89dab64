/*
 * Connects the posting dialog to the document list. When the run starts, it subscribes to
 * DocumentManagement's selection and double-click events and re-raises them as its own events.
 * Navigate turns user navigation either into selection moves inside the list or into page requests
 * for subscribers. A newly selected receipt's index data is stored in State as viewer data and
 * passed on as document data through SelectedDocumentChanged. The work item registers itself as
 * the IDibuBuchenDms dependency on initialization, creates its overview and detail views on
 * demand, and on termination undoes the subscriptions, the registration and the views. ContextData
 * must be set with a positive ZmsdNumber before the run starts and before ShowList.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Workflow.OpCodes;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

namespace PeldeRel.PlugIn.Dibu.Workflow
{
  [WorkItem("Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Buchen.DDMS")]
  public sealed class DibuBuchenWorkItem : DibuWorkItem, IDibuBuchenDms
  {
    /// <summary>
    /// Lazy, so the service is resolved only when a view is first created. OnTerminating checks
    /// IsValueCreated so that it never resolves the service just to find that there is nothing to
    /// remove.
    /// </summary>
    private readonly Lazy<ISmartPartManager> smartPartManager;
    /// <summary>
    /// Set by the registration in OnInitialized and needed to unregister exactly that entry on
    /// termination.
    /// </summary>
    private DependencyResolutionLocatorKey dependencyResolutionLocatorKey;
    /// <summary>
    /// Each view field stays null until its property is first read and is removed on termination
    /// only if it was set.
    /// </summary>
    private ISmartPart runningSmartPartUebersicht;
    private ISmartPart runningSmartPartDetail;
    /// <summary>
    /// Backing field for BelegstapelBuchen; it starts as false and changes only through the setter.
    /// </summary>
    private bool belegstapelBuchen;

    #region Event definition

    /// <inheritdoc/>
    public event EventHandler DocumentDoubleClicked;

    /// <inheritdoc/>
    public event EventHandler AlsGebuchtMarkierenClicked;

    /// <inheritdoc/>
    public event EventHandler MitBuchungVerbindenClicked;

    /// <inheritdoc/>
    public event EventHandler<SelectedDocumentChangedEventArgs> SelectedDocumentChanged;

    /// <inheritdoc/>
    public event EventHandler BelegstapelBuchenChanged;

    /// <inheritdoc/>
    public event EventHandler PreviousPageRequested;

    /// <inheritdoc/>
    public event EventHandler NextPageRequested;

    /// <inheritdoc/>
    public event EventHandler<DtausUebernehmenEventArgs> DtausUebernehmen = (sender, args) => { };

    #endregion

    public DibuBuchenWorkItem()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.Constructor))
      {
        smartPartManager = new Lazy<ISmartPartManager>(() => ServicesOrFail.Get<ISmartPartManager>(true));
      }
    }

    protected override void OnInitialized()
    {
      base.OnInitialized();

      // Makes this instance resolvable as IDibuBuchenDms from this work item's Items, so other
      // components can reach it without holding a reference.
      dependencyResolutionLocatorKey = Items.RegisterDependency(typeof(IDibuBuchenDms), null, this);
    }

    protected override void OnRunStarted()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.OnRunStarted))
      {
        try
        {
          base.OnRunStarted();

          // A missing ContextData or a ZmsdNumber of zero or below throws here. The general catch
          // below then shows the error and terminates the work item, so it never ends up running
          // without valid context.
          if (ContextData == null)
          {
            throw new InvalidOperationException("Kontextinformationen nicht vorhanden");
          }

          if (ContextData.ZmsdNumber <= 0)
          {
            throw new InvalidOperationException("Ungültiger Ordnungsbegriff: " + ContextData.ZmsdNumber);
          }

          // The handlers are attached here rather than in the constructor, because
          // DocumentManagement is checked for null first.
          if (DocumentManagement != null)
          {
            // ReSharper disable once AssignNullToNotNullAttribute
            DocumentManagement.SelectionChanged += DocumentListOnSelectionChanged;
            DocumentManagement.DoubleClicked += DocumentListOnDoubleClicked;
          }
        }
        catch (PlugInException e)
        {
          DmsRecorder.RecordError(OpCodes.DibuBuchenWorkItemOpCodes.OnRunStarted, e);
          throw;
        }
        catch (DibuException e)
        {
          DmsRecorder.RecordError(OpCodes.DibuBuchenWorkItemOpCodes.OnRunStarted, e);
          e.ShowMessage(this);
          Terminate();
        }
        catch (Exception e)
        {
          DmsRecorder.RecordError(OpCodes.DibuBuchenWorkItemOpCodes.OnRunStarted, e);
          MessageService.ShowException(this, e);
          Terminate();
        }
      }
    }

    protected override void OnActivated()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.OnActivated))
      {
        base.OnActivated();
      }
    }

    protected override void OnTerminating(CancelEventArgs args)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.OnTerminating))
      {
        base.OnTerminating(args);
        if (args.Cancel)
        {
          return;
        }

        // Mirrors the subscriptions from OnRunStarted, so the document list stops calling into a
        // terminated work item.
        if (DocumentManagement != null)
        {
          // ReSharper disable once AssignNullToNotNullAttribute
          DocumentManagement.SelectionChanged -= DocumentListOnSelectionChanged;
          DocumentManagement.DoubleClicked -= DocumentListOnDoubleClicked;
        }

        // The key is null if OnInitialized never ran, so the unregister call is skipped in that
        // case.
        if (dependencyResolutionLocatorKey != null)
        {
          Items.UnregisterDependency(dependencyResolutionLocatorKey);
        }

        if (smartPartManager.IsValueCreated && runningSmartPartUebersicht != null)
        {
          smartPartManager.Value.RemoveSmartPart(runningSmartPartUebersicht, this);
        }

        if (smartPartManager.IsValueCreated && runningSmartPartDetail != null)
        {
          smartPartManager.Value.RemoveSmartPart(runningSmartPartDetail, this);
        }
      }
    }

    /// <inheritdoc/>
    public StapelData StapelData { get; set; }

    /// <inheritdoc/>
    public ISmartPart BelegUebersicht => runningSmartPartUebersicht ?? (runningSmartPartUebersicht = CreateSmartPartUebersicht());

    /// <inheritdoc/>
    public ISmartPart BelegDetail => runningSmartPartDetail ?? (runningSmartPartDetail = CreateSmartPartDetail());

    /// <inheritdoc/>
    public void SetGebuchtKennzeichen(ReadOnlyCollection<BelegDatePair> belegDatePair)
    {
      // A null collection is ignored silently, before any recorder scope is opened.
      if (belegDatePair == null)
      {
        return;
      }

      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.SetGebuchtKennzeichen, @"{0}", belegDatePair.Count))
      {
        // Only the document IDs are passed on; the dates in the pairs are not used here. The
        // Select is deferred, so it is enumerated inside MarkDocuments.
        var ids = belegDatePair.Select(x => x.DocId);

        DocumentManagement.MarkDocuments(ids);
      }
    }

    /// <inheritdoc/>
    public bool BelegstapelBuchen
    {
      get { return belegstapelBuchen; }
      set
      {
        // Assigning the current value does nothing; only a real change is logged and raises
        // BelegstapelBuchenChanged.
        if (value != belegstapelBuchen)
        {
          DmsRecorder.RecordInformation(OpCodes.DibuBuchenWorkItemOpCodes.BelegstapelBuchen, @"changed -> {0}", value);

          belegstapelBuchen = value;
          RaiseBelegstapelBuchenChanged();
        }
      }
    }

    /// <inheritdoc/>
    public ContextData ContextData { get; set; }

    /// <inheritdoc/>
    public void Navigate(NavigationType navType)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.Navigate, @"{0}", navType))
      {
        // Previous and Next move the selection inside the list directly. The page cases only raise
        // events and leave loading another page to subscribers.
        switch (navType)
        {
          case NavigationType.Previous:
            DocumentManagement.SelectPrevious();
            break;
          case NavigationType.Next:
            DocumentManagement.SelectNext();
            break;
          case NavigationType.PreviousPage:
            RaisePreviousPageRequested();
            break;
          case NavigationType.NextPage:
            RaiseNextPageRequested();
            break;
          default:
            // Any enum value other than the four handled ones is rejected rather than ignored.
            throw new ArgumentOutOfRangeException("Invalid NavigationType: " + navType);
        }
      }
    }

    /// <inheritdoc/>
    public void RaiseDocumentDoubleClicked()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseDocumentDoubleClicked))
      {
        DocumentDoubleClicked?.Invoke(this, new EventArgs());
      }
    }

    /// <inheritdoc/>
    public void RaiseBelegstapelBuchenChanged()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseBelegstapelBuchenChanged))
      {
        BelegstapelBuchenChanged?.Invoke(this, new EventArgs());
      }
    }

    /// <inheritdoc/>
    public void RaiseMitBuchungVerbindenClicked()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseMitBuchungVerbindenClicked))
      {
        MitBuchungVerbindenClicked?.Invoke(this, new EventArgs());
      }
    }

    /// <inheritdoc/>
    public void RaiseAlsGebuchtMarkierenClicked()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseAlsGebuchtMarkierenClicked))
      {
        AlsGebuchtMarkierenClicked?.Invoke(this, new EventArgs());
      }
    }

    public void RaiseSelectedDocumentChanged(IDocumentData data)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseSelectedDocumentChanged, @"{0}", data))
      {
        SelectedDocumentChanged?.Invoke(this, new SelectedDocumentChangedEventArgs(data));
      }
    }

    /// <inheritdoc/>
    public void ShowList(IWorkspace workspace)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.ShowList))
      {
        try
        {
          // Every failure, including this one and the guards below, is caught and stored in State
          // under "ShowListFailure" instead of being thrown. Callers therefore learn of errors
          // only through that State entry.
          if (Status == WorkItemStatus.Terminated)
          {
            throw new InvalidOperationException("WorkItem already terminated");
          }

          Guard.MemberNotNull(DocumentManagement, nameof(DocumentManagement));
          Guard.MemberNotNull(ContextData, nameof(ContextData));

          // The list is filtered by ZmsdNumber, the same number OnRunStarted required to be
          // positive.
          DocumentManagement.ShowList(workspace, ContextData.ZmsdNumber);
        }
        catch (Exception e)
        {
          DmsRecorder.RecordError(OpCodes.DibuBuchenWorkItemOpCodes.ShowList, e);

          if (State != null)
          {
            State["PeldeRel.Dibu.ShowListFailure"] = e;
          }
        }
      }
    }

    public void ShowSettingsDialog()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.ShowSettingsDialog))
      {
        DocumentManagement.ShowSettingsDialog(DibuSettingsType.Accounting);
      }
    }

    private void RaiseNextPageRequested()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaiseNextPageRequested))
      {
        NextPageRequested?.Invoke(this, new EventArgs());
      }
    }

    private void RaisePreviousPageRequested()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.RaisePreviousPageRequested))
      {
        PreviousPageRequested?.Invoke(this, new EventArgs());
      }
    }

    private ISmartPart CreateSmartPartUebersicht()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.CreateSmartPartUebersicht))
      {
        return smartPartManager.Value.AddNewSmartPart(null, "PeldeRel.Dibu.BelegUebersicht", this);
      }
    }

    private void DocumentListOnDoubleClicked(object sender, EventArgs eventArgs)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.DocumentListOnDoubleClicked, @"{0}", eventArgs))
      {
        RaiseDocumentDoubleClicked();
      }
    }

    private void DocumentListOnSelectionChanged(object sender, DibuSelectionChangedEventArgs eventArgs)
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.DocumentListOnSelectionChanged, @"{0}", eventArgs))
      {
        Guard.ArgumentNotNull(eventArgs, nameof(eventArgs));

        var dibuIndexData = eventArgs.Data;

        UpdateSelectedDocument(dibuIndexData);
      }
    }

    private void UpdateSelectedDocument(DibuIndexData selectedIndexData)
    {
      // The new selection is compared by Id with the viewer data already in State. Reselecting the
      // same receipt, or going from no selection to no selection (both Ids null), changes nothing
      // and raises no event.
      var indexData = State["PeldeRel.Dibu.ViewerData"] as IDibuViewerData;

      if (selectedIndexData?.Id == indexData?.Id)
      {
        return;
      }

      // Viewer data is written to State before the event is raised, so handlers of
      // SelectedDocumentChanged already see the new receipt in State.
      State["PeldeRel.Dibu.ViewerData"] = IndexDataConverter.ConvertToViewerData(selectedIndexData);

      var documentData = IndexDataConverter.ConvertToDocumentData(selectedIndexData);
      RaiseSelectedDocumentChanged(documentData);
    }

    private ISmartPart CreateSmartPartDetail()
    {
      using (DmsRecorder.RecordScope(OpCodes.DibuBuchenWorkItemOpCodes.CreateSmartPartDetail))
      {
        // The detail view is registered under the same "BelegDetail" name as in the display work
        // item and is owned by this work item.
        return smartPartManager.Value.AddNewSmartPart(null, "PeldeRel.Dibu.BelegDetail", this);
      }
    }
  }
}
