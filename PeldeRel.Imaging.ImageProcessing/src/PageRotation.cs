/*
 * Pairs one page number with the rotation or flip to apply to that page.
 */
using System.Drawing;

namespace PeldeRel.Imaging.ImageProcessing
{
    public class PageRotation
    {
        public int PageNumber { get; set; }

        public RotateFlipType RotationAngle { get; set; }
    }
}
