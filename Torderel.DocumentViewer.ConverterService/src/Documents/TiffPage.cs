/*
 * Works on the currently selected page of an imaging wrapper and prepares it for display. It
 * applies configured enhancements, repairs implausible resolutions, and rescales the page so that
 * its estimated memory fits a target. Size decisions compare megabyte estimates, computed as bit
 * depth times width times height, with an estimate that grows with the square of the dpi. They
 * then choose between callbacks the caller supplies for dpi-based or size-based conversion. Every
 * method reads and changes the shared wrapper in place, so call order matters: enhancements and
 * resolution fixes must run before Scale, which reads the current resolution and pixels.
 */
using TorderelGdPicture;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    internal class TiffPage : ITiffPage
    {
        private readonly IGdPictureImagingWrapper _gdPictureImagingWrapper;
        /// <summary>
        /// Maps each option key to a call on the wrapper. Integer options take a level, and effect
        /// options run only when their value is boolean true. Any other value type makes the entry
        /// return null without touching the image.
        /// </summary>
        private readonly Dictionary<ConfigurationSubOptionKeys, Func<object, IGdPictureImagingWrapper>> _configKeyToOptimizationMethodMapping;
        /// <summary>
        /// Receives the page's HBITMAP and the target width and height, and returns the scaled
        /// image.
        /// </summary>
        private readonly Func<IntPtr, int, int, BitmapSource> _scaleFunc;

        internal TiffPage(IGdPictureImagingWrapper gdPictureImagingWrapper, Func<IntPtr, int, int, BitmapSource> scaleFunc)
        {
            _gdPictureImagingWrapper = gdPictureImagingWrapper;
            _scaleFunc = scaleFunc;
            // The lambdas below capture this local instead of the field.
            var gdPictureImaging = _gdPictureImagingWrapper;
            _configKeyToOptimizationMethodMapping =
                new Dictionary<ConfigurationSubOptionKeys, Func<object, IGdPictureImagingWrapper>>
                {
                    {
                        ConfigurationSubOptionKeys.GdPicture_Brightness,
                        o => o is int i ? gdPictureImaging.SetBrightness(i) : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Contrast,
                        o => o is int i ? gdPictureImaging.SetContrast(i) : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Saturation,
                        o => o is int i ? gdPictureImaging.SetSaturation(i) : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Gamma_Correction,
                        o => o is int i ? gdPictureImaging.SetGammaCorrection(i) : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter,
                        o => o is true ? gdPictureImaging.ApplyFxSharpen() : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Sharpen_More_Filter,
                        o => o is true ? gdPictureImaging.ApplyFxSharpenMore() : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Contour_Filter,
                        o => o is true ? gdPictureImaging.ApplyFxContour() : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Connected_Contour_Filter,
                        o => o is true ? gdPictureImaging.ApplyFxConnectedContour() : null
                    },
                    {
                        ConfigurationSubOptionKeys.GdPicture_Edge_Enhance_Filter,
                        o => o is true ? gdPictureImaging.ApplyFxEdgeEnhance() : null
                    }
                };
        }

        public ITiffPage ApplyOptimizations(IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> optimizations)
        {
            using (var ts = new TraceScope(OpCodes.TiffPageModule.ApplyOptimizations,
                $"#Analyze TiffPage ApplyOptimizations optimizations:{optimizations}"))
            {
                // Measured once before the loop, so it keeps its value after the grayscale
                // conversion below.
                bool isBlackWhiteTiff = _gdPictureImagingWrapper.GetBitDepth() < 8;
                foreach (var optimization in optimizations)
                {
                    // A key with no entry in the map makes the dictionary indexer throw
                    // KeyNotFoundException; the wrapper returned by the call is not used.
                    _configKeyToOptimizationMethodMapping[optimization.Key]
                        .Invoke(optimization.Value);

                    // After an image with fewer than 8 bits per pixel is sharpened, it becomes
                    // 8-bit grayscale, and options later in the sequence work on the grayscale
                    // image.
                    if (isBlackWhiteTiff && optimization.Key == ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter &&
                        optimization.Value is true)
                    {
                        _gdPictureImagingWrapper.ConvertTo8BppGrayScale();
                    }
                }
                ts.Done();
                return this;
            }
        }

        public ITiffPage CorrectStrangeDpiValues()
        {
            using (var ts = new TraceScope(OpCodes.TiffPageModule.CorrectStrangeDpiValues, "TiffPage CorrectStrangeDpiValues"))
            {
                float horizontalResolution = _gdPictureImagingWrapper.GetHorizontalResolution();
                float verticalResolution = _gdPictureImagingWrapper.GetVerticalResolution();
                // Both values are passed together because each repair copies one axis from the
                // other.
                ReplaceStrangeValues(ref horizontalResolution, ref verticalResolution);
                _gdPictureImagingWrapper.SetHorizontalResolution(horizontalResolution);
                _gdPictureImagingWrapper.SetVerticalResolution(verticalResolution);
                ts.Done();
                return this;
            }
        }

        /// <summary>
        /// Resolutions at or above 4096, or at or below 4, count as implausible. If only one axis
        /// is implausible, it takes the other axis's value: (5000, 200) becomes (200, 200) and
        /// (300, 1) becomes (300, 300). If both are implausible, both become 300, and plausible
        /// pairs stay unchanged.
        /// </summary>
        private static void ReplaceStrangeValues(ref float horizontalResolution, ref float verticalResolution)
        {
            if ((horizontalResolution >= 4096 || horizontalResolution <= 4) && verticalResolution < 4096 && verticalResolution > 4)
            {
                horizontalResolution = verticalResolution;
            }
            else if ((verticalResolution >= 4096 || verticalResolution <= 4) && horizontalResolution < 4096 && horizontalResolution > 4)
            {
                verticalResolution = horizontalResolution;
            }
            else if ((verticalResolution >= 4096 || verticalResolution <= 4) && (horizontalResolution >= 4096 || horizontalResolution <= 4))
            {
                horizontalResolution = 300;
                verticalResolution = 300;
            }
        }

        public BitmapSource Scale(int dpi)
        {
            using (var ts = new TraceScope(OpCodes.TiffPageModule.Scale, $"#Analyze TiffPage Scale by dpi:{dpi}"))
            {
                var horizontalResolution = _gdPictureImagingWrapper.GetHorizontalResolution();
                var verticalResolution = _gdPictureImagingWrapper.GetVerticalResolution();
                var width = _gdPictureImagingWrapper.GetWidth();
                var height = _gdPictureImagingWrapper.GetHeight();
                // Replaces width and height with the target pixel size for the requested dpi.
                CalculateTargetSize(ref width, ref height, dpi, horizontalResolution, verticalResolution);
                BitmapSource srcImage = null;
                // srcImage is assigned inside the callback, so the code relies on ExecuteOnHBitmap
                // running it before it returns.
                _gdPictureImagingWrapper.ExecuteOnHBitmap(ptr => { srcImage = _scaleFunc(ptr, width, height); });
                // Passes the scaled result to the problem analyzer as a TIFF under the
                // "TiffPage.Scale" label before returning it.
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(srcImage, "TiffPage.Scale", ImageFormat.Tiff);
                ts.Done();
                return srcImage;
            }
        }

        public BitmapSource Scale(Size size)
        {
            using (var ts = new TraceScope(OpCodes.TiffPageModule.Scale, $"#Analyze TiffPage Scale size:{size}"))
            {
                BitmapSource srcImage = null;
                // Fractional sizes are truncated, so 100.7 becomes 100 pixels; the page's own
                // resolution plays no part here.
                _gdPictureImagingWrapper.ExecuteOnHBitmap(ptr => { srcImage = _scaleFunc(ptr, (int) size.Width, (int) size.Height); });
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(srcImage, "TiffPage.Scale", ImageFormat.Tiff);
                ts.Done();
                return srcImage;
            }
        }

        public byte[] Convert(bool usePng, int quality)
        {
            // JPEG output uses the given quality, while PNG output ignores it.
            if (!usePng)
            {
                return _gdPictureImagingWrapper.GetJpegBytes(quality);
            }
            else
            {
                return _gdPictureImagingWrapper.GetPngBytes();
            }
        }

        public byte[] IfMemoryConsumptionOrNumberOfPixelIsToHigh(double dpi, Func<ITiffPage, byte[]> thenFunc,
            Func<ITiffPage, byte[]> elseFunc, double qualityFactor)
        {
            // Takes thenFunc when the image's memory estimate exceeds the dpi estimate, or when
            // its pixel count exceeds ImageScalerHelper.GetTargetPixels for the same dpi and
            // quality factor. A 1-bit 2480 x 3508 page needs about 1.04 MB against about 33.2 MB
            // at 300 dpi, so for such a page only the pixel-count test can choose thenFunc.
            if (GetMemoryConsumptionOfOriginalImage() > EstimateMemoryConsumptionAfterScalingBasedOnDpi(dpi) ||
                _gdPictureImagingWrapper.GetHeight() * _gdPictureImagingWrapper.GetWidth() >
                ImageScalerHelper.GetTargetPixels(dpi, qualityFactor))
            {
                return thenFunc(this);
            }
            return elseFunc(this);
        }

        public byte[] DecideOnConversionMethod(Size size, Func<ITiffPage, byte[]> scaleToDpiFunc,
            Func<ITiffPage, Size, byte[]> scaleToSizeFunc)
        {
            var imageSize = _gdPictureImagingWrapper.GetWidth() * _gdPictureImagingWrapper.GetHeight();
            var targetSize = size.Width * size.Height;
            var targetMemory = EstimateMemoryConsumptionAfterScalingBasedOnSize(size);
            // The 300 dpi estimate, about 33.2 MB, caps the memory budget.
            var targetMemoryOrMax300Dpi = EstimateMemoryConsumptionAfterScalingBasedOnDpi(300);
            // The budget is the smaller of the page's current memory and the 300 dpi estimate.
            var maxLimit = Math.Min(GetMemoryConsumptionOfOriginalImage(), targetMemoryOrMax300Dpi);
            // A request that is smaller than the page and within budget is scaled straight to the
            // requested size. For example, a 24-bit 4960 x 7016 page (about 99.6 MB, budget 33.2
            // MB) asked for 1000 x 1414 needs about 4.05 MB and goes here.
            if (targetSize < imageSize && targetMemory < maxLimit)
            {
                return scaleToSizeFunc(this, size);
            }
            else if ((imageSize / targetSize) < (maxLimit / targetMemory))
            {
                return scaleToDpiFunc(this);
            }
            else
            {
                // Shrinks the request until its memory equals the budget, keeping its aspect
                // ratio. The same page asked for 6000 x 8000 needs about 137.3 MB, so scale is
                // sqrt(33.2 / 137.3), about 0.49, which gives roughly 2950 x 3935.
                var scale = Math.Sqrt(maxLimit / targetMemory);
                var newSize = new Size(size.Width * scale, size.Height * scale);
                return scaleToSizeFunc(this, newSize);
            }
        }

        public bool SchouldConvertToPng()
        {
            // Images with 8 bits per pixel or fewer count as PNG candidates.
            return _gdPictureImagingWrapper.GetBitDepth() <= 8;
        }

        public Size GetSize()
        {
            // The size is in pixels, not device-independent units.
            return new Size()
            {
                Height = _gdPictureImagingWrapper.GetHeight(),
                Width = _gdPictureImagingWrapper.GetWidth()
            };
        }

        public Size GetNormalizedSize(double dpi)
        {
            // Converts pixels at the given dpi to units of 96 per inch, so 2480 pixels at 300 dpi
            // gives 793.6.
            return new Size(
                ((double) _gdPictureImagingWrapper.GetWidth()) / dpi*96,
                ((double) _gdPictureImagingWrapper.GetHeight()) / dpi * 96);
        }

        /// <summary>
        /// The current memory here always assumes 32 bits per pixel, whatever the page's real
        /// depth. The two factors multiply to the memory ratio, so the pixel count scales by that
        /// ratio. Their quotient is vertical over horizontal resolution, which evens out unequal
        /// axis resolutions. For example, 2480 x 3508 at 300 x 300 dpi is about 33.2 MB, and 150
        /// dpi targets about 8.3 MB. Each factor is then about 0.5, giving about 1240 x 1754, and a
        /// target above the current estimate enlarges the image.
        /// </summary>
        private static void CalculateTargetSize(ref int width, ref int height, double targetDpi, float horizontalRes, float verticalRes)
        {
            //bytes: bpp * width * height / 8
            //kb: bpp * width * height / 8 / 1024
            //mb: bpp * width * height / 8 / 1024 / 1024
            double currentMemoryConsumptionInMb = 32d * width * height / 8d / 1024 / 1024;
            double targetMemoryConsumptionInMb = EstimateMemoryConsumptionAfterScalingBasedOnDpi(targetDpi);
            double widthScaleFactor = Math.Sqrt((targetMemoryConsumptionInMb / currentMemoryConsumptionInMb) * (verticalRes / horizontalRes));
            double heightScaleFactor = Math.Sqrt((targetMemoryConsumptionInMb / currentMemoryConsumptionInMb) * (horizontalRes / verticalRes));
            // The cast truncates toward zero.
            width = (int)(width * widthScaleFactor);
            height = (int)(height * heightScaleFactor);
        }

        private double GetMemoryConsumptionOfOriginalImage()
        {
            int bitDepth = _gdPictureImagingWrapper.GetBitDepth();
            int width = _gdPictureImagingWrapper.GetWidth();
            int height = _gdPictureImagingWrapper.GetHeight();
            // Uses the page's real bit depth, so a 24-bit 2480 x 3508 page gives about 24.9 MB.
            return (double) bitDepth * (double) width * height / 8d / 1024 / 1024;
        }

        private double EstimateMemoryConsumptionAfterScalingBasedOnSize(Size size)
        {
            int bitDepth = _gdPictureImagingWrapper.GetBitDepth();
            double width = size.Width;
            double height = size.Height;
            // Applies the original-size formula to a requested size at the page's current depth.
            return bitDepth * width * height / 8d / 1024 / 1024;
        }

        private static double EstimateMemoryConsumptionAfterScalingBasedOnDpi(double dpi)
        {
            // Grows with the square of the dpi: about 3.40 MB at 96 dpi and about 33.2 MB at 300
            // dpi.
            return 0.0003691062927246093 * Math.Pow(dpi, 2);
        }
    }
}
