/*
 * Same show-and-hide logic as AnnotationItemDecorator, but the adorner is a
 * ResizeAdornerProportional. It is created on the first show that finds an adorner layer and only
 * toggled after that. Loaded retries creation when ShowDecorator was already true, and Unloaded
 * removes the adorner so a later Loaded rebuilds it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Torderel.DocumentViewer.Controls.Annotations.Adorners;

namespace Torderel.DocumentViewer.Controls.Annotations
{
    public class StempelAnnotationItemDecorator : Control
    {
        public static readonly DependencyProperty ShowDecoratorProperty =
            DependencyProperty.Register("ShowDecorator", typeof(bool), typeof(StempelAnnotationItemDecorator), new FrameworkPropertyMetadata(false, OnShowDecoratorChanged));

        public bool ShowDecorator
        {
            get { return (bool)GetValue(ShowDecoratorProperty); }
            set { SetValue(ShowDecoratorProperty, value); }
        }
        
        /// <summary>
        /// Null before the first successful show and after unload; it never holds more than one
        /// adorner per decorator.
        /// </summary>
        private Adorner? _adorner;

        public StempelAnnotationItemDecorator()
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
                    // No adorner layer above this element yet, so creation waits for the Loaded
                    // handler.
                    return;
                }

                // Within StempelControl this is the StempelControl itself, inherited from its
                // LayoutRoot.
                ContentControl? control = DataContext as ContentControl;
                _adorner = new ResizeAdornerProportional(control);

                adornerLayer.Add(_adorner);
                // Both callers reach this point only when ShowDecorator is true, so the new
                // adorner starts visible.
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
            // Nulling the field lets a later show or Loaded create a new adorner on the current
            // layer.
            _adorner = null;
        }

        private static void OnShowDecoratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var decorator = (StempelAnnotationItemDecorator)d;

            if (decorator.ShowDecorator)
                decorator.ShowAdorner();
            else
                decorator.HideAdorner();
        }
    }
}
