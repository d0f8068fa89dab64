/*
 * Turns the receipt held in shared workflow state into viewer content, builds and configures the
 * embedded viewer, and forwards toolbar clicks and paging requests to the booking service. Changes
 * to the viewer data and hint text arrive through the two StateChanged handlers. They are stored
 * in properties that raise PropertyChanged, and the view reacts by asking ProvideViewerDocuments
 * for new content. Booking mode depends only on whether the optional DibuBuchen dependency was
 * injected; without it, navigation and the booking commands do nothing. Services are resolved from
 * the work item lazily, so the viewer plug-in is loaded only when CreateViewer runs.
 */
#region Using Directives

using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration;
using PeldeRel.PlugIn.Viewer.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

#endregion

namespace PeldeRel.PlugIn.Dibu.Presentation
{
	#region Controller

	/// <summary>
	/// Defines the Controller that handles the behavior of the detail view.
	/// </summary>
	public partial class BelegDetailController : Controller, INotifyPropertyChanged
	{
		/// <summary>
		/// Each service is resolved from the work item on the first access to Value, not in the
		/// constructor.
		/// </summary>
		private readonly Lazy<IDibuPlugInLoader> _plugInLoader;
		private readonly Lazy<IViewerManager> _viewerManager;
		private readonly Lazy<IResourceDataManager> _resourceDataManager;
		private readonly Lazy<IDibuIndexDataConverter> _indexDataConverter;
		/// <summary>
		/// Backing field of ViewerData: its Id becomes DocId, its Notiz the document note, and its
		/// OcrElements the source of the markers.
		/// </summary>
		private IDibuViewerData _viewerData;
		private string _hintTextData;

		/// <summary>
		/// Creates a new instance of our controller.
		/// </summary>
		/// <param name="workItem">The current workitem in which the controller runs.</param>
		public BelegDetailController([ServiceDependency] WorkItem workItem)
		{
			// we use this approach here to avoid having our plugin running (and therefore listen to events)
			// if it is not actually loaded for example because of being inactive
			_plugInLoader = new Lazy<IDibuPlugInLoader>(() =>
				workItem.Services.Get<IDibuPlugInLoader>(true));

			_viewerManager = new Lazy<IViewerManager>(() =>
				workItem.Services.Get<IViewerManager>(true));

			_resourceDataManager = new Lazy<IResourceDataManager>(() =>
				workItem.Services.Get<IResourceDataManager>(true));

			_indexDataConverter = new Lazy<IDibuIndexDataConverter>(() =>
				workItem.Services.Get<IDibuIndexDataConverter>(true));
		}

		#region Mode dependent Dependencies

		/// <summary>
		/// When no booking service is registered, this stays null and IsInBuchenModus is false.
		/// That disables receipt navigation, the booking toolbar entries and the always-enabled
		/// paging buttons.
		/// </summary>
		[Dependency(NotPresentBehavior = NotPresentBehavior.ReturnNull)]
		public IDibuBuchenDms DibuBuchen { get; set; }

		[Dependency(NotPresentBehavior = NotPresentBehavior.Throw)]
		public IDibuDocumentManagement DibuDocumentManagement { get; set; }

		/// <summary>
		/// The cast yields null when the injected document management lacks the extension. The
		/// controller then falls back to plain file paths, without annotations or info messages.
		/// </summary>
		private IDibuDocumentManagementExtension DibuDocumentManagementExtension =>
			DibuDocumentManagement as IDibuDocumentManagementExtension;

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Internal Methods

		/// <summary>
		/// This method will be called when the viewer for the document needs to be built.
		/// </summary>
		/// <returns>The created and configured viewer.</returns>
		internal IViewer CreateViewer()
		{
			// The viewer plug-in is loaded first; only then is the viewer manager asked to create
			// a viewer from the configuration.
			_plugInLoader.Value.LoadViewer();
			var viewerUiConfiguration = CreateViewerUiConfiguration();
			var viewer = _viewerManager.Value.CreateViewer(viewerUiConfiguration);

			if (IsInBuchenModus)
			{
				// Removing each handler before adding it keeps it from being attached twice when
				// the same viewer is returned again, so one request moves only one receipt.
				viewer.NextContainerRequested -= ViewerOnNextContainerRequested;
				viewer.NextContainerRequested += ViewerOnNextContainerRequested;
				viewer.PreviousContainerRequested -= ViewerOnPreviousContainerRequested;
				viewer.PreviousContainerRequested += ViewerOnPreviousContainerRequested;
			}

			AddViewerToolBarEntries(viewer);
			return viewer;
		}

		private void ViewerOnPreviousContainerRequested(object sender, EventArgs eventArgs)
		{
			MovePrevious();
		}

		private void ViewerOnNextContainerRequested(object sender, EventArgs eventArgs)
		{
			MoveNext();
		}

		private ViewerUiConfiguration CreateViewerUiConfiguration()
		{
			// Annotations are on only when the extension exists and reports support. In booking
			// mode the next and previous document buttons stay enabled, so every paging request
			// reaches the booking service.
			var viewerUiConfiguration = new ViewerUiConfiguration
			{
				OcrViewPlacement = ViewerPlacement.Hidden,
				StatusBarVisibility = ViewerVisibility.Visible,
				InvoiceViewPlacement = ViewerPlacement.Hidden,
				DocumentNavigatorDocumentNumberVisibility = ViewerVisibility.Visible,
				NoteEditEnabled = false,
				MaxLengthOfNote = 100,
				DocumentNavigatorVisibility = ViewerVisibility.Preferred,
				MagnifierEnabled = true,
				AnnotationsEnabled = DibuDocumentManagementExtension?.SupportsAnnotations ?? false,
				MoveToNextDocumentAlwaysEnabled = IsInBuchenModus,
				MoveToPreviousDocumentAlwaysEnabled = IsInBuchenModus,
				ShowApplicationTopMost = true
			};

			return viewerUiConfiguration;
		}

		/// <summary>
		/// Terminates the given viewer if the viewer manager has been created.
		/// </summary>
		/// <param name="viewer">The viewer to terminate.</param>
		public void TerminateViewer(IViewer viewer)
		{
			// Checking IsValueCreated avoids resolving the viewer manager only to terminate a
			// viewer; if no viewer was ever created, nothing is called.
			if (_viewerManager.IsValueCreated)
			{
				_viewerManager.Value.TerminateViewer(viewer);
			}
		}

		#endregion

		#region Content Handling

		/// <summary>
		/// This method prepares the content that should be displayed within the viewer by querying the document management system.
		/// </summary>
		/// <returns>The container with the documents to display</returns>
		internal IViewerContainer ProvideViewerDocuments()
		{
			// The id is recorded before the early return, so HasDocIdChangedSinceLastProvide
			// becomes false even for an empty id. For example, after providing "ab12", a later
			// state change with the same id only refreshes the note.
			LastProvidedDocId = DocId;
			if (IsDocIdEmpty)
			{
				return _viewerManager.Value.CreateViewerContainer();
			}

			// The extension path adds file reference ids, annotations and info messages; the plain
			// path only sets file paths.
			var viewerItems = DibuDocumentManagementExtension == null
				? GetViewerItemsFromDocumentManagement()
				: GetViewerItemsFromDocumentManagementExtension();

			// The container identifier is the id upper-cased invariantly, for example "ab12"
			// becomes "AB12".
			return _viewerManager.Value.CreateViewerContainer(viewerItems, DocId.ToUpperInvariant());
		}

		private IList<IViewerItem> GetViewerItemsFromDocumentManagement()
		{
			// Each file path becomes one read-only viewer item, and all items carry the same note;
			// a null note becomes an empty string.
			var viewerItems = ProvideDocumentFiles()
			  .ToList()
			  .Select(path =>
			  {
				  var item = _viewerManager.Value.CreateViewerItem();
				  item.FilePath = path;
				  item.ReadOnlyMode = true;
				  item.Note = DocumentNote ?? string.Empty;
				  return item;
			  });

			return viewerItems.ToList();
		}

		private IList<IViewerItem> GetViewerItemsFromDocumentManagementExtension()
		{
			var viewerItems = ProvideDocumentFilesWithExtension()
				.ToList()
				.Select(structureElement =>
				{
					var item = _viewerManager.Value.CreateViewerItem();
					item.FilePath = structureElement.FilePath;
					item.FileReferenceId = structureElement.FileIdentifier;
					item.ReadOnlyMode = true;
					item.Note = DocumentNote ?? string.Empty;
					item.Annotations = structureElement.Annotations;
					item.InfoMessage = structureElement.InfoMessage;
					// The information icon is shown only when the message has non-whitespace text.
					item.InfoMessageIcon = string.IsNullOrWhiteSpace(structureElement.InfoMessage) ? ViewerMessageIcon.Hidden : ViewerMessageIcon.Information;
					return item;
				});

			return viewerItems.ToList();
		}

		private IEnumerable<string> ProvideDocumentFiles()
		{
			// An empty id gives an empty collection instead of a call to document management.
			if (!IsDocIdEmpty)
			{
				return DibuDocumentManagement.ProvideFiles(DocId);
			}

			return new Collection<string>();
		}

		private IEnumerable<DibuStructureElement> ProvideDocumentFilesWithExtension()
		{
			if (!IsDocIdEmpty)
			{
				return DibuDocumentManagementExtension.ProvideDocument(DocId);
			}

			return new Collection<DibuStructureElement>();
		}

		#endregion

		#region Document Management Interaction

		#region OCR

		/// <summary>
		/// Available only when viewer data exists and holds at least one OCR element; markers
		/// additionally require booking mode.
		/// </summary>
		internal bool IsOcrDataAvailable =>
			ViewerData != null
				&& ViewerData.OcrElements.Any();

		internal bool ShouldShowOcrMarkers =>
			IsInBuchenModus
				&& IsOcrDataAvailable;

		#endregion //OCR

		/// <summary>
		/// Outside booking mode DibuBuchen is null, so receipt paging returns without doing
		/// anything.
		/// </summary>
		internal void MovePrevious()
		{
			if (!IsInBuchenModus)
			{
				return;
			}

			DibuBuchen.Navigate(Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.NavigationType.Previous);
		}

		internal void MoveNext()
		{
			if (!IsInBuchenModus)
			{
				return;
			}

			DibuBuchen.Navigate(Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.NavigationType.Next);
		}

		#endregion

		/// <summary>
		/// Copies the hint text state entry into HintTextData; a value that is not a string becomes
		/// null. The setter raises PropertyChanged, which makes the view show the hint overlay.
		/// </summary>
		[StateChanged("PeldeRel.Dibu.HintTextData", ThreadOption.Publisher)]
		public void OnHintTextDataChanged(object sender, StateChangedEventArgs eventArgs)
		{
			Guard.ArgumentNotNull(eventArgs, nameof(eventArgs));
			HintTextData = eventArgs?.NewValue as string;
		}

		[StateChanged("PeldeRel.Dibu.ViewerData", ThreadOption.Publisher)]
		public void OnIndexDataChanged(object sender, StateChangedEventArgs eventArgs)
		{
			Guard.ArgumentNotNull(eventArgs, nameof(eventArgs));

			// A value that is not IDibuViewerData becomes null. The setter raises PropertyChanged,
			// and the view then reloads or only updates the notes.
			ViewerData = eventArgs?.NewValue as IDibuViewerData;
		}

		internal string DocumentNote => ViewerData?.Notiz;

		private string DocId => ViewerData?.Id;

		private string LastProvidedDocId { get; set; }

		/// <summary>
		/// Compares against the id stored by the last ProvideViewerDocuments call. Before any data
		/// arrives both are null, so the first update provides nothing.
		/// </summary>
		internal bool HasDocIdChangedSinceLastProvide => DocId != LastProvidedDocId;

		internal bool IsInBuchenModus => DibuBuchen != null;

		private bool IsDocIdEmpty => string.IsNullOrEmpty(ViewerData?.Id);

		/// <summary>
		/// Both guards return silently. An exception from the booking service is shown through
		/// ExceptionInfo instead of reaching the viewer's click callback.
		/// </summary>
		internal void OnAlsGebuchtMarkieren()
		{
			try
			{
				if (IsDocIdEmpty)
				{
					return;
				}

				if (!IsInBuchenModus)
				{
					return;
				}

				DibuBuchen.RaiseAlsGebuchtMarkierenClicked();
			}
			catch (Exception ex)
			{
				ExceptionInfo.ShowException(WorkItem, nameof(OnAlsGebuchtMarkieren), ex);
			}
		}

		internal void OnMitBuchungVerbinden()
		{
			try
			{
				if (IsDocIdEmpty)
				{
					return;
				}

				if (!IsInBuchenModus)
				{
					return;
				}

				DibuBuchen.RaiseMitBuchungVerbindenClicked();
			}
			catch (Exception ex)
			{
				ExceptionInfo.ShowException(WorkItem, nameof(OnMitBuchungVerbinden), ex);
			}
		}

		private void OnDokumentEigenschaften()
		{
			try
			{
				if (IsDocIdEmpty)
				{
					return;
				}

				// Only an Ok result reloads the index data; any other result leaves the state
				// untouched.
				var dialogResult = DibuDocumentManagement.ShowIndexDialog(DocId);
				if (dialogResult == DibuDialogResult.Ok)
				{
					RefreshViewerData();
				}
			}
			catch (Exception ex)
			{
				ExceptionInfo.ShowException(WorkItem, ex, null);
			}
		}

		/// <summary>
		/// The index data is fetched for the current id, converted, and written back under the same
		/// state key that OnIndexDataChanged listens to, so the update reaches ViewerData through
		/// that handler. If the work item was terminated while fetching, the write is skipped.
		/// </summary>
		internal void RefreshViewerData()
		{
			var indexData = DibuDocumentManagement.GetIndexData(DocId);
			if (WorkItem.Status == WorkItemStatus.Terminated)
			{
				return;
			}

			WorkItem.State["PeldeRel.Dibu.ViewerData"] = _indexDataConverter.Value.ConvertToViewerData(indexData);
		}

		internal void AddViewerToolBarEntries(IViewer documentViewer)
		{
			Guard.ArgumentNotNull(documentViewer, nameof(documentViewer));

			// The booking commands exist only in booking mode; the document properties entry is
			// always added.
			if (IsInBuchenModus)
			{
				AddViewerToolBarEntry(documentViewer, "PeldeRel.PlugIn.Dibu.Commands.AlsGebuchtMarkieren", OnAlsGebuchtMarkieren, ViewerKey.Shift_Alt_Control_B);
				AddViewerToolBarEntry(documentViewer, "PeldeRel.PlugIn.Dibu.Commands.MitBuchungVerbinden", OnMitBuchungVerbinden, ViewerKey.Shift_Control_M);
			}

			AddViewerToolBarEntry(documentViewer, "PeldeRel.PlugIn.Dibu.Commands.DokumentEigenschaften", OnDokumentEigenschaften, ViewerKey.None);
		}

		private void AddViewerToolBarEntry(IViewer documentViewer, string commandKey, Action onClickCallback, ViewerKey viewerKey)
		{
			// Text, icon and tooltip are looked up by adding suffixes to the command key, for
			// example "…AlsGebuchtMarkieren_Text", "…_ImageIcon" and "…_Hint", all from the same
			// resource set.
			var menuEntry = new ViewerMenuEntryConfiguration
			{
				DisplayText = this._resourceDataManager.Value.Get<string>(commandKey + "_Text", "PeldeRel.PlugIn.Dibu.Resources"),
				ImageIcon = this._resourceDataManager.Value.Get<Icon>(commandKey + "_ImageIcon", "PeldeRel.PlugIn.Dibu.Resources"),
				Enabled = true,
				MenuType = ViewerMenuType.ToolBar,
				OnClickCallback = onClickCallback,
				TooltipText = this._resourceDataManager.Value.Get<string>(commandKey + "_Hint", "PeldeRel.PlugIn.Dibu.Resources"),
				ShortCut = viewerKey
			};

			documentViewer.AddMenuEntry(menuEntry);
		}
	}
	#endregion

	#region Workflow State
	public partial class BelegDetailController
	{
		/// <summary>
		/// The dibu viewer data.
		/// </summary>
		[State("PeldeRel.Dibu.ViewerData")]
		public IDibuViewerData ViewerData
		{
			get
			{
				return this._viewerData;
			}

			set
			{
				// PropertyChanged is raised even when the same value is set again, so the view
				// always re-checks the document id.
				this._viewerData = value;
				this.OnPropertyChanged(nameof(ViewerData));
			}
		}

		/// <summary>
		/// The dibu hint text data.
		/// </summary>
		[State("PeldeRel.Dibu.HintTextData")]
		public string HintTextData
		{
			get
			{
				return this._hintTextData;
			}

			set
			{
				this._hintTextData = value;
				this.OnPropertyChanged(nameof(HintTextData));
			}
		}
	}
	#endregion

	#region Private Methods
	public partial class BelegDetailController
	{
		/// <summary>
		/// Raises the
		/// <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The propertyName parameter gets the name of
		/// the property that changes.</param>
		private void OnPropertyChanged(string propertyName)
		{
			// With no subscribers, nothing is raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	#endregion
}
