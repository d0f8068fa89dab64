/*
 * Places a list item over its page and turns a click or keyboard focus on it into selection of the
 * marker bound as its DataContext. A Rect set on Rectangle is copied into MarkerPresenterPanel's
 * attached values, which that panel scales by its own size. Focus and mouse input both go through
 * SelectMarker and then scroll the DocumentViewer's marker list, and only the focus path also
 * scrolls the enclosing PageViewer.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Model;

namespace Torderel.DocumentViewer.Controls
{
	public class MarkerPresenterItem : ListBoxItem
	{
		public static readonly DependencyProperty DocumentViewerProperty =
			 DependencyProperty.Register("DocumentViewer", typeof(DocumentViewer), typeof(MarkerPresenterItem),
				  new PropertyMetadata(null));

		public DocumentViewer DocumentViewer
		{
			get => (DocumentViewer)GetValue(DocumentViewerProperty);
			set => SetValue(DocumentViewerProperty, value);
		}

		public MarkerPresenterItem()
		{
			DefaultStyleKey = typeof(MarkerPresenterItem);
			MouseEnter += (d, e) => UpdateVisualState();
			MouseLeave += (d, e) => UpdateVisualState();
			GotKeyboardFocus += MarkerPresenterItem_GotKeyboardFocus;
		}

		public static readonly DependencyProperty RectangleProperty =
			 DependencyProperty.Register("Rectangle", typeof(Rect), typeof(MarkerPresenterItem),
				  new PropertyMetadata(Rect.Empty, OnRectangleChanged));

		public Rect Rectangle
		{
			get => (Rect)GetValue(RectangleProperty);
			set => SetValue(RectangleProperty, value);
		}

		private static void OnRectangleChanged(DependencyObject dependencyObject,
			 DependencyPropertyChangedEventArgs eventArgs)
		{
			((MarkerPresenterItem)dependencyObject).OnRectangleChanged((Rect)eventArgs.OldValue,
				 (Rect)eventArgs.NewValue);
		}

		/// <summary>
		/// An empty Rect is ignored, so the item keeps its last placement. Values are stored
		/// unscaled: Left 0.25 later becomes 200 in an 800-wide panel.
		/// </summary>
		protected virtual void OnRectangleChanged(Rect oldValue, Rect newValue)
		{
			if (newValue.IsEmpty)
				return;

			MarkerPresenterPanel.SetLeft(this, newValue.Left);
			MarkerPresenterPanel.SetTop(this, newValue.Top);

			MarkerPresenterPanel.SetElementHeight(this, newValue.Height);
			MarkerPresenterPanel.SetElementWidth(this, newValue.Width);
		}

		private void UpdateVisualState()
		{
			if (IsEnabled)
				VisualStateManager.GoToState(this, IsMouseOver ? "MouseOver" : "Normal", true);
			else
				VisualStateManager.GoToState(this, "Disabled", true);
		}

		void MarkerPresenterItem_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (DocumentViewer == null) return;

			var markerBase = DataContext as MarkerBase;
			if (markerBase == null || markerBase.IsSelected) return;

			SelectMarker(markerBase);

			var pageViewer = this.GetVisualAncestor<PageViewer>();
			// The owning page is the first viewer item whose Markers contains this marker; with no
			// PageViewer ancestor or no match, only the marker list is scrolled.
			var page = pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.Markers.Contains(markerBase));
			if (page != null)
				pageViewer.ScrollMarkerIntoView(page, markerBase);

			DocumentViewer.ScrollToSelectedMarkerInMarkerView(markerBase);
		}

		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			if (DocumentViewer == null) return;

			var markerBase = DataContext as MarkerBase;
			if (markerBase == null || markerBase.IsSelected) return;

			SelectMarker(markerBase);
			DocumentViewer.ScrollToSelectedMarkerInMarkerView(markerBase);

			// The focus handler is detached while focus moves here, so a click scrolls the marker
			// list but not the page view, and it is reattached straight after.
			GotKeyboardFocus -= MarkerPresenterItem_GotKeyboardFocus;
			Keyboard.Focus(this);
			GotKeyboardFocus += MarkerPresenterItem_GotKeyboardFocus;
			base.OnPreviewMouseDown(e);
		}

		private void SelectMarker(MarkerBase marker)
		{
			IsSelected = true;

			// Annotations are gathered only when the collection is a List<IAnnotation>, and
			// markers only when it is an IList<IMarker>; other collection types, or no active
			// document, leave that part out.
			var activeDocumentHighlights = DocumentViewer.ActiveDocument?.Annotations as System.Collections.Generic.List<IAnnotation>;
			var activeDocumentMarkers = DocumentViewer.ActiveDocument?.Markers as System.Collections.Generic.IList<IMarker>;

			System.Collections.Generic.List<ISelectable> itemsToUnselect = new System.Collections.Generic.List<ISelectable>();
			if (activeDocumentHighlights != null)
				itemsToUnselect.AddRange(activeDocumentHighlights);
			if (activeDocumentMarkers != null)
				itemsToUnselect.AddRange(activeDocumentMarkers);

			AnnotationExtensions.Select(itemsToUnselect, marker);
		}
	}
}
