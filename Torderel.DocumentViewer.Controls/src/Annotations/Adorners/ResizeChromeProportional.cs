/*
 * Templated control that holds the state the resize handle template needs: the page rotation in
 * whole degrees, the canvas transform and the annotation being resized. ResizeAdornerProportional
 * fills all three through bindings. The control defines no behaviour of its own, so any resizing
 * logic comes from its template and style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners
{
    public class ResizeChromeProportional : Control
    {
        /// <summary>
        /// An int, so the bound RotationAngle of the page item is converted to whole degrees; the
        /// default is 0.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register("RotationAngle",
                                                                                                      typeof(int),
                                                                                                      typeof(ResizeChromeProportional),
                                                                                                      new PropertyMetadata(default(int)));
        /// <summary>
        /// Receives the canvas's LayoutTransform and is null until the binding resolves.
        /// </summary>
        public static readonly DependencyProperty TransformProperty = DependencyProperty.Register("Transform",
                                                                                                      typeof(Transform),
                                                                                                      typeof(ResizeChromeProportional),
                                                                                                      new PropertyMetadata(null));
        /// <summary>
        /// Typed as IAnnotation, so the template can reach the annotation's members; it is null
        /// while no annotation is bound.
        /// </summary>
        public static readonly DependencyProperty AnnotationProperty = DependencyProperty.Register("Annotation",
                                                                                                      typeof(IAnnotation),
                                                                                                      typeof(ResizeChromeProportional),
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

        /// <summary>
        /// Keying the default style on the type makes WPF use the theme style for this control,
        /// which supplies the handle template.
        /// </summary>
        static ResizeChromeProportional()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeChromeProportional),
                                                     new FrameworkPropertyMetadata(typeof(ResizeChromeProportional)));
        }
    }
}
