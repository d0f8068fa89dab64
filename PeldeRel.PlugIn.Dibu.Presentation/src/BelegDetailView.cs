/*
 * Hosts the controller's viewer in a deck workspace and keeps it in step with the controller's
 * state. On load it creates and shows the viewer, provides the first content, and subscribes to
 * controller property changes. In booking mode it also subscribes to page requests from the
 * booking service; Dispose removes these subscriptions and terminates the viewer. A ViewerData
 * change hides the hint overlay and reloads documents only when the id changed, otherwise it
 * updates the notes. A HintTextData change shows the hint label, and OCR elements become coloured
 * markers on the viewer items.
 */
#region Using Directives

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Presentation.OpCodes;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker;
using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration;
using PeldeRel.PlugIn.Viewer.Interface.Workflow;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace PeldeRel.PlugIn.Dibu.Presentation
{
	#region View

	/// <summary>
	/// Defines the View of this plugin which contains a control for the rendering of the documents.
	/// </summary>
	[SmartPart("PeldeRel.Dibu.BelegDetail")]
	public partial class BelegDetailView : UserControl
	{
		/// <summary>
		/// The form whose Closed event is subscribed; it is reset to null on close, which lets
		/// OnEnter register again and refresh.
		/// </summary>
		private Form _ownerForm;
		private IViewer _documentViewer;
		private IViewerContainer _viewerContainer;
		private Label _lblHintText;
		private UserControl _hintTextView;
		/// <summary>
		/// Restored when the OCR tab reappears; it stays BottomLeft until a visible placement is
		/// hidden.
		/// </summary>
		private ViewerPlacement _lastVisibleOcrTabPlacement = ViewerPlacement.BottomLeft;

		/// <summary>
		/// Creates a new instance of our view.
		/// </summary>
		public BelegDetailView()
		{
			using (DmsRecorder.RecordScope(Reasons.Action, BelegDetailViewOpCodes.Constructor))
			{
				InitializeComponent();
				InitializeHintTextData();
			}
		}

		private void InitializeHintTextData()
		{
			_lblHintText = new Label()
			{
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleCenter,
				Font = new Font("Verdana", 12f)
			};

			// The label fills this control, which is shown in the same deck workspace as the
			// viewer, on request.
			_hintTextView = new UserControl()
			{
				Controls = {_lblHintText}
			};

		}

		private void DibuBuchenOnNextPageRequested(object sender, EventArgs eventArgs)
		{
			// The booking service's page requests page within the current receipt, unlike the
			// controller's receipt navigation.
			_documentViewer.MoveToNextPage();
		}

		private void DibuBuchenOnPreviousPageRequested(object sender, EventArgs eventArgs)
		{
			_documentViewer.MoveToPreviousPage();
		}

		#region SmartPart

		/// <summary>
		/// Gets or sets the controller for our views.
		/// Unfortunately it is required to add the CreateNew attribute here so the controller will
		/// be injected.
		/// </summary>
		[CreateNew]
		public BelegDetailController Controller { get; set; }

		/// <summary>
		/// Called when the window is entered.
		/// </summary>
		/// <param name="e">The original call arguments.</param>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			// After the owner form has closed, the field is null, so entering the view again
			// registers with the current form and reloads the viewer data.
			if (_ownerForm == null)
			{
				_ownerForm = this.RegisterNewOwnerForm();
				this.Controller.RefreshViewerData();
			}
		}

		private Form RegisterNewOwnerForm()
		{
			var ownerForm = this.FindForm();
			if (ownerForm != null)
			{
				// If the control has no form yet, nothing is subscribed and null is returned, so
				// OnEnter tries again later.
				ownerForm.Closed += OwnerFormOnClosed;
			}

			return ownerForm;
		}

		/// <summary>
		/// Called when the view is loaded.
		/// </summary>
		/// <param name="e">The original call arguments.</param>
		protected override void OnLoad(EventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.Action, BelegDetailViewOpCodes.OnLoad))
			{
				base.OnLoad(e);

				// The viewer must exist before UpdateViewer calls SetContent, and the
				// subscriptions follow once the content is in place.
				_ownerForm = this.RegisterNewOwnerForm();

				InitializeViewer();
				UpdateViewer();

				Controller.PropertyChanged += ControllerOnPropertyChanged;

				if (Controller.DibuBuchen != null)
				{
					Controller.DibuBuchen.PreviousPageRequested += DibuBuchenOnPreviousPageRequested;
					Controller.DibuBuchen.NextPageRequested += DibuBuchenOnNextPageRequested;
				}
			}
		}

		private void OwnerFormOnClosed(object sender, EventArgs eventArgs)
		{
			if (_ownerForm == null)
			{
				return;
			}

			_ownerForm.Closed -= OwnerFormOnClosed;
			_ownerForm = null;
		}

		/// <summary>
		/// Releases unmanaged and optionally managed resources.
		/// </summary>
		/// <param name="disposing">Whether we shall dispose our managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			using (DmsRecorder.RecordScope(Reasons.Action, BelegDetailViewOpCodes.Dispose, disposing.ToString(CultureInfo.InvariantCulture)))
			{
				try
				{
					if (disposing)
					{
						components?.Dispose();

						OwnerFormOnClosed(this, EventArgs.Empty);

						// Returning here still runs the finally block, so base.Dispose is always
						// called.
						if (this.Controller == null)
						{
							return;
						}

						this.Controller.TerminateViewer(_documentViewer);
						this.Controller.PropertyChanged -= ControllerOnPropertyChanged;

						if (Controller.DibuBuchen == null)
						{
							return;
						}

						Controller.DibuBuchen.PreviousPageRequested -= DibuBuchenOnPreviousPageRequested;
						Controller.DibuBuchen.NextPageRequested -= DibuBuchenOnNextPageRequested;
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		#endregion

		#region Dibu Presentation

		private void InitializeViewer()
		{
			using (DmsRecorder.RecordScope(Reasons.Action, BelegDetailViewOpCodes.InitializeViewer))
			{
				this._documentViewer = this.Controller.CreateViewer();
				this._documentViewer.Show(this.deckWorkspaceViewer);
			}
		}

		private void ControllerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName == nameof(BelegDetailController.ViewerData))
			{
				// New viewer data always hides the hint overlay before the content is updated.
				this.UpdateHintTextView(false);
				this.UpdateViewer();
			}

			if (propertyChangedEventArgs.PropertyName.Equals(nameof(BelegDetailController.HintTextData)))
			{
				this.UpdateHintTextView(true);
			}
		}

		private void UpdateHintTextView(bool visible)
		{
			if (visible)
			{
				_lblHintText.Text = this.Controller.HintTextData;
				_hintTextView.Visible = true;
				this.deckWorkspaceViewer.Show(_hintTextView);
			}
			else
			{
				// Hiding only affects the hint control once it has been shown in the workspace.
				if (this.deckWorkspaceViewer.Contains(_hintTextView))
				{
					_hintTextView.Visible = visible;
				}
			}
		}

		private void UpdateViewer()
		{
			using (DmsRecorder.RecordScope(Reasons.Action, BelegDetailViewOpCodes.UpdateViewer))
			{
				// When the id is unchanged, the files are not reloaded; only each item's note is
				// refreshed.
				if (this.Controller.HasDocIdChangedSinceLastProvide)
				{
					this._viewerContainer = this.Controller.ProvideViewerDocuments();

					if (Controller.ShouldShowOcrMarkers)
					{
						// Markers are added to the new container's items before SetContent, so the
						// viewer receives them with the content.
						ShowOcrTab();
						AddOcrMarkersToViewerItems(_viewerContainer.ViewerItems);
					}
					else
					{
						HideOcrTab();
					}

					this._documentViewer.SetContent(this._viewerContainer);
				}
				else
				{
					UpdateDocumentNote();
				}
			}
		}

		private void UpdateDocumentNote()
		{
			if (_viewerContainer == null)
			{
				return;
			}

			foreach (var viewerItem in _viewerContainer.ViewerItems)
			{
				_documentViewer.UpdateViewerItemNote(viewerItem.Id, Controller.DocumentNote);
			}
		}

		private void HideOcrTab()
		{
			// Only a visible placement is saved, so hiding twice never overwrites the remembered
			// placement with Hidden.
			if (_documentViewer.UiConfiguration.OcrViewPlacement == ViewerPlacement.Hidden)
			{
				return;
			}

			_lastVisibleOcrTabPlacement = _documentViewer.UiConfiguration.OcrViewPlacement;
			_documentViewer.UiConfiguration.OcrViewPlacement = ViewerPlacement.Hidden;
		}

		private void ShowOcrTab()
		{
			_documentViewer.UiConfiguration.OcrViewPlacement = _lastVisibleOcrTabPlacement;
		}

		private void AddOcrMarkersToViewerItems(IList<IViewerItem> viewerItems)
		{
			if (Controller.ViewerData == null || !viewerItems.Any())
			{
				return;
			}

			foreach (var ocrElement in Controller.ViewerData.OcrElements)
			{
				// Only Correct gives green; every other confidence gives yellow.
				var markerConfidence = ocrElement.Confidence == OcrConfidence.Correct
					? MarkerConfidence.Green
					: MarkerConfidence.Yellow;

				var rect = GetRectFromPosition(ocrElement.Position);
				var pageIndex = GetPageIndexFromPosition(ocrElement.Position);

				IViewerItem viewerItem;
				int pageNumberInViewerItem;
				// A single item is treated as a multi-page file, and the page index selects a page
				// within it. With several items each counts as one page: with three items, Page 2
				// marks the third item on page 0, and Page 3 is skipped.
				if (viewerItems.Count == 1)
				{
					viewerItem = viewerItems.First();
					pageNumberInViewerItem = pageIndex;
				}
				else
				{
					if (pageIndex < 0 || pageIndex >= viewerItems.Count)
					{
						continue;
					}

					viewerItem = viewerItems[pageIndex];
					pageNumberInViewerItem = 0;
				}

				var viewerMarker = new ViewerMarker(Guid.NewGuid().ToString("D", CultureInfo.InvariantCulture),
					pageNumberInViewerItem, rect.X, rect.Y, rect.Width, rect.Height, ocrElement.Header,
					ocrElement.Value, markerConfidence);

				if (viewerItem.Markers == null)
				{
					viewerItem.Markers = new List<ViewerMarker>();
				}

				viewerItem.Markers.Add(viewerMarker);
			}
		}

		private static int GetPageIndexFromPosition(ViewerPosition position)
		{
			// A missing position maps to the first page.
			return position?.Page ?? 0;
		}

		private static Rectangle GetRectFromPosition(ViewerPosition position)
		{
			if (position == null)
			{
				return Rectangle.Empty;
			}

			// Pads 5 on every side: Left 100, Top 50, Right 200, Bottom 80 give X 95, Y 45, Width
			// 110, Height 40. The casts truncate toward zero.
			var location = new Point((int)(position.Left - 5), (int)(position.Top - 5));
			var size = new Size((int)(position.Right - position.Left + 10), (int)(position.Bottom - position.Top + 10));
			return new Rectangle(location, size);
		}

		#endregion
	}
	#endregion
}
