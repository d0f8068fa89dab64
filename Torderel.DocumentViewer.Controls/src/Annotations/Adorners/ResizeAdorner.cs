/*
 * Lays a ResizeChrome over an annotation's content control as this adorner's single visual child.
 * The chrome is bound to the page's rotation angle, to the ancestor canvas's layout transform (the
 * zoom) and to the control's annotation, so its handles follow the page. The control must already
 * be in the visual tree when the adorner is built, since both ancestors are looked up once in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;


#pragma warning disable 1591

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners
{
    public class ResizeAdorner : Adorner
    {
        private readonly VisualCollection _visuals;
        private readonly ResizeChrome _chrome;

        /// <summary>
        /// The count and GetVisualChild expose the chrome from _visuals, so WPF renders and
        /// hit-tests it as this adorner's child.
        /// </summary>
        protected override int VisualChildrenCount => _visuals.Count;

        public ResizeAdorner(ContentControl annotationContentControl) : base(annotationContentControl)
        {
            SnapsToDevicePixels = true;
            _chrome = new ResizeChrome { DataContext = annotationContentControl };
            _visuals = new VisualCollection(this) { _chrome };

            // binding to the rotation
            PageViewerItem pageViewerItem = annotationContentControl.GetVisualAncestor<PageViewerItem>();
            Binding bindingRotation = new Binding { Path = new PropertyPath(nameof(PageViewerItem.RotationAngle)), Source = pageViewerItem };
            BindingOperations.SetBinding(_chrome, ResizeChrome.RotationAngleProperty, bindingRotation);

            // binding for the zoom factor
            Canvas canvasParent = annotationContentControl.GetVisualAncestor<Canvas>();
            Binding bindingLayoutTransform = new Binding { Path = new PropertyPath(nameof(Canvas.LayoutTransform)), Source = canvasParent };
            BindingOperations.SetBinding(_chrome, ResizeChrome.TransformProperty, bindingLayoutTransform);

            // binding for IAnnotation
            Binding bindingIAnnotation = new Binding { Path = new PropertyPath(""), Source = annotationContentControl.DataContext };
            BindingOperations.SetBinding(_chrome, ResizeChrome.AnnotationProperty, bindingIAnnotation);

            // Context Menu
            ContextMenu = annotationContentControl.ContextMenu;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The chrome fills the whole adorned area, so its handles lie on the annotation's
            // bounds.
            _chrome.Arrange(new Rect(arrangeBounds));

            return arrangeBounds;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from bubbling further up the tree.
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
    }
}
