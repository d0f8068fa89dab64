/*
 * Builds the sticky-note control for rendering. The note is sized to the annotation, its
 * placeholder text is hidden and its text area is scaled. An extra-information block is optionally
 * added in the second grid row, and the whole is wrapped in a ContentControl rotated by the
 * annotation's angle. Every step measures, arranges or updates layout by hand because the controls
 * are never shown in a window, so WPF would not otherwise lay them out before rendering.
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

public class HaftnotizFactory : AnnotationFactoryBase
{
    public override ContentControl CreateContentControl(IAnnotation annotation, double scaleFactor, bool printAdditionalInformation)
    {
        var outerGrid = SetupOuterGrid();
        var haftnotizControl = SetupHaftnotizControl(annotation);
        var richTextBox = SetupRichTextBox(haftnotizControl);
        SetupGridScaling(scaleFactor, richTextBox, haftnotizControl);
        var annotationContentControl = SetupAnnotationControl(annotation, outerGrid);

        outerGrid.Children.Add(haftnotizControl);
        Grid.SetRow(haftnotizControl, 0);

        // The block is added only when requested and when the annotation has at least one
        // additional information entry; a null list counts as none.
        if (printAdditionalInformation && annotation.AdditionalInformation != null && annotation.AdditionalInformation.Any())
        {
            SetupAdditionalInformationControl(annotation, scaleFactor, outerGrid);
        }

        // A layout transform, unlike a render transform, changes the size the control reports.
        // After the measure below, a 200 by 100 note turned 90 degrees reports 100 by 200.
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

        // Only the inner grid is scaled. The border's thickness is multiplied separately below, so
        // a 1-unit border at scale factor 3 becomes 3 units.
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

    private static Grid SetupGridScaling(double scaleFactor, BindableRichTextBox richTextBox, HaftnotizControl haftnotizControl)
    {
        // Scales the nearest Grid that contains the rich text box, so the note's text grows by the
        // scale factor.
        var richTextBoxParent = richTextBox.GetVisualAncestor<Grid>();
        richTextBoxParent.LayoutTransform = new ScaleTransform(scaleFactor, scaleFactor);
        richTextBoxParent.UpdateLayout();
        haftnotizControl.UpdateLayout();

        return richTextBoxParent;
    }

    private static BindableRichTextBox SetupRichTextBox(HaftnotizControl haftnotizControl)
    {
        var richTextBox = haftnotizControl.GetVisualDescendent<BindableRichTextBox>();
        var placeholderTextBlock = haftnotizControl.GetVisualDescendent<TextBlock>();
        // Hidden rather than Collapsed keeps the placeholder's space in the layout while leaving
        // it out of the rendered image.
        placeholderTextBlock.Visibility = Visibility.Hidden;

        haftnotizControl.UpdateLayout();
        return richTextBox;
    }

    private static HaftnotizControl SetupHaftnotizControl(IAnnotation annotation)
    {
        // The cast throws if the annotation is not a Haftnotiz, so this factory must only be given
        // that type.
        var haftnotizControl = new HaftnotizControl { Haftnotiz = (Model.Annotations.Haftnotiz)annotation, Width = annotation.Width, Height = annotation.Height };
        haftnotizControl.UpdateLayout();
        var sizeHaftnotizControl = new Size(annotation.Width, annotation.Height);

        haftnotizControl.MeasureAndArrange(sizeHaftnotizControl);
        return haftnotizControl;
    }

    private static HaftnotizAdditionalInformationControl CreateAdditionalInformationControl(IAnnotation annotation)
    {
        var control = new HaftnotizAdditionalInformationControl { DataContext = annotation };
        control.Measure(new(double.PositiveInfinity, double.PositiveInfinity));
        control.Arrange(new(control.DesiredSize));
        control.UpdateLayout();

        return control;
    }
}
