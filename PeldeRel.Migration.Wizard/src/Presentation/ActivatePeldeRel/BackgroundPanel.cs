/*
 * Draws an optional top image stretched across the panel's full width at a fixed height, on top of
 * the normal panel painting. Setting either property or resizing the panel forces a repaint, so
 * the stretched image always matches the current size and settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
    /// <summary>
    /// Stellt ein ein Panel bereit, das einen Hintergrund hat. Kann über Designer bedient werden.
    /// </summary>
    public class BackgroundPanel : Panel
    {
        /// <summary>
        /// Das "Top-Image"
        /// </summary>
        private Image _topImage = null;

        /// <summary>
        /// Die Höhe des "Top-Image"
        /// </summary>
        private int _topImageHeight = 0;

        /// <summary>
        /// Stellt ein "TopImage" für den Hintergrund bereit.
        /// </summary>
        public Image TopImage
        {
            get => _topImage;
            set
            {
                _topImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Stellt die Höhe des <see cref="BackgroundPanel"/> bereit.
        /// </summary>
        public int TopImageHeight 
        {
            get => _topImageHeight;
            set
            {
                _topImageHeight = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Löst die Skalierung des Steuerelements aus.
        /// </summary>
        /// <param name="eventargs">Die Argumente des Events.</param>
        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);

            // A repaint is needed on every resize because the drawn width of the top image follows
            // the panel's Width.
            Invalidate();
        }

        /// <summary>
        /// Überschreibt die Paint-Routine mit eignen.
        /// </summary>
        /// <param name="e">Die Parameter für das Painten.</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            if (TopImage != null)
            {
                // The image is scaled to exactly Width by TopImageHeight, ignoring its aspect
                // ratio. It is painted after base.OnPaint, so in that strip it covers whatever the
                // panel itself painted.
                e.Graphics.DrawImage(TopImage, 0, 0, Width, TopImageHeight);
            }
        }
    }
}
