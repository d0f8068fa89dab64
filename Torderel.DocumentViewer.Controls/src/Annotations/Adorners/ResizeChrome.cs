/*
 * A lookless control whose appearance comes from a default style keyed by its own type.
 * ResizeAdorner binds its three dependency properties to the page rotation, the canvas zoom
 * transform and the annotation, so the template can place and turn its handles.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Torderel.DocumentViewer.Contracts.Interfaces;

#pragma warning disable 1591

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners
{
    public class ResizeChrome : Control
    {
        /// <summary>
        /// This stays 0 (unrotated) until a binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty =
           DependencyProperty.Register(nameof(RotationAngle), typeof(int), typeof(ResizeChrome),
               new PropertyMetadata(0));

        /// <summary>
        /// This is null until bound to the canvas's layout transform, which carries the zoom.
        /// </summary>
        public static readonly DependencyProperty TransformProperty =
            DependencyProperty.Register(nameof(Transform), typeof(Transform), typeof(ResizeChrome),
                new PropertyMetadata(null));

        public static readonly DependencyProperty AnnotationProperty =
            DependencyProperty.Register(nameof(Annotation), typeof(IAnnotation), typeof(ResizeChrome),
                new PropertyMetadata(null));

        public int RotationAngle
        {
            get => (int)GetValue(RotationAngleProperty);
            set => SetValue(RotationAngleProperty, value);
        }

        public Transform Transform
        {
            get => (Transform)GetValue(TransformProperty);
            set => SetValue(TransformProperty, value);
        }

        public IAnnotation Annotation
        {
            get => (IAnnotation)GetValue(AnnotationProperty);
            set => SetValue(AnnotationProperty, value);
        }

        static ResizeChrome()
        {
            // This override makes WPF look up the theme style keyed by ResizeChrome; without it
            // the control would get Control's style and not its own template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeChrome),
                new FrameworkPropertyMetadata(typeof(ResizeChrome)));
        }
    }
}
