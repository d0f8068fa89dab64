/*
 * Decodes one page of a multi-page TIFF, from a file path or from a stream. It scales the page by
 * a factor that ImageScalerHelper computes from the requested dpi, the page's pixel size and its
 * bits per pixel. Both loaders share the same private decoder setup, and GetPageCountFromPath uses
 * that setup to tell how many pages can be requested.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class ImageLoadingHelper
    {
        public static BitmapSource LoadFromPath(string path, int pageIndex, int dpi)
        {
            var decoder = Decode(path);
            // pageIndex is zero-based and must be below the frame count; a larger index throws
            // from the Frames collection.
            var bitmapFrame = decoder.Frames[pageIndex];

            var bitmapSize = new Size(bitmapFrame.PixelWidth, bitmapFrame.PixelHeight);
            var scalingHelper = new ImageScalerHelper(dpi);
            double scalingFactor = scalingHelper.GetScalingFactor(bitmapSize, bitmapFrame.Format.BitsPerPixel);

            // The same factor is used on both axes, so the page keeps its aspect ratio; a factor
            // of 0.5 turns a 2480 × 3508 page into 1240 × 1754.
            return new TransformedBitmap(bitmapFrame, new ScaleTransform(scalingFactor, scalingFactor));
        }

        public static BitmapSource LoadFromStream(Stream stream, int pageIndex, int dpi)
        {
            var decoder = Decode(stream);
            var bitmapFrame = decoder.Frames[pageIndex];
            var bitmapSize = new Size(bitmapFrame.PixelWidth, bitmapFrame.PixelHeight);
            var scalingHelper = new ImageScalerHelper(dpi);
            double scalingFactor = scalingHelper.GetScalingFactor(bitmapSize, bitmapFrame.Format.BitsPerPixel);

            return new TransformedBitmap(bitmapFrame, new ScaleTransform(scalingFactor, scalingFactor));
        }
        
        public static int GetPageCountFromPath(string path)
        {
            return Decode(path).Frames.Count;
        }

        /// <summary>
        /// Only the TIFF format is decoded here, and embedded colour profiles are ignored.
        /// </summary>
        private static TiffBitmapDecoder Decode(string path)
        {
            return new TiffBitmapDecoder(new System.Uri(path), BitmapCreateOptions.DelayCreation | BitmapCreateOptions.IgnoreColorProfile | BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.OnLoad);
        }

        private static TiffBitmapDecoder Decode(Stream stream)
        {
            return new TiffBitmapDecoder(stream, BitmapCreateOptions.DelayCreation | BitmapCreateOptions.IgnoreColorProfile | BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.OnLoad);
        }
    }
}
