/*
 * Implements the viewer control's toolbar and menu handlers and the methods that compute whether
 * its navigation and rotation buttons are enabled. Page navigation works on one flat sequence made
 * by concatenating the pages of every part of ActiveDocument in part order, so page moves cross
 * part boundaries. Part moves work on DocumentParts, and document moves on Documents and
 * ActiveDocumentIndex. Most handlers only set ActivePage, ActiveDocumentIndex or the zoom slider
 * value. The enablement methods recompute state from scratch and can run at any time. Dispose and
 * the finalizer share one guarded cleanup routine, and the menu and live text recognition members
 * hand this control to helper classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.Messages;
using Torderel.DocumentViewer.Controls.FileDialogs;
using Torderel.DocumentViewer.Controls.Mailing;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Enums;
using Torderel.DocumentViewer.Helper;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;
using Label = Torderel.DocumentViewer.Contracts.Enums.Label;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Threading.Timer;
using RealTimeTracing = Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.Controls
{
	public partial class DocumentViewer : Control, IDocumentViewerUC
	{
		#region Properties

        /// <summary>
        /// Derives the next-page button state from the active page and the pages of all parts of
        /// the active document.
        /// </summary>
        private void CanMoveToNextPage()
		{
			if (_moveToPreviousPageButton == null)
			{
				// Button was not instanciated yet
				return;
			}

			if (ActivePage == null || 
			    ActiveDocument == null || 
			    ActiveDocument.DocumentParts == null)
			{
				_moveToNextPageButton.IsEnabled = ActiveDocument != null && ActiveDocument.DocumentParts != null && ActiveDocument
				                                          .DocumentParts.SelectMany(documentPart => documentPart.Pages).Count() > 0;
			}
			else
			{
				// The button stays enabled unless the active page is the very last page of the
				// flattened sequence. With parts holding 2 and 3 pages, only the fifth page
				// disables it.
				_moveToNextPageButton.IsEnabled = !ActivePage
				                                       .Equals(ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages).LastOrDefault());
			}
		}

		private void CanMoveToNextDocumentPart()
		{
			// Without an active part, button or part list, the button keeps its current state
			// instead of being reset.
			if (ActiveDocumentPart == null || _moveToNextDocumentPartButton == null || ActiveDocument == null || ActiveDocument.DocumentParts == null)
			{
				return;
			}

			// Only the last part of the active document disables the button. A document with a
			// single part therefore always disables it.
			_moveToNextDocumentPartButton.IsEnabled = !ActiveDocumentPart.Equals(ActiveDocument.DocumentParts.LastOrDefault());
		}

		private void CanMoveToNextDocument()
		{
			if (_moveToNextDocumentButton == null)
			{
				// Button was not instanciated yet
				return;
			}

			if (Documents == null || ActiveDocument == null)
			{
				// With no active document, the button is enabled as soon as any documents exist,
				// or always when IsMoveToNextDocumentAlwaysEnabled is set.
				_moveToNextDocumentButton.IsEnabled = IsMoveToNextDocumentAlwaysEnabled || (Documents != null && Documents.Count > 0);
			}
			else
			{
				// With 3 documents and the active one at index 2, 2 < 2 is false, so the button is
				// disabled unless IsMoveToNextDocumentAlwaysEnabled keeps it on.
				_moveToNextDocumentButton.IsEnabled = IsMoveToNextDocumentAlwaysEnabled || Documents.IndexOf(ActiveDocument) < (Documents.Count - 1);
			}
		}

		/// <summary>
		/// Rotation needs both an active document and a selected page. The displayed angle is
		/// refreshed on every call, so callers get both updates from one method.
		/// </summary>
		private void CanRotatePage()
		{
			if ((ActiveDocument == null) || (SelectedPage == null))
			{
				_rotateClockwiseButton.IsEnabled = false;
			}
			else
			{
				_rotateClockwiseButton.IsEnabled = true;
			}

			SetDocumentRotatingAngle();
		}

		private void SetDocumentRotatingAngle()
		{
			// NaN stands for "no page selected", so it can be told apart from a real angle of 0.
			SelectedPageRotationAngle = (SelectedPage != null) ? SelectedPage.RotationAngle : double.NaN;
		}

		#endregion Properties

		#region events
		/// <summary>
		/// A left click does not open a WPF ContextMenu by itself, so this handler opens the
		/// button's menu explicitly, anchored below the button. The other menu-button handlers
		/// repeat the same three steps.
		/// </summary>
		private void OverridenDruckenButtonClick(object sender, RoutedEventArgs e)
		{
			if (_druckenToolbarButtonWithContextMenu.ContextMenu != null)
			{
				_druckenToolbarButtonWithContextMenu.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_druckenToolbarButtonWithContextMenu.ContextMenu.PlacementTarget = _druckenToolbarButtonWithContextMenu;
				_druckenToolbarButtonWithContextMenu.ContextMenu.IsOpen = true;
			}
		}

		private void OverridenEmailButtonClick(object sender, RoutedEventArgs e)
		{
			if (_emailToolbarButtonWithContextMenu.ContextMenu != null)
			{
				_emailToolbarButtonWithContextMenu.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_emailToolbarButtonWithContextMenu.ContextMenu.PlacementTarget = _emailToolbarButtonWithContextMenu;
				_emailToolbarButtonWithContextMenu.ContextMenu.IsOpen = true;
			}
		}

		private void OverridenExportierenButtonClick(object sender, RoutedEventArgs e)
		{
			if (_speichernUnterToolbarButtonWithContextMenu.ContextMenu != null)
			{
				_speichernUnterToolbarButtonWithContextMenu.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_speichernUnterToolbarButtonWithContextMenu.ContextMenu.PlacementTarget = _speichernUnterToolbarButtonWithContextMenu;
				_speichernUnterToolbarButtonWithContextMenu.ContextMenu.IsOpen = true;
			}
		}

		private void ToolBarMenuButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (_toolBarMenuButton.ContextMenu != null)
			{
				_toolBarMenuButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_toolBarMenuButton.ContextMenu.PlacementTarget = _toolBarMenuButton;
				_toolBarMenuButton.ContextMenu.IsOpen = true;
			}
		}

		private void NewStempelToolBarButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			// Nothing happens when there is no menu or no template. Otherwise the add mode is
			// switched off before the template menu opens.
			if (_newStempelToolBarButton.ContextMenu != null && StempelAnnotationTemplates != null &&
			    StempelAnnotationTemplates.Any())
			{
				IsStempelAddModeEnabled = false;
				_newStempelToolBarButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_newStempelToolBarButton.ContextMenu.PlacementTarget = _newStempelToolBarButton;
				_newStempelToolBarButton.ContextMenu.IsOpen = true;
				StempelAnnotationTemplates.Select();
			}
		}

		private void NewTextmarkerToolBarButton_Click(object sender, RoutedEventArgs e)
		{
			// Mirrors the stamp handler: the menu opens only if templates exist, and
			// IsTextmarkerAddModeEnabled is cleared first.
			if(_newTextmarkerToolBarButton.ContextMenu != null && TextmarkerTemplates != null && TextmarkerTemplates.Any())
			{
				IsTextmarkerAddModeEnabled = false;
				_newTextmarkerToolBarButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				_newTextmarkerToolBarButton.ContextMenu.PlacementTarget = _newTextmarkerToolBarButton;
				_newTextmarkerToolBarButton.ContextMenu.IsOpen = true;
				TextmarkerTemplates.Select();
			}
		}

		private void MoveToPreviousDocumentButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (Documents == null || Documents.Count == 0 || ActiveDocument == null)
			{
				return;
			}

			// The index only moves when a previous document exists, but PreviousDocumentRequested
			// is raised in either case, so subscribers also hear about a click on the first
			// document.
			if (ActiveDocumentIndex > 0)
			{
				ActiveDocumentIndex--;
			}

			if (PreviousDocumentRequested != null)
			{
				PreviousDocumentRequested(this, new System.EventArgs());
			}
		}

		private void MoveToNextDocumentButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (Documents == null || Documents.Count == 0 || ActiveDocument == null)
			{
				return;
			}

			// On the last document the index stays put, yet NextDocumentRequested still fires.
			// Together with IsMoveToNextDocumentAlwaysEnabled, this lets a subscriber react to
			// clicks past the end of Documents.
			if (ActiveDocumentIndex < (Documents.Count - 1))
			{
				ActiveDocumentIndex++;
			}
			
			if (NextDocumentRequested != null)
			{
				NextDocumentRequested(this, new System.EventArgs());
			}
		}

		private void MoveToPreviousDocumentPartButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActiveDocumentPart == null)
			{
				return;
			}

			// The part is looked up by its position in DocumentParts. Only the first page of that
			// part becomes active, so the view lands at the part's start.
			var previousDocumentPart = ActiveDocument.DocumentParts.ElementAtOrDefault(ActiveDocument.DocumentParts.IndexOf(ActiveDocumentPart) - 1);

			ActivePage = previousDocumentPart.Pages.FirstOrDefault();
		}

		private void MoveToNextDocumentPartButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActiveDocumentPart == null)
			{
				return;
			}

			// With the active part at index 1, the part at index 2 is chosen and its first page
			// becomes active.
			var nextDocumentPart = ActiveDocument.DocumentParts.ElementAtOrDefault(ActiveDocument.DocumentParts
	                                                                                       .IndexOf(ActiveDocumentPart) + 1);
			ActivePage = nextDocumentPart.Pages.FirstOrDefault();
		}

		private void MoveToFirstPageButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActivePage == null)
			{
				return;
			}

			// Pages are flattened across all parts, so "first" means the first page of the first
			// part that has pages.
			var allPages = ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages);
			ActivePage = allPages.FirstOrDefault();
		}

		private void MoveToLastPageButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActivePage == null)
			{
				return;
			}

			var allPages = ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages);
			ActivePage = allPages.LastOrDefault();
		}

		private void MoveToPreviousPageButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActivePage == null)
			{
				return;
			}

			// IndexOf works on the flattened sequence. If parts hold 2 and 3 pages, stepping back
			// from the third page (index 2) lands on the second page of the first part (index 1).
			var allPages = ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages);
			ActivePage = allPages.ElementAtOrDefault(allPages.IndexOf(ActivePage) - 1);
		}

		private void MoveToNextPageButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (ActivePage == null)
			{
				return;
			}

			// Stepping forward from the last page of one part lands on the first page of the next
			// part, because part boundaries do not exist in the flattened sequence.
			var allPages = ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages);
			ActivePage = allPages.ElementAtOrDefault(allPages.IndexOf(ActivePage) + 1);
		}

		private void RotateClockwiseButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if ((ActiveDocument == null) || (SelectedPage == null))
			{
				return;
			}

			// The single page is wrapped in a list so it goes through the same rotation routine as
			// a multi-page thumbnail selection. CanRotatePage then refreshes the displayed angle.
			ThumbnailViewerRotateRight(new List<IPage> { SelectedPage });
			CanRotatePage();
		}

		private void RotateSelectedThumbnailPagesClockwise(object sender, RoutedEventArgs eventArgs)
		{
			if ((ActiveDocument == null) || (_thumbnailView?.SelectedItems == null))
			{
				return;
			}

			ThumbnailViewerRotateRight(_thumbnailView.SelectedItems);
			CanRotatePage();
		}

		private void ZoomOutButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (_zoomSlider == null)
			{
				return;
			}
			// ZoomsliderEpsilon absorbs floating-point drift, so a value within epsilon of the
			// minimum counts as already at the minimum.
			if (Math.Abs(_zoomSlider.Value - _zoomSlider.Minimum) < ZoomsliderEpsilon)
			{
				return;
			}

			// Steps by 0.2, rounded to two decimals to stop drift from building up, and floors at
			// -2. From -1.9 the result -2.1 is clamped to -2.
			var newValue = Math.Round(_zoomSlider.Value - 0.2d, 2);
			_zoomSlider.Value = newValue < -2d ? -2d : newValue;
		}

		private void ZoomInButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			if (_zoomSlider == null)
			{
				return;
			}
			if (Math.Abs(_zoomSlider.Value - _zoomSlider.Maximum) < ZoomsliderEpsilon)
			{
				return;
			}

			// From 1.9 the rounded result 2.1 exceeds the ceiling and is clamped to 2.
			var newValue = Math.Round(_zoomSlider.Value + 0.2d, 2);
			_zoomSlider.Value = newValue > 2d ? 2d : newValue;
		}

		private void SpeichernUnterButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			// The part that contains the selected page takes priority. The active part is used
			// when no page is selected or no part contains it.
			var documentPart = ActiveDocumentPart;
			if (SelectedPage != null)
			{
				documentPart = ActiveDocument.DocumentParts.FirstOrDefault(part => part.Pages.Contains(SelectedPage)) ?? ActiveDocumentPart;
			}

			if (documentPart == null)
			{
				return;
			}

			// The dialog is prepared from the part's FileDefinition. Cancelling it ends the
			// handler without touching any file.
			var saveFileDialog = new FileDialogHelper().GetSaveFileDialogForFile(documentPart.FileDefinition);

			if (saveFileDialog.ShowDialog() != true)
			{
				return;
			}

			try
			{
				using (var inStream = documentPart.GetDocumentPartStream())
				{
					// An existing target file is deleted first, so OpenFile starts from an empty file.
					if (File.Exists(saveFileDialog.FileName))
					{
						File.Delete(saveFileDialog.FileName);
					}

					using (var outStream = saveFileDialog.OpenFile())
					{
						if (inStream != null)
						{
							inStream.CopyTo(outStream);

							inStream.Close();
							outStream.Close();
						}
					}
				}
			}
			catch (Exception exception) when (!exception.IsSystemException())
			{
				MessageBox.Show(exception.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void DruckenButtonClick(object sender, RoutedEventArgs eventArgs)
		{
			PrintHelper.Print(ActiveDocument, () => MessageBox.Show("Es wurde kein Dokument ausgewählt"));
		}

		private void IsShowPagesOfAttachmentsEnabledMenuItemClick(object sender, RoutedEventArgs eventArgs)
		{
			ReloadActivateDocument();
		}

		private void ReloadActivateDocument()
		{
			// Setting ActiveDocument to null and back produces two real value changes, so any
			// logic tied to a change of ActiveDocument runs again even though the instance is the
			// same.
			var tmpDocument = ActiveDocument;
			ActiveDocument = null;
			ActiveDocument = tmpDocument;
		}

		private void EmailButtonClick(object sender, RoutedEventArgs e)
		{
			// The configured EmailSendMethod chooses the transport. Mapi takes a callback shown
			// when attachments fail, and every other value falls back to EmlHelper.
			switch (ConfigurationFile.GetOptionValue<EmailSendMethod>(ConfigurationOptionKeys.Email_Send_Method))
			{
				case EmailSendMethod.Mapi:
					MapiHelper.SendDocumentAsEmail(ActiveDocument, () => { MessageBox.Show("Einige Dokumente können nicht an die E-Mail angehängt werden.", "Fehler beim Anhängen der Dokumente"); });
					break;
				default:
					new EmlHelper().SendDocumentAsEmail(ActiveDocument);
					break;
			}
		}

		private void SearchTextChanged(object sender, string e)
		{
			// Forwards the original sender and text unchanged to SearchRequested subscribers, if
			// there are any.
			SearchRequested?.Invoke(sender, e);
		}

		#endregion events

		#region IDocumentViewerUC implementation

		public void Dispose()
		{
			// Suppressing finalization after an explicit dispose keeps the finalizer from running
			// the cleanup a second time.
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		~DocumentViewer()
		{
			Dispose(false);
		}

		/// <param name="disposing">True if Dispose is called by client to <b>manually</b> dispose all used objects. False if disposal is triggered by <see cref="~DocumentViewer"/> (Full GC)</param>
		protected virtual void Dispose(bool disposing) // http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
		{
			using (RealTimeTracing.DispatchedTraceScope trace =
				new RealTimeTracing.DispatchedTraceScope(OpCodes.DocumentViewerModule.Dispose, $"disposing: {disposing}"))
			{
				// The _disposed guard turns repeated calls into no-ops. Both the explicit and the
				// finalizer path run the same file cleanup, whatever disposing says.
				if (_disposed)
				{
					return;
				}
				try
				{
					// Deletes files older than three days. Errors are traced rather than rethrown,
					// so a failed cleanup never escapes Dispose or the finalizer, and _disposed is
					// still set afterwards.
					FileManagerBase.DeleteOldFiles(TimeSpan.FromDays(3));
				}
				catch (Exception e)
				{
					trace.TraceError(e);
				}
				_disposed = true;
			}
		}

		public UserControl UserControl { get; private set; }

		/// <summary>
		/// Because the Obsolete flag is set to true, any call to this member is a compile error, so
		/// the throwing body is never reached from compiled callers.
		/// </summary>
		[Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
		public EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry, int requestedDpi)
		{
			throw new NotImplementedException();
		}

		[Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
		public void DeleteContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler)
		{
			throw new NotImplementedException();
		}

		[Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
		public Action<ContextMenuClickArgs> PrependConversion(Action<ContextMenuClickArgs> action, int requestedDpi)
		{
			throw new NotImplementedException();
		}

		public IsEnabledWrapper AddMenuEntry(string displayText, string tooltipText, ImageSource icon, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType)
		{
			// The helper receives this control so it can attach the entry to the menu chosen by
			// menuType. The returned wrapper gives the caller control over the entry's enabled
			// state.
			return AddMenuEntryHelper.AddMenuEntry(displayText, tooltipText, icon, isEnabled, onClickCallback, menuType, this);
		}

		public IsEnabledWrapper AddMenuEntryWithDpiAwareIcon(string displayText, string tooltipText, Stream iconStream, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType)
		{
			return AddMenuEntryHelper.AddMenuEntryWithDpiAwareIcon(displayText, tooltipText, iconStream, isEnabled, onClickCallback, menuType, this);
		}
		[Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
		public IList<BitmapWrapper> Convert()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The returned handler is the token to pass to RemoveContextMenuEntryForLiveOcr later to
		/// deregister the entry.
		/// </summary>
		public EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry)
		{
			return HighResLiveOcrHelper.PrependContextMenuEntryForLiveOcr(contextMenuEntry, this);
		}

		public void RemoveContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler)
		{
			HighResLiveOcrHelper.DeregisterForSelectionCompleted(eventHandler, this);
		}

		#endregion IDocumentViewerUC

		#region imports

		public void ScrollToSelectedMarkerInMarkerView(MarkerBase selectedMarker)
		{
			// IndexOf returns -1 for a marker the list does not hold, and then the list is not
			// scrolled.
			var indexOfSelectedMarker = _markersView.Items.IndexOf(selectedMarker);

			if (indexOfSelectedMarker == -1)
			{
				return;
			}

			_markersView.ScrollIntoView(_markersView.Items[indexOfSelectedMarker]);
		}

		#endregion imports

		#region zoom level

        private static object MainZoomLevelChanged(DependencyObject dependencyObject, object value)
        {
            // Has the shape of a WPF CoerceValueCallback and returns the value unchanged. Its only
            // effect is to mirror each new zoom level into ViewerSettings.
            DocumentViewer _this = (DocumentViewer)dependencyObject;
            // While _canOverrideRegistry is false, the stored setting is marked as not overriding
            // the registry before the value is written.
            if (!_this._canOverrideRegistry)
            {
                _this.ViewerSettings.MainZoomLevel.CanOverrideRegistry = false;
            }
            _this.ViewerSettings.MainZoomLevel.Value = (double)value;
            return value;
        }

        public double MainZoomLevel
        {
            get
            {
                return (double)GetValue(MainZoomLevelProperty);
            }
            set
            {
                SetValue(MainZoomLevelProperty, value);
            }
        }

        private void ApplyZoomLevel()
        {
            // The zoom is applied only once the page viewer exists and the control has loaded.
            // Earlier calls do nothing.
            if (_pageViewer != null && IsLoaded)
            {
                _pageViewer.ApplyZoomLevel(MainZoomLevel);
            }
        }

        #endregion zoom level

    }
}
