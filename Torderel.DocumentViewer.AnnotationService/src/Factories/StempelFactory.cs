/*
 * Builds the stamp control for rendering in the same outer layout as the other factories, with one
 * difference. After the text box's scroll viewer is scaled, the control is made taller by the
 * text's rendered height, while its image is pinned back to the annotation's own size. The
 * optional extra-information row and the rotation then follow as for sticky notes. Layout is
 * forced at each step because the controls live outside any window.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Controls;
using Torderel.DocumentViewer.Controls.Annotations;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.AnnotationService.Factories;

/// <summary>
/// Factory by which Annotations of the type <see cref="Model.Annotations.StempelAnnotation"/> can be instantiated.
/// </summary>
public class StempelFactory : AnnotationFactoryBase
{
    public override ContentControl CreateContentControl(IAnnotation annotation, double scaleFactor, bool printAdditionalInformation)
    {
        var outerGrid = SetupOuterGrid();
        var stempelControl = StetupStempelControl(annotation);
        var richTextBox = SetupRichTextBox(stempelControl);
        SetupRichTextBoxScaling(scaleFactor, richTextBox, stempelControl);

        stempelControl.Width = annotation.Width;
        // The control gains the text box's height as measured after scaling. For example, a 150 by
        // 80 annotation whose scaled text is 40 high becomes 150 by 120.
        stempelControl.Height = annotation.Height + richTextBox.ActualHeight;
        var sizeStempelControl = new Size(annotation.Width, annotation.Height + richTextBox.ActualHeight);
        stempelControl.MeasureAndArrange(sizeStempelControl);
        stempelControl.UpdateLayout();

        var image = stempelControl.GetVisualDescendent<Image>();
        // With MinWidth cleared and an explicit size, the image can neither be held wider nor
        // stretched into the added text height, so it stays exactly the annotation's size.
        image.MinWidth = 0.0;
        image.Width = annotation.Width;
        image.Height = annotation.Height;
        var imageSize = new Size(annotation.Width, annotation.Height);
        image.MeasureAndArrange(imageSize);
        image.UpdateLayout();

        var annotationContentControl = SetupAnnotationControl(annotation, outerGrid);

        outerGrid.Children.Add(stempelControl);
        Grid.SetRow(stempelControl, 0);

        // This follows the same rule as the other factories: the block is added only when
        // requested and when the list is non-null and non-empty.
        if (printAdditionalInformation && annotation.AdditionalInformation != null
                                       && annotation.AdditionalInformation.Any())
        {
            SetupAdditionalInformationControl(annotation, scaleFactor, outerGrid);
        }

        annotationContentControl.LayoutTransform = new RotateTransform(annotation.RotationAngle, annotation.Width / 2, annotation.Height / 2);
        annotationContentControl.RenderTransformOrigin = new(0.5, 0.5);
        annotationContentControl.Measure(new(double.PositiveInfinity, double.PositiveInfinity));
        annotationContentControl.Arrange(new(annotationContentControl.DesiredSize));
        annotationContentControl.UpdateLayout();
        return annotationContentControl;
    }

    private static void SetupAdditionalInformationControl(IAnnotation annotation, double scaleFactor, Grid outerGrid)
    {
        var additionalInformationControl = CreateAdditionalInformationControl(annotation);
        var border = additionalInformationControl.Content as Border;
        var grid = border.GetVisualDescendent<Grid>();

        // Scales the inner grid of the information block. The border that holds this grid has its
        // thickness multiplied separately below.
        grid.LayoutTransform = new ScaleTransform(scaleFactor, scaleFactor);
        grid.UpdateLayout();

        if (border != null)
        {
            border.BorderThickness = new(border.BorderThickness.Left * scaleFactor, border.BorderThickness.Top * scaleFactor, border.BorderThickness.Right * scaleFactor, border.BorderThickness.Bottom * scaleFactor);
            border.UpdateLayout();
        }

        outerGrid.Children.Add(additionalInformationControl);
        Grid.SetRow(additionalInformationControl, 1);
    }

    private static StempelAdditionalInformationControl CreateAdditionalInformationControl(IAnnotation annotation)
    {
        var control = new StempelAdditionalInformationControl { DataContext = annotation };
        control.Measure(new(double.PositiveInfinity, double.PositiveInfinity));
        control.Arrange(new(control.DesiredSize));
        control.UpdateLayout();

        return control;
    }

    private static StempelControl StetupStempelControl(IAnnotation annotation)
    {
        // The cast throws unless the annotation is a StempelAnnotation.
        var stempelControl = new StempelControl { Stempel = (Model.Annotations.StempelAnnotation)annotation, Width = annotation.Width, Height = annotation.Height };

        stempelControl.UpdateLayout();
        var sizeControl = new Size(annotation.Width, annotation.Height);

        stempelControl.MeasureAndArrange(sizeControl);

        return stempelControl;
    }

    private static BindableRichTextBox SetupRichTextBox(StempelControl stempelControl)
    {
        var richTextBox = stempelControl.GetVisualDescendent<BindableRichTextBox>();
        stempelControl.UpdateLayout();

        return richTextBox;
    }

    private static void SetupRichTextBoxScaling(double scaleFactor, BindableRichTextBox richTextBox, StempelControl stempelControl)
    {
        // Scaling is applied to the scroll viewer inside the text box, so only the text content
        // grows. When no scroll viewer is found, the text stays unscaled.
        var scrollViewer = richTextBox.GetVisualDescendent<ScrollViewer>();
        if (scrollViewer != null)
        {
            scrollViewer.LayoutTransform = new ScaleTransform(scaleFactor, scaleFactor);
            scrollViewer.UpdateLayout();
        }

        // This layout pass makes the text box's ActualHeight reflect the new scale before the
        // caller reads it.
        stempelControl.UpdateLayout();
    }
}
