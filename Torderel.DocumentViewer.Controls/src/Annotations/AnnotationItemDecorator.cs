/*
 * Shows and hides an adorner over the annotation that owns this element, following ShowDecorator.
 * The adorner is created on the first show that finds an adorner layer, and after that only its
 * visibility changes. Loaded retries creation if ShowDecorator was set before the element was in a
 * tree. Unloaded removes the adorner so the next Loaded builds a fresh one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;

namespace Torderel.DocumentViewer.Controls.Annotations
{
    public class AnnotationItemDecorator : Control
    {
        public static readonly DependencyProperty ShowDecoratorProperty =
            DependencyProperty.Register("ShowDecorator", typeof(bool), typeof(AnnotationItemDecorator), new FrameworkPropertyMetadata(false, OnShowDecoratorChanged));

        public bool ShowDecorator
        {
            get { return (bool)GetValue(ShowDecoratorProperty); }
            set { SetValue(ShowDecoratorProperty, value); }
        }
        
        /// <summary>
        /// Null until the first successful show, and null again after unload.
        /// </summary>
        private Adorner? _adorner;

        public AnnotationItemDecorator()
        {
            Loaded += AnnotationItemDecorator_Loaded;
            Unloaded += AnnotationItemDecorator_Unloaded;
        }

        private void AnnotationItemDecorator_Loaded(object sender, RoutedEventArgs e)
        {
            if (ShowDecorator)
                ShowAdorner();
        }
        
        private void HideAdorner()
        {
            if (_adorner != null)
                _adorner.Visibility = Visibility.Hidden;
        }
        
        private void ShowAdorner()
        {
            if (_adorner == null)
            {
                AdornerLayer? adornerLayer = AdornerLayer.GetAdornerLayer(this);

                if (adornerLayer == null)
                {
                    // The element is not in a visual tree yet, so nothing is created now; the
                    // Loaded handler tries again.
                    return;
                }

                // Inside HaftnotizControl and TextmarkerControl this DataContext is inherited from
                // LayoutRoot, which those controls set to themselves, so the cast yields the
                // owning UserControl.
                ContentControl? control = DataContext as ContentControl;
                _adorner = new ResizeAdorner(control);

                adornerLayer.Add(_adorner);
                _adorner.Visibility = ShowDecorator ? Visibility.Visible : Visibility.Hidden;
            }
            else
                _adorner.Visibility = Visibility.Visible;
        }

        private void AnnotationItemDecorator_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_adorner == null)
                return;

            AdornerLayer? adornerLayer = VisualTreeHelper.GetParent(_adorner) as AdornerLayer;
            
            adornerLayer?.Remove(_adorner);
            // Clearing the field makes the next show build the adorner again on whatever layer the
            // element then belongs to.
            _adorner = null;
        }

        private static void OnShowDecoratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var decorator = (AnnotationItemDecorator)d;

            if (decorator.ShowDecorator)
                decorator.ShowAdorner();
            else
                decorator.HideAdorner();
        }
    }
}
