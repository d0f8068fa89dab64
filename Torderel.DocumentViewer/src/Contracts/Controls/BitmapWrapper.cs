/*
 * A GDI+ bitmap handed between the viewer and its hosts (selections, live OCR): built from encoded
 * image bytes or from a bitmap, rotated in place in steps of 90 degrees, read back as JPEG bytes;
 * disposing it releases the bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class BitmapWrapper : IDisposable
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

        public byte[] JpegBytes
        {
            get
            {
                using (var stream = new MemoryStream())
                {
                    Bitmap.Save(stream, ImageFormat.Jpeg);
                    return stream.ToArray();
                }
            }
        }

        public void Dispose()
        {
            Bitmap.Dispose();
        }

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
