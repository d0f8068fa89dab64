 /*
  * Writes the canvas's new width and height into every annotation in Annotations as its reference
  * size whenever the canvas is resized. Annotations is read only inside the resize handler, so a
  * list assigned later picks up sizes on the next resize, not when it is assigned.
  */
 using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class CanvasZoomBehavior : Behavior<Canvas>
    {
        /// <summary>
        /// There is no change callback, so assigning a new list does not push the current canvas
        /// size into it.
        /// </summary>
        public static readonly DependencyProperty AnnotationsProperty =
            DependencyProperty.Register("Annotations", typeof(IList<IAnnotation>), typeof(CanvasZoomBehavior), new PropertyMetadata(null));

        public IList<IAnnotation> Annotations
        {
            get => (IList<IAnnotation>)GetValue(AnnotationsProperty);
            set => SetValue(AnnotationsProperty, value);
        }

        protected override void OnAttached()
        {
            AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
            base.OnAttached();
        }

        private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // No list means there is nothing to scale; the resize is ignored.
            if (Annotations == null)
                return;
            foreach (var annotation in Annotations)
            {
                // Every annotation gets the same reference size, the canvas's full new size.
                annotation.ReferenceHeight = e.NewSize.Height;
                annotation.ReferenceWidth = e.NewSize.Width;
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
            base.OnDetaching();
        }
    }
}
