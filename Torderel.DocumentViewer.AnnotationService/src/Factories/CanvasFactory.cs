/*
 * Creates a Canvas of exactly the given width and height and lays it out at that size before
 * returning it, so it has an actual size without ever being shown.
 */
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.AnnotationService.Factories;

/// <summary>
/// A factory for creating <see cref="Canvas"/> objects.
/// </summary>
public static class CanvasFactory
{
    /// <summary>
    /// Creates a canvas with a given size.
    /// </summary>
    /// <param name="canvasSize">The size of the canvas.</param>
    public static Canvas CreateCanvas(Size canvasSize)
    {
        var canvas = new Canvas { Width = canvasSize.Width, Height = canvasSize.Height };

        canvas.MeasureAndArrange(canvasSize);

        return canvas;
    }
}
