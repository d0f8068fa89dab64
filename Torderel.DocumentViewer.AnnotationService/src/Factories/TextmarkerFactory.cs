/*
 * Builds the highlighter control for rendering. The control is sized to the annotation and placed
 * in the first row of the shared outer grid, the optional extra-information block goes in the
 * second row, and the whole is rotated by the annotation's angle. Unlike the other factories,
 * nothing in the highlighter itself is scaled; the scale factor reaches only the extra-information
 * block.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Torderel.DocumentViewer.Controls.Annotations;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.AnnotationService.Factories;

/// <summary>
/// Factory by which Annotations of the type <see cref="TextmarkerControl"/> can be instantiated.
/// </summary>
public class TextmarkerFactory : AnnotationFactoryBase
{
    public override ContentControl CreateContentControl(IAnnotation annotation, double scaleFactor, bool printAdditionalInformation)
    {
        var outerGrid = SetupOuterGrid();
        var textmarkerControl = StetupTextmarkerControl(annotation);
        var annotationContentControl = SetupAnnotationControl(annotation, outerGrid);

        outerGrid.Children.Add(textmarkerControl);
        Grid.SetRow(textmarkerControl, 0);

        // The block is skipped when not requested or when the annotation has no additional
        // information, null included. The outer grid then holds just the highlighter.
        if (printAdditionalInformation && annotation.AdditionalInformation != null
                                       && annotation.AdditionalInformation.Any())
        {
            SetupAdditionalInformationControl(annotation, scaleFactor, outerGrid);
        }

        // Rotation is a layout transform, so the measured DesiredSize covers the turned bounds.
        // The control is then arranged at that size and laid out at once.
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

        grid.LayoutTransform = new ScaleTransform(scaleFactor, scaleFactor);
        grid.UpdateLayout();

        if (border != null)
        {
            // The border sits outside the scaled grid, so its edges are multiplied here to match:
            // a thickness of 2 at factor 1.5 becomes 3.
            border.BorderThickness = new(border.BorderThickness.Left * scaleFactor, border.BorderThickness.Top * scaleFactor, border.BorderThickness.Right * scaleFactor, border.BorderThickness.Bottom * scaleFactor);
            border.UpdateLayout();
        }

        outerGrid.Children.Add(additionalInformationControl);
        Grid.SetRow(additionalInformationControl, 1);
    }

    private static TextmarkerAdditionalInformationControl CreateAdditionalInformationControl(IAnnotation annotation)
    {
        var control = new TextmarkerAdditionalInformationControl { DataContext = annotation };
        // Measuring against infinite space lets the block take its natural size, which then
        // becomes its arranged size.
        control.Measure(new(double.PositiveInfinity, double.PositiveInfinity));
        control.Arrange(new(control.DesiredSize));
        control.UpdateLayout();

        return control;
    }

    private static TextmarkerControl StetupTextmarkerControl(IAnnotation annotation)
    {
        // The cast throws unless the annotation is a Textmarker.
        var textmarkerControl = new TextmarkerControl { Textmarker = (Model.Annotations.Textmarker)annotation, Width = annotation.Width, Height = annotation.Height };
        textmarkerControl.UpdateLayout();
        var sizeColoredBoxControl = new Size(annotation.Width, annotation.Height);
        textmarkerControl.MeasureAndArrange(sizeColoredBoxControl);

        return textmarkerControl;
    }
}
