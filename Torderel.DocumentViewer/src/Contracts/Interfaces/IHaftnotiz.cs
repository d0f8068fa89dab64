/*
 * Sticky-note annotation that can be selected, carrying read-only text and a brush color that can
 * be changed.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows.Media;

    /// <summary>
    /// Haftnotiz protoype <br/>
    /// </summary>
    public interface IHaftnotiz  : IAnnotation, ISelectable
    {
        string Text { get; }
        Brush Color { get; set; }
    }
}
