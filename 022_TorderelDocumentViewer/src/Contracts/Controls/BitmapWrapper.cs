/*
 * A GDI+ bitmap handed between the viewer and its hosts (selections, live OCR): built from encoded
 * image bytes or from a bitmap, and rotated in place in steps of 90 degrees.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class BitmapWrapper
    {
        public BitmapWrapper(byte[] imageBytes)
        {
            using (var stream = new MemoryStream(imageBytes))
            using (var image = Image.FromStream(stream))
            {
                Bitmap = new Bitmap(image);
            }
        }

        private BitmapWrapper(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public static BitmapWrapper FromBitmap(Bitmap bitmap)
        {
            return new BitmapWrapper(bitmap);
        }

        public Bitmap Bitmap { get; }

        public PixelFormat PixelFormat => Bitmap.PixelFormat;

        public void Rotate(int angle)
        {
            switch (((angle % 360) + 360) % 360)
            {
                case 90:
                    Bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    Bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    Bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
        }
    }
}
