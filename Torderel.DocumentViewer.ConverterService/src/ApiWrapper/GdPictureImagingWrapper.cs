/*
 * Wraps one raster image held by a GdPicture imaging engine behind a fluent interface. The static
 * factories load the image from a file, a Bitmap or an existing image id, and every other call
 * acts on that single image id and returns the wrapper so steps can be chained. Each wrapper owns
 * its own engine instance and image, and Dispose releases both together. Calls pass the engine
 * status to the base class CheckStat, and calls that change or export the image then store a
 * snapshot through ConversionProcessProblemAnalyzerInService. Every call runs inside a trace scope
 * that is marked Done only after all its steps have run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.IConverterService;
using TorderelGdPicture;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    /// <summary>
    /// Implements IGdPictureImagingWrapper on top of GdPictureWrapperBase, which supplies CheckStat
    /// and the inherited Filename. The only way to get an instance is through the static factories,
    /// so the image id it holds has already been checked against zero.
    /// </summary>
    public class GdPictureImagingWrapper : GdPictureWrapperBase, IGdPictureImagingWrapper
    {
        /// <summary>
        /// Engine instance created for this wrapper by BuildGdPictureImaging and disposed in
        /// Dispose. It is not shared with other wrappers, including the one returned by
        /// TiffCreateMultiPageFromGdPictureImage.
        /// </summary>
        private readonly GdPictureImaging _gdPictureImaging;
        /// <summary>
        /// Engine handle of the single image this wrapper works on. Zero is the engine's failure
        /// result and every factory rejects it, so a constructed wrapper always holds a nonzero id.
        /// </summary>
        private readonly int _imageId;

        /// <summary>
        /// Runs the licence setup before every engine construction, so each factory gets its own
        /// newly built instance and nothing is cached between wrappers.
        /// </summary>
        private static GdPictureImaging BuildGdPictureImaging()
        {
            GdPictureLicense.Setup();
            GdPictureImaging gdPictureImaging = new GdPictureImaging();
            
            return gdPictureImaging;
        }

        /// <summary>
        /// Private so that wrappers come only from the factories, which validate the image id
        /// first.
        /// </summary>
        private GdPictureImagingWrapper(GdPictureImaging gdPictureImaging, int imageId)
        {
            _gdPictureImaging = gdPictureImaging;
            _imageId = imageId;
        }

        /// <summary>
        /// Loads the file into a new engine, which reports failure by returning image id 0. On
        /// success the loaded image is snapshotted and the file name is recorded for ToString.
        /// </summary>
        public static GdPictureImagingWrapper FromFile(string fileName)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.FromFile,
                "#Analyze CreateGdPictureImageFromFile and after that the wrapper");
            GdPictureImaging gdPictureImaging = BuildGdPictureImaging();
            int imageId = gdPictureImaging.CreateGdPictureImageFromFile(fileName);

            if (imageId == 0)
            {
                // GetStat is read before the engine is disposed, while it still holds the
                // status of the failed load.
                GdPictureStatus loadStatus = gdPictureImaging.GetStat();
                gdPictureImaging.Dispose();
                throw new ConvertingException(string.Format("GdPictureImaging could not read file: {0}, status: {1}", fileName, loadStatus));
            }

            // Stored before the wrapper is built, so a snapshot exists even for input that is
            // never modified.
            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureImaging, imageId, "GdPictureImagingWrapper.FromFile");

            // Done is reached only when no earlier step threw; on an exception the using statement
            // still disposes the scope, without Done.
            traceScope.Done();
            return new GdPictureImagingWrapper(gdPictureImaging, imageId) { Filename = fileName };
        }

        /// <summary>
        /// Same flow as FromFile, but the engine image is created from a Bitmap that stays owned by
        /// the caller. Filename is not set here, so ToString has no file name for these wrappers.
        /// </summary>
        public static GdPictureImagingWrapper FromBitmap(Bitmap bitmap)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.FromFile,
                "#Analyze CreateGdPictureImageFromBitmap and after that the wrapper");
            GdPictureImaging gdPictureImaging = BuildGdPictureImaging();
            int imageId = gdPictureImaging.CreateGdPictureImageFromBitmap(bitmap);

            if (imageId == 0)
            {
                gdPictureImaging.Dispose();
                throw new ConvertingException("GdPictureImaging could not read bitmap");
            }

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureImaging, imageId, "GdPictureImagingWrapper.FromBitmap");

            traceScope.Done();
            return new GdPictureImagingWrapper(gdPictureImaging, imageId);
        }

        /// <summary>
        /// Wraps an image id produced elsewhere and pairs it with a newly built engine instance. No
        /// snapshot is taken and nothing is loaded. TiffCreateMultiPageFromGdPictureImage uses
        /// this, and the returned wrapper's Dispose releases the id it received.
        /// </summary>
        internal static GdPictureImagingWrapper FromImageId(int imageId)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.FromImageId,
                "GdPictureImagingWrapper FromImageId");
            if (imageId == 0)
            {
                throw new ConvertingException("GdPictureImaging could not be created from image id");
            }

            GdPictureImaging gdPictureImaging = BuildGdPictureImaging();
            
            traceScope.Done();
            return new GdPictureImagingWrapper(gdPictureImaging, imageId);
        }

        /// <summary>
        /// Getters receive a value rather than a status, so the status check uses the name-only
        /// CheckStat overload. The GetStat override at the end of the class gives the base class
        /// the engine's last status.
        /// </summary>
        public float GetHorizontalResolution()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetHorizontalResolution,
                "GdPictureImagingWrapper GetHorizontalResolution");
            float horizontalResolution = _gdPictureImaging.GetHorizontalResolution(_imageId);
            CheckStat("GetHorizontalResolution");

            traceScope.Done();
            return horizontalResolution;
        }

        public float GetVerticalResolution()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetVerticalResolution,
                "GdPictureImagingWrapper GetVerticalResolution");
            float verticalResolution = _gdPictureImaging.GetVerticalResolution(_imageId);
            CheckStat("GetVerticalResolution");

            traceScope.Done();
            return verticalResolution;
        }

        /// <summary>
        /// Changes the stored horizontal resolution of the image in place and returns this wrapper
        /// for chaining. The snapshot is taken after the status check, so it records the image with
        /// the new resolution.
        /// </summary>
        public IGdPictureImagingWrapper SetHorizontalResolution(float res)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetHorizontalResolution,
                $"#Analyze SetHorizontalResolution res:{res}");
            // The setter returns a status directly, so the two-argument CheckStat overload
            // receives it.
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetHorizontalResolution(_imageId, res);

            CheckStat("SetHorizontalResolution", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetHorizontalResolution");


            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Vertical counterpart of SetHorizontalResolution. The two axes are set separately, so a
        /// caller wanting the same resolution on both axes calls both methods.
        /// </summary>
        public IGdPictureImagingWrapper SetVerticalResolution(float res)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetVerticalResolution,
                $"#Analyze GdPictureImagingWrapper SetVerticalResolution res:{res}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetVerticalResolution(_imageId, res);

            CheckStat("SetVerticalResolution", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetVerticalResolution");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Width, height and bit depth below follow the same name-only status check pattern as the
        /// resolution getters, and none of them takes a snapshot.
        /// </summary>
        public int GetWidth()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetWidth,
                "GdPictureImagingWrapper GetWidth");
            int width = _gdPictureImaging.GetWidth(_imageId);
            CheckStat("GetWidth");

            traceScope.Done();
            return width;
        }

        public int GetHeight()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetHeight,
                "GdPictureImagingWrapper GetHeight");
            int height = _gdPictureImaging.GetHeight(_imageId);
            CheckStat("GetHeight");

            traceScope.Done();
            return height;
        }

        public int GetBitDepth()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetBitDepth,
                "GdPictureImagingWrapper GetBitDepth");
            int bitDepth = _gdPictureImaging.GetBitDepth(_imageId);
            CheckStat("GetBitDepth");

            traceScope.Done();
            return bitDepth;
        }

        /// <summary>
        /// Selects a page through the TIFF-specific engine call. SelectPage further down uses the
        /// general page selection call instead. No snapshot is taken here.
        /// </summary>
        public IGdPictureImagingWrapper SelectTiffPage(int pageNumber)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SelectTiffPage,
                "GdPictureImagingWrapper SelectTiffPage");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.TiffSelectPage(_imageId, pageNumber);
            CheckStat("TiffSelectPage", gdPictureStatus);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Page count for this image as the engine reports it, checked with the name-only overload
        /// like the other getters.
        /// </summary>
        public int TiffGetPageCount()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.TiffGetPageCount,
                "GdPictureImagingWrapper TiffGetPageCount");
            int pageCount = _gdPictureImaging.TiffGetPageCount(_imageId);
            CheckStat("TiffGetPageCount");

            traceScope.Done();
            return pageCount;
        }

        /// <summary>
        /// Asks the engine whether this image is a multipage TIFF. The boolean result carries no
        /// status, so the status is checked separately.
        /// </summary>
        public bool IsMultipageTiff()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.IsMultipageTiff,
                "GdPictureImagingWrapper IsMultipageTiff");
            bool multiPage = _gdPictureImaging.TiffIsMultiPage(_imageId);
            CheckStat("TiffIsMultiPage");

            traceScope.Done();
            return multiPage;
        }

        /// <summary>
        /// Encodes the image into an in-memory TIFF. The engine fills fileData and fileLength
        /// through the ref parameters, starting from an empty array. The final argument is passed
        /// unchanged to the engine as its format-specific parameter. The produced bytes are
        /// snapshotted, not the engine image.
        /// </summary>
        public byte[] GetTiffBytes()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetTiffBytes,
                "#Analyze GdPictureImagingWrapper gdPictureImaging.SaveAsByteArray");
            var fileData = new byte[0];
            int fileLength = 0;
            var gdPictureStatus = _gdPictureImaging.SaveAsByteArray(
                _imageId, ref fileData, ref fileLength,
                DocumentFormat.DocumentFormatTIFF,
                1);

            CheckStat("SaveAsByteArray", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(fileData, "GdPictureImagingWrapper.GetTiffBytes", ImageFormat.Tiff);

            traceScope.Done();
            return fileData;
        }

        /// <summary>
        /// Same in-memory export as GetTiffBytes, but with the PNG format and its own fixed final
        /// argument. Only fileData is returned to the caller.
        /// </summary>
        public byte[] GetPngBytes()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetPngBytes,
                "#Analyze: GdPictureImagingWrapper GetPngBytes");
            var fileData = new byte[0];
            int fileLength = 0;
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsByteArray(
                _imageId, ref fileData, ref fileLength,
                DocumentFormat.DocumentFormatPNG,
                4);

            CheckStat("SaveAsByteArray", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(fileData, "GdPictureImagingWrapper.GetPngBytes", ImageFormat.Png);

            traceScope.Done();
            return fileData;
        }

        /// <summary>
        /// JPEG export in which the caller's quality value becomes the engine's final argument and
        /// also appears in the trace text. No range check is made here, so any limits on quality
        /// are the engine's.
        /// </summary>
        public byte[] GetJpegBytes(int quality)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.GetJpegBytes,
                $"#Analyze: GdPictureImagingWrapper gdPictureImaging.SaveAsByteArray quality:{quality}");
            var fileData = new byte[0];
            int fileLength = 0;
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsByteArray(
                _imageId, ref fileData, ref fileLength,
                DocumentFormat.DocumentFormatJPEG,
                quality);

            CheckStat("SaveAsByteArray", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(fileData, "GdPictureImagingWrapper.GetJpegBytes", ImageFormat.Jpeg);

            traceScope.Done();
            return fileData;
        }

        /// <summary>
        /// Lends a native HBITMAP of the image to the action for the duration of the call only. The
        /// finally block passes the handle to ReleaseHBitmap whether the action returns or throws,
        /// so the action must not keep the handle or free it itself.
        /// </summary>
        public IGdPictureImagingWrapper ExecuteOnHBitmap(Action<IntPtr> action)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ExecuteOnHBitmap,
                "GdPictureImagingWrapper ExecuteOnHBitmap");
            // Assigned before the try so the finally block can always read it.
            IntPtr hBitmap = IntPtr.Zero;
            try
            {
                hBitmap = _gdPictureImaging.GetHBitmapFromGdPictureImage(_imageId);
                CheckStat("GetHBitmapFromGdPictureImage");
                action(hBitmap);
            }
            finally
            {
                _gdPictureImaging.ReleaseHBitmap(hBitmap);
            }

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Writes the image to filePath as JPEG with the caller's quality. The snapshot afterwards
        /// is taken from the in-memory image, tagged as JPEG, and is not copied from filePath.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsJpeg(string filePath, int quality)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsJpeg,
                $"#Analyze: _gdPictureImaging.SaveAsJPEG _imageId:{_imageId}, filePath, quality:{quality}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsJPEG(_imageId, filePath, quality);
            CheckStat("SaveAsJPEG", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsJPEG", ImageFormat.Jpeg);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Same write-then-snapshot pattern as SaveAsJpeg, without a quality parameter.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsPng(string filePath)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsPng,
                $"#Analyze: _gdPictureImaging.SaveAsPng _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsPNG(_imageId, filePath);
            CheckStat("SaveAsPNG", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsPNG", ImageFormat.Png);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Same pattern as SaveAsPng, writing BMP and tagging the snapshot as BMP.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsBmp(string filePath)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsBmp,
                $"#Analyze: _gdPictureImaging.SaveAsBmp _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsBMP(_imageId, filePath);
            CheckStat("SaveAsBMP", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsBmp", ImageFormat.Bmp);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Same pattern as SaveAsPng, writing GIF and tagging the snapshot as GIF.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsGif(string filePath)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsGif,
                $"#Analyze: _gdPictureImaging.SaveAsGif _imageId:{_imageId}, filePath");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsGIF(_imageId, filePath);
            CheckStat("SaveAsGIF", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsGIF", ImageFormat.Gif);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Adjusts the brightness of the image in place. The value goes straight to the engine and
        /// appears in the trace text. The altered image is then snapshotted, so each effect step in
        /// a chain leaves its own intermediate result.
        /// </summary>
        public IGdPictureImagingWrapper SetBrightness(int brightness)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetBrightness,
                $"#Analyze: _gdPictureImaging.SetBrightness _imageId:{_imageId}, brightness:{brightness}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetBrightness(_imageId, brightness);
            CheckStat("SetBrightness", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetBrightness");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Contrast counterpart of SetBrightness, with the same in-place change, status check and
        /// snapshot.
        /// </summary>
        public IGdPictureImagingWrapper SetContrast(int contrast)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetContrast,
                $"#Analyze: _gdPictureImaging.SetContrast _imageId:{_imageId}, contrast:{contrast}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetContrast(_imageId, contrast);
            CheckStat("SetContrast", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetContrast");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Same pattern as SetBrightness, except that the saturation value is not written into the
        /// trace text.
        /// </summary>
        public IGdPictureImagingWrapper SetSaturation(int saturation)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetSaturation,
                $"#Analyze: _gdPictureImaging.SetSaturation _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetSaturation(_imageId, saturation);
            CheckStat("SetSaturation", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetSaturation");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Gamma counterpart of SetBrightness. The integer goes unchanged to the engine.
        /// </summary>
        public IGdPictureImagingWrapper SetGammaCorrection(int gammaCorrection)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SetGammaCorrection,
                $"#Analyze: _gdPictureImaging.SetGammaCorrection _imageId:{_imageId}, gammaCorrection:{gammaCorrection}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SetGammaCorrection(_imageId, gammaCorrection);
            CheckStat("SetGammaCorrection", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SetGammaCorrection");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// The sharpening, contour and edge effects below take no parameters. Each one alters the
        /// image in place, checks the returned status and snapshots the result under its own label.
        /// </summary>
        public IGdPictureImagingWrapper ApplyFxSharpen()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ApplyFxSharpen,
                $"#Analyze: _gdPictureImaging.FxSharpen _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.FxSharpen(_imageId);
            CheckStat("FxSharpen", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ApplyFxSharpen");

            traceScope.Done();
            return this;
        }

        public IGdPictureImagingWrapper ApplyFxSharpenMore()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ApplyFxSharpenMore,
            $"#Analyze: _gdPictureImaging.FxSharpenMore _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.FxSharpenMore(_imageId);
            CheckStat("FxSharpenMore", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ApplyFxSharpenMore");

            traceScope.Done();
            return this;
        }

        public IGdPictureImagingWrapper ApplyFxContour()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ApplyFxContour,
                $"#Analyze: _gdPictureImaging.FxContour _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.FxContour(_imageId);
            CheckStat("FxContour", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ApplyFxContour");

            traceScope.Done();
            return this;
        }

        public IGdPictureImagingWrapper ApplyFxConnectedContour()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ApplyFxConnectedContour,
                $"#Analyze: _gdPictureImaging.FxConnectedContour _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.FxConnectedContour(_imageId);
            CheckStat("FxConnectedContour", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ApplyFxConnectedContour");

            traceScope.Done();
            return this;
        }

        public IGdPictureImagingWrapper ApplyFxEdgeEnhance()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ApplyFxEdgeEnhance,
                $"#Analyze: _gdPictureImaging.FxEdgeEnhance _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.FxEdgeEnhance(_imageId);
            CheckStat("FxEdgeEnhance", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ApplyFxEdgeEnhance");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Converts the image to 8 bits per pixel grayscale in place. The wrapper keeps the same
        /// image id, so later calls on this wrapper act on the converted image.
        /// </summary>
        public IGdPictureImagingWrapper ConvertTo8BppGrayScale()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.ConvertTo8BppGrayScale,
                $"#Analyze: _gdPictureImaging.ConvertTo8BppGrayScale _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.ConvertTo8BppGrayScale(_imageId);
            CheckStat("ConvertTo8BppGrayScale", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.ConvertTo8BppGrayScale");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Writes the image's pages to a PDF file at filename, with no encryption and with
        /// PdfRight.PDFRightsNONE. The output exists only on disk, so the snapshot copies that file
        /// instead of saving the engine image.
        /// </summary>
        public IGdPictureImagingWrapper PdfCreateFromMultipageTiff(string filename)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.PdfCreateFromMultipageTiff,
                $"#Analyze: _gdPictureImaging.PdfCreateFromMultipageTIFF _imageId:{_imageId}, filename");
            GdPictureStatus gdPictureStatus =
                _gdPictureImaging.PdfCreateFromMultipageTIFF(_imageId, filename, "", "", "", "", "", PdfEncryption.PDFEncryptionNONE, PdfRight.PDFRightsNONE, "", "");
            CheckStat("PdfCreateFromMultipageTIFF", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(filename, "GdPictureImagingWrapper.PdfCreateFromMultipageTiff");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Single-image PDF counterpart of PdfCreateFromMultipageTiff, using the same argument
        /// pattern and the same file-copy snapshot.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsPdf(string filename)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsPdf,
                "#Analyze GdPicturePdfWrapper SaveAsPDF");
            GdPictureStatus gdPictureStatus =
                _gdPictureImaging.SaveAsPDF(_imageId, filename, "", "", "", "", "", PdfEncryption.PDFEncryptionNONE,
                    PdfRight.PDFRightsNONE, "", "");
            CheckStat("SaveAsPDF", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(filename, "GdPictureImagingWrapper.SaveAsPDF");

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Asks the engine for a new multipage TIFF image built from this one, and a zero id means
        /// failure. FromImageId wraps the new id in a separate wrapper with its own engine, and
        /// that wrapper is returned, unlike the other chainable methods, which return this. The
        /// caller must dispose both wrappers, and the snapshot taken here shows the source image.
        /// </summary>
        public IGdPictureImagingWrapper TiffCreateMultiPageFromGdPictureImage()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.TiffCreateMultiPageFromGdPictureImage,
                $"#Analyze: _gdPictureImaging.TiffCreateMultiPageFromGdPictureImage _imageId:{_imageId}");
            int newImageId = _gdPictureImaging.TiffCreateMultiPageFromGdPictureImage(_imageId);
            if (newImageId == 0)
            {
                throw new ConvertingException("Execution of GdPictureImaging method TiffCreateMultiPageFromGdPictureImage was not successfull.");
            }

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.TiffCreateMultiPageFromGdPictureImage", ImageFormat.Tiff);

            traceScope.Done();
            return GdPictureImagingWrapper.FromImageId(newImageId);
        }

        /// <summary>
        /// Appends the other wrapper's image, read through GetImageId, as a page of this image. The
        /// other wrapper keeps ownership of its image, so the caller still disposes it. The
        /// snapshot shows this image with the page added.
        /// </summary>
        public IGdPictureImagingWrapper TiffAppendPageFromGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.TiffAppendPageFromGdPictureImage,
                $"#Analyze: _gdPictureImaging.TiffAppendPageFromGdPictureImage _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.TiffAppendPageFromGdPictureImage(_imageId, gdPictureImagingWrapper.GetImageId());
            CheckStat("TiffAppendPageFromGdPictureImage", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.TiffAppendPageFromGdPictureImage", ImageFormat.Tiff);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Exposes the raw engine id so engine calls can use it, as
        /// TiffAppendPageFromGdPictureImage does. The id stays owned by this wrapper.
        /// </summary>
        public int GetImageId()
        {
            return _imageId;
        }

        /// <summary>
        /// Releases the image id first and then disposes the engine, because the release goes
        /// through that same engine instance. Any member called after this works with a released id
        /// and a disposed engine.
        /// </summary>
        public void Dispose()
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.Dispose,
                "GdPictureImagingWrapper Dispose");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.ReleaseGdPictureImage(_imageId);
            CheckStat("ReleaseGdPictureImage", gdPictureStatus);

            _gdPictureImaging.Dispose();

            traceScope.Done();
        }

        /// <summary>
        /// Draws a Bitmap onto this image. The bitmap becomes a temporary engine image, which is
        /// drawn into this image at left, top, width and height with the given interpolation mode
        /// and then released. The caller keeps the Bitmap itself.
        /// </summary>
        public IGdPictureImagingWrapper DrawGdPictureImage(Bitmap bitmap, int left, int top, int width, int height, InterpolationMode interpolationMode)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.DrawGdPictureImage,
                $"#Analyze: _gdPictureImaging.CreateGdPictureImageFromBitmap _imageId:{_imageId}");
            int imageIdFromBitMap = _gdPictureImaging.CreateGdPictureImageFromBitmap(bitmap);

            // This snapshot shows the target image as it was before drawing, stored as BMP.
            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.DrawGdPictureImage", "converts to bmp", ImageFormat.Bmp);

            // A second trace scope covers the draw call itself.
            using var scope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.DrawGdPictureImage,
                $"#Analyze: _gdPictureImaging.DrawGdPictureImage _imageId:{_imageId}");
            var gdPictureStatus = _gdPictureImaging.DrawGdPictureImage(imageIdFromBitMap, _imageId, left, top, width, height, interpolationMode);

            // Taken before CheckStat, so the state after drawing is stored whatever status the
            // draw returned.
            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.DrawGdPictureImage", "draw image");

            // Once drawn, the temporary image is released, leaving this wrapper's own image as the
            // only one it holds.
            GdPictureStatus releaseStatus = _gdPictureImaging.ReleaseGdPictureImage(imageIdFromBitMap);
            CheckStat("DrawGdPictureImage", gdPictureStatus);
            CheckStat("ReleaseGdPictureImage", releaseStatus);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Gives the base class the last status of this wrapper's own engine instance.
        /// </summary>
        protected override GdPictureStatus GetStat()
        {
            return _gdPictureImaging.GetStat();
        }

        /// <summary>
        /// Returns the inherited Filename, which, of the factories here, only FromFile sets.
        /// </summary>
        public override string ToString()
        {
            return Filename;
        }

        /// <summary>
        /// Saves the image as a single TIFF using CCITT Group 4 compression, a bilevel
        /// black-and-white scheme. The fixed final argument goes to the engine unchanged.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsTif(string filePath)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsTif,
               $"#Analyze: _gdPictureImaging.SaveAsTif _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SaveAsTIFF(_imageId, filePath, TiffCompression.TiffCompressionCCITT4, 100);
            CheckStat("SaveAsTIFF", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsTif", ImageFormat.Tiff);

            traceScope.Done();
            return this;
        }

        /// <summary>
        /// Writes the pages of the image to filePath with the same compression arguments as
        /// SaveAsTif. The snapshot afterwards is taken from the engine image and stored as TIFF.
        /// </summary>
        public IGdPictureImagingWrapper SaveAsMultiPageTif(string filePath)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SaveAsMultiPageTif,
               $"#Analyze: _gdPictureImaging.TiffSaveMultiPageToFile _imageId:{_imageId}");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.TiffSaveMultiPageToFile(_imageId, filePath, TiffCompression.TiffCompressionCCITT4, 100);
            CheckStat("TiffSaveMultiPageToFile", gdPictureStatus);

            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPictureImaging, _imageId, "GdPictureImagingWrapper.SaveAsMultiPageTif", ImageFormat.Tiff);
            traceScope.Done();

            return this;
        }

        /// <summary>
        /// General page selection for this image, as opposed to the TIFF-specific SelectTiffPage.
        /// Like that method, it takes no snapshot.
        /// </summary>
        public IGdPictureImagingWrapper SelectPage(int page)
        {
            using var traceScope = new Framework.Diagnostics.RealTimeTracing.TraceScope(
                OpCodes.GdPictureImagingWrapperModule.SelectPage,
                "GdPictureImagingWrapper SelectPage");
            GdPictureStatus gdPictureStatus = _gdPictureImaging.SelectPage(_imageId, page);
            CheckStat("SelectPage", gdPictureStatus);

            traceScope.Done();
            return this;
        }
    }
}
