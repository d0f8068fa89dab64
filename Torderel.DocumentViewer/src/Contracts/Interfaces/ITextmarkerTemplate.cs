/*
 * Text-highlight template that can be selected, holding a brush Color that matches the Color
 * property of ITextmarker.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows.Media;

    /// <summary>
    /// Derived from the template
    /// </summary>
    public interface ITextmarkerTemplate : IAnnotationTemplate, ISelectable
    {
        Brush Color { get; set; }
    }
}
