/*
 * Stamp annotation that can be selected, with editable text, an image, a minimum width and a brush
 * used as the background of its rich-text field.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Stempel Annotation prototype
    /// </summary>
    public interface IStempelAnnotation:  IAnnotation, ISelectable
    {
        /// <summary>
        /// Stempel Text
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Stempel Image
        /// </summary>
        BitmapSource Image { get; set; }

        /// <summary>
        /// Stempel minimale Breite
        /// </summary>
        double MinWidth { get; set; }

        Brush RtfTextFieldBackground { get; set; }
    }
}
