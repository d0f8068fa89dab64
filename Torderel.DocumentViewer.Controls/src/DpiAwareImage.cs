/*
 * Shows an icon at the pixel size that matches the control's layout size and the current monitor
 * DPI. When the control is initialised and whenever its DPI changes, the target size is computed.
 * The icon is then read from the application resource named by IconPath, or from the stream given
 * to the constructor, and DpiDrawUtil turns it into a bitmap for that size. IconPath takes
 * priority over the stream, and a failed load keeps the current Source.
 */
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils;
using Uri = System.Uri;
using Size = System.Drawing.Size;
using Image = System.Windows.Controls.Image;
// Justification: Its intentional use of Drawing.Icon, not PresentationCore.Icons

namespace Torderel.DocumentViewer.Controls
{
    public class DpiAwareImage : Image
    {
        /// <summary>
        /// Icon source for the stream constructor; it is reread on each DPI change, so it must stay
        /// readable and seekable for the control's lifetime.
        /// </summary>
        private readonly Stream _iconStream;

        /// <summary>
        /// No change callback is registered, so a new IconPath is used only at the next
        /// initialisation or DPI change.
        /// </summary>
        public static readonly DependencyProperty IconPathProperty = DependencyProperty.Register("IconPath", typeof(string), typeof(DpiAwareImage), new PropertyMetadata(null));

        public DpiAwareImage()
        {
            Initialized += DpiAwareImage_Initialized;
        }

        public DpiAwareImage(Stream iconStream)
            : this()
        {
            _iconStream = iconStream;
        }

        public string IconPath
        {
            get => (string) GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }

        private void DpiAwareImage_Initialized(object sender, EventArgs e)
        {
            // GetDpi gives the scale of the monitor the control is on at initialisation.
            var imageScaleInfo = VisualTreeHelper.GetDpi(sender as Visual);
            ScaleImage(imageScaleInfo);
        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            ScaleImage(newDpi);
        }

        /// <summary>
        /// Scales the icon/image to the new DPI.
        /// Will be triggered at application or control start or when the control is placed on a monitor with another dpi setting.
        /// </summary>
        /// <param name="newDpi"></param>
        private void ScaleImage(DpiScale newDpi)
        {
            var bestSize = GetBestSizeForDpi(this, newDpi);

            var image = IconPath != null
                ? GetImageFromPath(bestSize)
                : GetImageFromStream(bestSize);

            // A null result means loading failed, so the previous Source is kept rather than
            // cleared.
            if (image != null)
            {
                Source = image;
            }
        }

        private BitmapImage GetImageFromPath(Size bestSize)
        {
            using (var traceScope = new DispatchedTraceScope(OpCodes.DpiAwareImageModule.GetImageFromPath, $"bestSize: {bestSize}"))
            {
                // get icon for size of control, IconPath is a Pack://... Uri to the .ico-file
                var iconUri = new Uri(IconPath, System.UriKind.RelativeOrAbsolute);

                try
                {
                    // A missing resource gives a null stream, which makes the Icon constructor
                    // throw; the error is traced and null returned.
                    var resourceStream = Application.GetResourceStream(iconUri)?.Stream;
                    using (resourceStream)
                    using (var icon = new Icon(resourceStream))
                    {
                        return DpiDrawUtil.GetBitmapImageFromIcon(icon, bestSize);
                    }
                }
                catch (Exception ex)
                {
                    traceScope.TraceError(ex);
                    return null;
                }
            }
        }

        private BitmapImage GetImageFromStream(Size bestSize)
        {
            // get icon for size of control
            try
            {
                // Rewinding is needed because an earlier scaling has already read from the same
                // stream.
                _iconStream.Position = 0;

                using (var icon = new Icon(_iconStream))
                {
                    return DpiDrawUtil.GetBitmapImageFromIcon(icon, bestSize);
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing stream, returns null and leaves Source
                // unchanged.
                return null;
            }
        }

        private Size GetBestSizeForDpi(System.Windows.Controls.Image image, DpiScale imageScaleInfo)
        {
            double newWidth = image.Width;
            double newHeight = image.Height;

            // If either dimension is unset (NaN), both fall back to 16 device-independent pixels.
            if (double.IsNaN(newWidth) || double.IsNaN(newHeight))
            {
                newWidth = 16;
                newHeight = 16;

                using (var traceScope = new DispatchedTraceScope(OpCodes.DpiAwareImageModule.GetBestSizeForDpi, $"image: {image} imageScaleInfo: {imageScaleInfo}"))
                {
                    traceScope.TraceInfo($"DpiAwareImage '{IconPath}' has an undefined size, 16x16px will be assumed as default");
                }
            }

            // Example: 16×16 at 150% scaling (DpiScale 1.5) gives 24×24 pixels; Math.Round rounds
            // halves to even, so 18 at 1.25 (22.5) becomes 22.
            var dpiAdjustedWidth = newWidth * imageScaleInfo.DpiScaleX;
            var dpiAdjustedHeight = newHeight * imageScaleInfo.DpiScaleY;

            return new Size((int)Math.Round(dpiAdjustedWidth), (int)Math.Round(dpiAdjustedHeight));
        }
    }
}
