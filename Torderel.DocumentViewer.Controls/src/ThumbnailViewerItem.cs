/*
 * Provides the container for one thumbnail. When it receives keyboard focus, it marks itself
 * selected. If its data is a MarkerBase, it also gathers the active document's annotations,
 * markers and search markers, calls Select on them with its marker and removes the viewer's
 * adorner. A left-button press focuses the item first, so mouse and keyboard selection both go
 * through the same focus handler, and hover no longer selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Controls.Utils;

namespace Torderel.DocumentViewer.Controls
{
    public class ThumbnailViewerItem : ListBoxItem
    {
        public static readonly DependencyProperty SelectContainerOnClickProperty
            = DependencyProperty.RegisterAttached("SelectContainerOnClick", typeof(bool), typeof(ThumbnailViewerItem),
                new PropertyMetadata(OnSelectContainerOnClickChanged));

        public ThumbnailViewerItem()
        {
            DefaultStyleKey = typeof(ThumbnailViewerItem);
        }

        public DocumentViewer DocumentViewer { get; set; }

        public static void SetSelectContainerOnClick(DependencyObject o, bool value)
        {
            o.SetValue(SelectContainerOnClickProperty, value);
        }

        public static bool GetSelectContainerOnClick(DependencyObject o)
        {
            return (bool)o.GetValue(SelectContainerOnClickProperty);
        }

        private static void OnSelectContainerOnClickChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            // The attached property is accepted only on ButtonBase elements; setting it on any
            // other element throws.
            if (!(dependencyObject is ButtonBase))
            {
                throw new Exception(
                    "SelectContainerOnClick attached property can only be set for ButtonBase.");
            }

            var newValue = (bool)eventArgs.NewValue;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Runs only when the item shows a marker and has a DocumentViewer, which
            // ThumbnailViewer assigns when it creates the container.
            if (DataContext is MarkerBase m && DocumentViewer != null)
            {

                IsSelected = true;
                // A source is included only when it is a List<IAnnotation> or an IList<IMarker> as
                // cast here; any other collection type yields null and that source is skipped.
                var annotations = DocumentViewer.ActiveDocument.Annotations as List<IAnnotation>;
                var markers = DocumentViewer.ActiveDocument.Markers as IList<IMarker>;
                var searchMarkers = this.DocumentViewer.ActiveDocument?.SearchMarkers as IList<IMarker>;
                var selectables = new List<ISelectable>();
                if (annotations != null)
                {
                    selectables.AddRange(annotations);
                }
                if (markers != null)
                {
                    selectables.AddRange(markers);
                }
                if (searchMarkers != null)
                {
                    selectables.AddRange(searchMarkers);
                }
                selectables.Select(m);
                DocumentViewer.RemoveAdorner();
            }
            base.OnGotKeyboardFocus(e);
        }

        private Selector ParentSelector => ItemsControl.ItemsControlFromItemContainer(this) as Selector;

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // disabled: selection via mouse.
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Taking focus first triggers OnGotKeyboardFocus, which performs the selection.
            Keyboard.Focus(this);
            base.OnPreviewMouseLeftButtonDown(e);

            // Releases any mouse capture the parent list holds after the press, so the parent does
            // not keep hold of the mouse.
            ParentSelector?.ReleaseMouseCapture();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Infinite sides of the constraint, such as a stacking panel passes along its stacking
            // axis, become double.MaxValue before the content is measured.
            if (double.IsInfinity(constraint.Width))
            {
                constraint.Width = double.MaxValue;
            }
            if (double.IsInfinity(constraint.Height))
            {
                constraint.Height = double.MaxValue;
            }

            return base.MeasureOverride(constraint);
        }
    }
}
