namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows.Media;

    /// <summary>
    /// Text marker prototype
    /// </summary>
    public interface ITextmarker : IAnnotation, ISelectable
    {
        /// <summary>
        /// Textmarker hat eine eigene Hintergrundfarbe
        /// </summary>
        Brush Color { get; set; }
    } 
}
