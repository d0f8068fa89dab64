/*
 * Stamp template that can itself be selected, holding the same text, image, minimum width and
 * rich-text background brush as each property of IStempelAnnotation.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows.Media.Imaging;
    using System.Windows.Media;

    /// <summary>
    /// Must be derived from the template
    /// </summary>
    public interface IStempelAnnotationTemplate : IAnnotationTemplate, ISelectable
    {
        /// <summary>
        /// Stempeltext
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Stempelbild
        /// </summary>
        BitmapSource Image { get; set; }

        /// <summary>
        /// Minimale Breite vom Stempel
        /// </summary>
        double MinWidth { get; set; }

        Brush RtfTextFieldBackground { get; set; }
    }
}
