/*
 * Selects the annotation behind a clicked ContentControl and brings it forward within its page. On
 * preview mouse down it walks up to the PageViewerItem, takes the page from its DataContext, finds
 * the document part holding that page, and stops when the part is read-only. It then passes all
 * annotations and markers of the active document, with the clicked one, to
 * AnnotationExtensions.Select, focuses the viewer and reorders the page's z-indices.
 */
namespace Torderel.DocumentViewer.Controls
{
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  using Torderel.DocumentViewer.Contracts.Interfaces;
  using Torderel.DocumentViewer.Controls.Utils;
  using Torderel.DocumentViewer.Model.Annotations;

  using Microsoft.Xaml.Behaviors;

  public class SelectAnnotationBehavior : Behavior<ContentControl>
  {
    /// <summary>
    /// Item, page and part are resolved on the first click that reaches them and reused afterwards,
    /// even if ActiveDocument changes.
    /// </summary>
    private PageViewerItem _pageViewerItem;
    private IDocumentPart _selectedDocumentPart;

    private IPage _page;

    public static readonly DependencyProperty DocumentViewerProperty = DependencyProperty.Register(
        nameof(SelectAnnotationBehavior.DocumentViewer),
        typeof(DocumentViewer),
        typeof(SelectAnnotationBehavior),
        new PropertyMetadata(defaultValue: null));

    public DocumentViewer DocumentViewer
    {
      get => (DocumentViewer)this.GetValue(SelectAnnotationBehavior.DocumentViewerProperty);
      set => this.SetValue(SelectAnnotationBehavior.DocumentViewerProperty, value);
    }

    protected override void OnAttached()
    {
      // The preview event tunnels, so this runs before the control's children see the press, for
      // any mouse button.
      this.AssociatedObject.PreviewMouseDown += this.AssociatedObject_PreviewMouseDown;
      base.OnAttached();
    }

    protected override void OnDetaching()
    {
      this.AssociatedObject.PreviewMouseDown -= this.AssociatedObject_PreviewMouseDown;
      base.OnDetaching();
    }

    private void AssociatedObject_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (this.DocumentViewer == null)
      {
        return;
      }

      if (this.AssociatedObject == null)
      {
        return;
      }

      if (this._pageViewerItem == null)
      {
        this._pageViewerItem = this.AssociatedObject.GetVisualAncestor<PageViewerItem>();
      }

      if (this._pageViewerItem == null)
      {
        return;
      }

      if (this._page == null)
      {
        this._page = this._pageViewerItem.DataContext as IPage;
      }

      if (this._page == null)
      {
        return;
      }

      if (this._selectedDocumentPart == null)
      {
        var document = this.DocumentViewer.ActiveDocument;
        this._selectedDocumentPart = document.DocumentParts.FirstOrDefault(x => x.Pages.Contains(this._page));
      }

      if (this._selectedDocumentPart == null || this._selectedDocumentPart.ReadOnly)
      {
        return;
      }

      var annotation = ((ContentControl)sender).DataContext as IAnnotation;
      if (annotation == null)
      {
        return;
      }

      // Only an actual List of annotations and an IList of markers are collected; other collection
      // types give null and are left out of the selection set.
      var selectableAnnotations =
          this.DocumentViewer.ActiveDocument.Annotations as System.Collections.Generic.List<IAnnotation>;
      var selectableMarkers =
          this.DocumentViewer.ActiveDocument.Markers as System.Collections.Generic.IList<IMarker>;

      var selectables = new System.Collections.Generic.List<ISelectable>();

      if (selectableAnnotations != null)
      {
        selectables.AddRange(selectableAnnotations);
      }

      if (selectableMarkers != null)
      {
        selectables.AddRange(selectableMarkers);
      }

      AnnotationExtensions.Select(selectables, annotation);

      // Gives the viewer keyboard focus rather than the clicked control; the returned element is
      // discarded.
      _ = Keyboard.Focus(this.DocumentViewer);

      // Exact type comparison: only Textmarker itself keeps its z-order, while its subclasses are
      // still reordered.
      if (annotation.GetType() == typeof(Textmarker))
      {
        return;
      }

      this._page.Annotations.ReOrderZIndices(annotation);
    }
  }
}
