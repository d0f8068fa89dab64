/*
 * Turns encoded image bytes into frozen WPF bitmaps and reads their pixel size. ToBitmapSource is
 * the core decoder, and GetBitmapImageFromDispatcher runs it through the current thread's
 * dispatcher. ToBitmapSourceWithDpi first reads the frame to get a scaling factor from
 * ImageScalerHelper, then calls ToBitmapSource with the scaled decode height. All decoding goes
 * through in-memory streams over the caller's array, which is only read.
 */
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class BytesExtensionsForImageConversion
    {
        public static BitmapSource GetBitmapImageFromDispatcher(this byte[] imageBytes)
        {
            // Null or empty input returns null before any decoder is created.
            if (imageBytes == null || imageBytes.Length == 0)
                return null;

            BitmapSource bitmapImage = null;

            if (Dispatcher.CurrentDispatcher.CheckAccess())
            {
                bitmapImage = ToBitmapSource(imageBytes);
            }
            else
            {
                // Otherwise decoding is queued on the dispatcher, and this thread waits on the
                // event until the queued work sets it, so the result is assigned before it is
                // returned.
                using (var resetEvent = new AutoResetEvent(false))
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action<byte[]>(bytes =>
                    {
                        bitmapImage = ToBitmapSource(imageBytes);
                        resetEvent.Set();
                    }), imageBytes);

                    resetEvent.WaitOne();
                }
            }

            return bitmapImage;
        }

        /// <summary>
        /// A height of -1, or any value of zero or less, decodes at native size. A positive value
        /// sets DecodePixelHeight, and because no width is given, the width follows to keep the
        /// aspect ratio.
        /// </summary>
        public static BitmapSource ToBitmapSource(this byte[] imageBytes, int height = -1,
            BitmapCreateOptions bitmapCreateOptions = BitmapCreateOptions.None)
        {
            try
            {
                using (var memoryStream = new MemoryStream(imageBytes))
                {
                    using (var ms = new WrappingStream(memoryStream))
                    {
                        var imageSource = new BitmapImage();
                        imageSource.BeginInit();
                        imageSource.StreamSource = ms;
                        imageSource.CreateOptions = bitmapCreateOptions;
                        
                        if (height > 0)
                            imageSource.DecodePixelHeight = height;
                        
                        // OnLoad decodes all pixels during EndInit, which lets both streams be
                        // disposed when the method returns.
                        imageSource.CacheOption = BitmapCacheOption.OnLoad;
                        imageSource.EndInit();
                        // TryFreeze freezes the image in place, so the instance returned is the
                        // frozen one.
                        imageSource.TryFreeze();
                        return imageSource;
                    }
                }
            }
            catch (System.ArgumentException) // needed for some branded documents to convert instead of showing a format exception
            {
                // The retry drops the caller's create options and uses only IgnoreColorProfile,
                // keeping any requested height; an exception from this second attempt reaches the
                // caller.
                using (var memoryStream = new MemoryStream(imageBytes))
                {
                    using (var ms = new WrappingStream(memoryStream))
                    {
                        var imageSource = new BitmapImage();
                        imageSource.BeginInit();
                        imageSource.StreamSource = ms;
                        imageSource.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                        if (height > 0)
                            imageSource.DecodePixelHeight = height;
                        imageSource.CacheOption = BitmapCacheOption.OnLoad;
                        imageSource.EndInit();
                        imageSource.TryFreeze();
                        return imageSource;
                    }
                }
            }
        }


        public static Size GetImageSize(this byte[] imageBytes)
        {
            using (var imageStream = new MemoryStream(imageBytes))
            {
                // DelayCreation with no caching avoids decoding the pixels, which is enough to
                // read the size; the size is in pixels, not device-independent units.
                var bitmapFrame = BitmapFrame.Create(imageStream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).TryFreeze();
                return new Size(bitmapFrame.PixelWidth, bitmapFrame.PixelHeight);
            }
        }

        public static BitmapSource ToBitmapSourceWithDpi(this byte[] imageBytes, int requestedDpi, double qualityFactor = 1)
        {
            using (var imageStream = new MemoryStream(imageBytes))
            {
                var bitmapFrame = BitmapFrame.Create(imageStream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).TryFreeze();

                var scalingHelper = new ImageScalerHelper(requestedDpi);
                var bitmapSize = new Size(bitmapFrame.PixelWidth, bitmapFrame.PixelHeight);
                // qualityFactor is passed to the scaler unchanged.
                var scalingFactor = scalingHelper.GetScalingFactor(bitmapSize, bitmapFrame.Format.BitsPerPixel, qualityFactor);
                // A factor of exactly 1 decodes at native size. Otherwise the height is scaled and
                // truncated, so 3508 pixels at 0.5 decodes at 1754, and the width follows.
                if (scalingFactor == 1)
                {
                    return imageBytes.ToBitmapSource();
                }
                return imageBytes.ToBitmapSource((int) (bitmapFrame.PixelHeight*scalingFactor));
            }
        }
    }
}
