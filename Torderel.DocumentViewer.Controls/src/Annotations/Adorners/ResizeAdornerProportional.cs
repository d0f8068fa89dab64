/*
 * Adorner that draws the proportional resize chrome over an annotation's ContentControl. The
 * constructor binds the chrome to the page item's rotation, to the enclosing canvas's layout
 * transform and to the annotation object itself, so the chrome's template can follow rotation and
 * zoom. It also takes over the annotation's context menu and stops right-button presses from
 * bubbling past the adorner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Torderel.DocumentViewer.Controls.Utils;

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners;

public class ResizeAdornerProportional : Adorner
{
    private readonly VisualCollection _visuals;
    private readonly ResizeChromeProportional _chrome;

    protected override int VisualChildrenCount => _visuals.Count;

    public ResizeAdornerProportional(ContentControl annotationContentControl) : base(annotationContentControl)
    {
        SnapsToDevicePixels = true;

        // DataContext is the content control itself, not the annotation, so template bindings
        // without an explicit source resolve against the control.
        _chrome = new ResizeChromeProportional
        {
            DataContext = annotationContentControl
        };

        _visuals = new VisualCollection(this)
        {
            _chrome
        };

        // When there is no PageViewerItem or Canvas ancestor, the source is null and the bound
        // properties keep their default values.
        PageViewerItem visualAncestor = annotationContentControl.GetVisualAncestor<PageViewerItem>();
        Binding binding = new Binding();
        binding.Path = new PropertyPath("RotationAngle", Array.Empty<object>());
        binding.Source = visualAncestor;
        BindingOperations.SetBinding(_chrome, ResizeChromeProportional.RotationAngleProperty, binding);

        Canvas canvasAncestor = annotationContentControl.GetVisualAncestor<Canvas>();
        Binding cavansBinding = new Binding();
        cavansBinding.Path = new PropertyPath("LayoutTransform", Array.Empty<object>());
        cavansBinding.Source = canvasAncestor;
        BindingOperations.SetBinding(_chrome, ResizeChromeProportional.TransformProperty, cavansBinding);


        Binding annotationBinding = new Binding();
        // An empty path binds to the source object itself, so Annotation receives the annotation's
        // DataContext directly.
        annotationBinding.Path = new PropertyPath("", Array.Empty<object>());
        annotationBinding.Source = annotationContentControl.DataContext;
        BindingOperations.SetBinding(_chrome, ResizeChromeProportional.AnnotationProperty, annotationBinding);

        // Sharing the annotation's menu means a right-click on the handles opens the same menu as
        // a right-click on the annotation.
        ContextMenu = annotationContentControl.ContextMenu;
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
        _chrome.Arrange(new Rect(arrangeBounds));
        return arrangeBounds;
    }

    protected override Visual GetVisualChild(int index)
    {
        return _visuals[index];
    }

    protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
    {
        // Marking the press as handled before the base call keeps it from reaching elements under
        // the adorner.
        e.Handled = true;
        base.OnMouseRightButtonDown(e);
    }
}
