/*
 * Template for creating sticky notes, holding the color a new note starts with and the colors
 * offered for choice.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Collections.Generic;
    using System.Windows.Media;

    /// <summary>
    /// muss vom Template abgeleitet werden
    /// </summary>
    public interface IHaftnotizTemplate : IAnnotationTemplate
    {
        Brush DefaultColor { get; set; }

        List<Brush> AvailableColors { get; set; }
    }
}
