/*
 * Saves intermediate results of a conversion to files for diagnosis: GdPicture images and PDFs,
 * TIFF documents, byte arrays, WPF bitmaps, image wrappers and streams. The short overloads fill
 * in an empty operation and PNG as the default format, then pass to the full overload for the same
 * type. The overloads for GdPicture types, the wrapper, TIFF documents and streams do nothing
 * unless AnalyzerHelper reports analyze mode. They record a not-success trace for a null input,
 * and they catch any save exception and record it as a trace, so a failed save does not reach the
 * caller. Byte arrays, bitmaps and file copies are handed to ConversionProcessProblemAnalyzer
 * instead.
 */
using System.Drawing.Imaging;
using System.IO;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using TorderelGdPicture;

namespace Torderel.DocumentViewer.ConverterService.ProblemAnalyzer
{
    public static class ConversionProcessProblemAnalyzerInService
    {
        public static void SaveFileToTemp(GdPictureImaging file, int imageId, string classAndMethodName)
        {
            SaveFileToTemp(file, imageId, classAndMethodName, string.Empty, ImageFormat.Png);
        }

        public static void SaveFileToTemp(GdPictureImaging file, int imageId, string classAndMethodName, string operation)
        {
            SaveFileToTemp(file, imageId, classAndMethodName, operation, ImageFormat.Png);
        }

        public static void SaveFileToTemp(GdPictureImaging file, int imageId, string classAndMethodName, ImageFormat format)
        {
            SaveFileToTemp(file, imageId, classAndMethodName, string.Empty, format);
        }
        public static void SaveFileToTemp(GdPictureImaging file, int imageId, string classAndMethodName, string operation, ImageFormat format)
        {
            // Returns before touching the image when analyze mode is off, so callers may call this
            // unconditionally.
            if (!AnalyzerHelper.IsAnalyzeModeEnabled) return;
            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp, "GdPictureImaging");
                return;
            }

            try
            {
                // The format is matched by its Guid. TIFF is saved with automatic TIFF compression
                // under the extension tiff, and every other format, JPEG included, falls back to
                // PNG.
                if (format.Guid == ImageFormat.Tiff.Guid)
                {
                    file.SaveAsTIFF(imageId, AnalyzerHelper.PrepareFullFileName(classAndMethodName, "Tiff".ToLower(), operation), 
                        TiffCompression.TiffCompressionAUTO);
                }
                else {
                    file.SaveAsPNG(imageId,
                        AnalyzerHelper.PrepareFullFileName(classAndMethodName, "Png".ToLower(), operation));
                }
            }
            catch (System.Exception ex)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp, 
                    "GdPictureImaging", classAndMethodName, operation, ex.Message);
            }
        }
        
        public static void SaveFileToTemp(GdPicturePDF file, string classAndMethodName)
        {
            SaveFileToTemp(file, classAndMethodName, string.Empty);
        }

        public static void SaveFileToTemp(GdPicturePDF file, string classAndMethodName, string operation)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled) return;
            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp, "GdPicturePDF");
                return;
            }

            try
            {
                // Writes the whole PDF, every page, under a name with the pdf extension.
                file.SaveToFile(AnalyzerHelper.PrepareFullFileName(classAndMethodName, "pdf", operation));
            }
            catch (System.Exception ex)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp,
                    "GdPicturePDF", classAndMethodName, operation, ex.Message);
            }
        }

        public static void SaveFileToTemp(byte[] file, string classAndMethodName, string operation)
        {
            SaveFileToTemp(file, classAndMethodName, operation, ImageFormat.Png);
        }

        public static void SaveFileToTemp(byte[] file, string classAndMethodName, ImageFormat imageFormat)
        {
            SaveFileToTemp(file, classAndMethodName, string.Empty, imageFormat);
        }

        /// <summary>
        /// This overload adds no analyze-mode check, null check or exception handling of its own;
        /// the call goes straight to ConversionProcessProblemAnalyzer.
        /// </summary>
        public static void SaveFileToTemp(byte[] file, string classAndMethodName, string operation, ImageFormat imageFormat)
        {
            ConversionProcessProblemAnalyzer.SaveFileToTemp(file, classAndMethodName, operation, imageFormat);
        }

        public static void SaveFileToTemp(System.Windows.Media.Imaging.BitmapSource file, string classAndMethodName, ImageFormat imageFormat)
        {
            SaveFileToTemp(file, classAndMethodName, string.Empty, imageFormat);
        }
        
        public static void SaveFileToTemp(System.Windows.Media.Imaging.BitmapSource file, string classAndMethodName, string operation, ImageFormat imageFormat)
        {
            ConversionProcessProblemAnalyzer.SaveFileToTemp(file, classAndMethodName, operation, imageFormat);
        }

        /// <summary>
        /// Copies a file already written to disk rather than encoding an image; the short overload
        /// passes an empty operation.
        /// </summary>
        public static void CopyConvertedFileToTemp(string filePath, string classAndMethodName)
        {
            CopyConvertedFileToTemp(filePath, classAndMethodName, string.Empty);
        }

        public static void CopyConvertedFileToTemp(string filePath, string classAndMethodName, string operation)
        {
            ConversionProcessProblemAnalyzer.CopyConvertedFileToTemp(filePath, classAndMethodName, operation);
        }

        public static void SaveFileToTemp(GdPictureImagingWrapper file, string classAndMethodName)
        {
            SaveFileToTemp(file, classAndMethodName, string.Empty, ImageFormat.Png);
        }

        /// <summary>
        /// The wrapper is saved as PNG whatever format is passed.
        /// </summary>
        public static void SaveFileToTemp(GdPictureImagingWrapper file, string classAndMethodName, string operation, ImageFormat format)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled) return;
            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp, "GdPictureImagingWrapper");
                return;
            }

            try
            {
                file.SaveAsPng(AnalyzerHelper.PrepareFullFileName(classAndMethodName, "Png".ToLower(), operation));
            }
            catch (System.Exception ex)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp,
                    "GdPictureImagingWrapper", classAndMethodName, operation, ex.Message);
            }
        }
        
        public static void SaveFileToTemp(ITiffDocument file, string classAndMethodName)
        {
            SaveFileToTemp(file, classAndMethodName, string.Empty);
        }

        public static void SaveFileToTemp(ITiffDocument file, string classAndMethodName, string operation)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled) return;
            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp, "ITiffDocument");
                return;
            }

            try
            {
                // Takes the TIFF bytes from the document and saves them through the byte-array
                // path as TIFF. Because analyze mode is checked first, GetTiffBytes is not called
                // when diagnostics are off.
                ConversionProcessProblemAnalyzer.SaveFileToTemp(file.GetTiffBytes(), classAndMethodName, operation, ImageFormat.Tiff);
            }
            catch (System.Exception ex)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveFileToTemp,
                    "ITiffDocument", classAndMethodName, operation, ex.Message);
            }
        }

        /// <summary>
        /// Writes the stream's content as text under the given extension and leaves the stream
        /// where it was. The position is saved, the stream is rewound to the start, and the
        /// position is restored in finally even when reading or writing fails. The stream must
        /// support seeking and reading its position.
        /// </summary>
        public static void SaveStreamToTempFile(Stream stream, string classAndMethodName, string operation
            , string extension )
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled) return;
            if (stream == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveStreamToTempFile, "Stream");
                return;
            }

            var lastpos = stream.Position;
            stream.Seek(0, SeekOrigin.Begin);

            // The reader detects the encoding from a byte order mark and otherwise uses the
            // system's default ANSI code page. Its last argument leaves the stream open when the
            // reader is disposed, so the caller's stream stays usable.
            using (var reader = new StreamReader(stream, System.Text.Encoding.Default, true, 1024, true))
            {
                try
                {
                    // Reading starts at position 0, so the whole stream is saved whatever position
                    // the caller had it at.
                    var fileContent = reader.ReadToEnd();
                    File.WriteAllText(AnalyzerHelper.PrepareFullFileName(classAndMethodName, extension, operation), fileContent);
                }
                catch (System.Exception ex)
                {
                    AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerInServiceModule.SaveStreamToTempFile,
                        "Stream", classAndMethodName, operation, ex.Message);
                }
                finally
                {
                    stream.Position = lastpos;
                }
            }
        }
    }
}
