/*
 * Paints an optional image stretched across the top of a panel, from the left edge over the full
 * width and TopImageHeight pixels down; changing the image, the height or the panel size triggers
 * a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel
{
    public class BackgroundPanel : Panel
    {
        private Image _topImage;
        private int _topImageHeight;

        public Image TopImage
        {
            get { return _topImage; }
            set
            {
                _topImage = value;
                Invalidate();
            }
        }

        public int TopImageHeight
        {
            get { return _topImageHeight; }
            set
            {
                _topImageHeight = value;
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The image is drawn at the panel's current width, so every resize must repaint it.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (TopImage != null)
            {
                e.Graphics.DrawImage(TopImage, 0, 0, Width, TopImageHeight);
            }

        }
    }
}
