/*
 * Helpers for WPF BitmapSource that compute row stride, encode to JPEG or PNG bytes, rotate, crop
 * and convert to a GDI+ Bitmap. Results are frozen where WPF allows, so they can be used from
 * other threads. Each result is also handed to ConversionProcessProblemAnalyzer.SaveFileToTemp
 * with a class-and-method label, inside a TraceScope under the method's op code. The encoders wrap
 * the source in a single BitmapFrame and return the bytes of an in-memory stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using RectangleF = System.Windows.Rect;
using OpCodes = Torderel.DocumentViewer.OpCodes.BitmapSourceExtensionsModule;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    using OpCodes = Torderel.DocumentViewer.OpCodes.BitmapSourceExtensionsModule;

    public static class BitmapSourceExtensions
    {
        /// <summary>
        /// Gives the row size in bytes, rounded up to a multiple of four bytes: 10 pixels at 24
        /// bits is 240 bits, padded to 256, which is 32 bytes.
        /// </summary>
        private static int GetStride(int pixelWidth, int bpp)
        {
            return ((pixelWidth * bpp + 31) & ~31) / 8;
        }
        
        public static int GetStride(this BitmapSource bitmapSource)
        {
            return GetStride(bitmapSource.PixelWidth, bitmapSource.Format.BitsPerPixel);
        }

        /// <summary>
        /// qualityLevel goes to JpegBitmapEncoder.QualityLevel, which accepts 1 to 100; a higher
        /// value keeps more detail and gives more bytes.
        /// </summary>
        public static byte[] ToJpegBytes(this BitmapSource bitmapSource, int qualityLevel)
        {
            using (new TraceScope(OpCodes.ToJpegBytes, "#Analyze converts bitmap to jpeg bitmapSource,qualityLevel"))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    var jpegBitmapEncoder = new JpegBitmapEncoder
                    {
                        QualityLevel = qualityLevel,
                        Frames = {BitmapFrame.Create(bitmapSource).TryFreeze()}
                    };
                    jpegBitmapEncoder.Save(memoryStream);
                    var bytes = memoryStream.ToArray();
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bytes, $"{nameof(BitmapSourceExtensions)}.{nameof(ToJpegBytes)}", ImageFormat.Jpeg);
                    return bytes;
                }
            }
        }

        public static byte[] ToPngBytes(this BitmapSource bitmapSource)
        {
            using (new TraceScope(OpCodes.ToPngBytes, "#Analyze converts bitmap to png bytes"))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    var pngBitmapEncoder = new PngBitmapEncoder {Frames = {BitmapFrame.Create(bitmapSource).TryFreeze()}};

                    pngBitmapEncoder.Save(memoryStream);
                    var bytes = memoryStream.ToArray();
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bytes, $"{nameof(BitmapSourceExtensions)}.{nameof(ToPngBytes)}", ImageFormat.Png);
                    return bytes;
                }
            }
        }

        /// <summary>
        /// Works like the other JPEG overload but leaves the encoder at its default quality.
        /// </summary>
        public static byte[] ToJpegBytes(this BitmapSource bitmapSource)
        {
            using (new TraceScope(OpCodes.ToJpegBytes, "#Analyze converts bitmap to jpeg bytes bitmapSource"))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    var jpegBitmapEncoder = new JpegBitmapEncoder
                    {
                        Frames = {BitmapFrame.Create(bitmapSource).TryFreeze()}
                    };

                    jpegBitmapEncoder.Save(memoryStream);
                    var bytes = memoryStream.ToArray();
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bytes, $"{nameof(BitmapSourceExtensions)}.{nameof(ToJpegBytes)}", ImageFormat.Jpeg);
                    return bytes;
                }
            }
        }

        /// <summary>
        /// TransformedBitmap accepts only rotations in multiples of 90 degrees; at 90 or 270
        /// degrees the width and height of the result are swapped.
        /// </summary>
        public static TransformedBitmap Rotate(this BitmapSource bitmapSource, double angle)
        {
            using (new TraceScope(OpCodes.Rotate, $"#Analyze transforms bitmap to bitmap after rotation angle:{angle}"))
            {
                var rotatedBitmap = new RotateTransform(angle);
                var bitmap = new TransformedBitmap(bitmapSource, rotatedBitmap).TryFreeze();
                ConversionProcessProblemAnalyzer.SaveFileToTemp(bitmap, $"{nameof(BitmapSourceExtensions)}.{nameof(Rotate)}");
                return bitmap;
            }
        }

        public static BitmapSource CropImage(this BitmapSource bitmapSource, Rect rect)
        {
            using (new TraceScope(OpCodes.CropImage, $"#Analyze transforms bitmap to cropped bitmap rect:{rect}"))
            {
                BitmapSource bitmap;
                // Any exception while cropping makes the method return null instead of throwing,
                // so callers must check the result; the null is still passed to SaveFileToTemp.
                try
                {
                    var crop = new CroppedBitmap(bitmapSource, rect.ToInt32Rect());
                    bitmap = crop.TryFreeze();
                }
                catch (Exception)
                {
                    bitmap = null;
                }
                
                ConversionProcessProblemAnalyzer.SaveFileToTemp(bitmap, $"{nameof(BitmapSourceExtensions)}.{nameof(CropImage)}");
                
                return bitmap;
            }
        }

        public static Bitmap ToBitmap(this BitmapSource bitmapSource)
        {
            using (new TraceScope(OpCodes.ToBitmap, "#Analyze bitmapSource to Bitmap"))
            {
                // Bgr24 stores each pixel as blue, green, red bytes, which is the memory layout of
                // GDI+ Format24bppRgb, so the pixels can be copied without reordering.
                var pf = PixelFormats.Bgr24;
                var bitmap = new Bitmap(bitmapSource.PixelWidth,bitmapSource.PixelHeight, PixelFormat.Format24bppRgb);
                var bitmapdata = bitmap.LockBits(
                    new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                var convertedBitmap = new FormatConvertedBitmap(bitmapSource, pf, null, 0).TryFreeze();
                // Int32Rect.Empty copies the whole image. The buffer size and stride come from the
                // locked GDI+ data, whose rows are padded to four bytes, so each WPF row lands at
                // the start of a GDI+ row.
                convertedBitmap.CopyPixels(System.Windows.Int32Rect.Empty, bitmapdata.Scan0, bitmapdata.Stride * bitmapdata.Height, bitmapdata.Stride);
                // UnlockBits must follow the copy before the bitmap is used; the returned Bitmap
                // belongs to the caller, who must dispose it.
                bitmap.UnlockBits(bitmapdata);
                ConversionProcessProblemAnalyzer.SaveFileToTemp(bitmap, $"{nameof(BitmapSourceExtensions)}.{nameof(ToBitmap)}");
                return bitmap;
            }
        }
    }
}
