/*
 * Saves intermediate images and converted files of a conversion run into the analyzer temp folder
 * when analyze mode is on, and does nothing otherwise. The short overloads only fill in defaults,
 * an empty operation and the BMP format. They funnel into one worker per input kind: Bitmap, raw
 * bytes or an existing file path, with BitmapSource converted to a Bitmap first. Each worker
 * checks the mode flag, traces a null input and gets its target path from AnalyzerHelper. Every
 * exception is caught into a trace entry, so a failed dump never interrupts the conversion itself.
 */
#region

using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

#endregion

namespace Torderel.DocumentViewer.Utils.ProblemAnalyzer
{
    /// <summary>
    /// Gegeben einem Bild, das wir interpretieren wollen:
    /// 1) Speichert dieses Bild in die windows temp.
    /// 2) Erstellt im temp einen Ordner in dem unsere .bmp s abgelegt werden.
    /// 3) Seite des DigitalObject wird im Namen des .bmp angegeben.
    /// </summary>
    public static class ConversionProcessProblemAnalyzer
    {
        #region Bitmap

        public static void SaveFileToTemp(Bitmap file, string classAndMethodName) => SaveFileToTemp(file, classAndMethodName, string.Empty);

        public static void SaveFileToTemp(Bitmap file, string classAndMethodName, string operation) => SaveFileToTemp(file, classAndMethodName,
            operation, ImageFormat.Bmp);

        public static void SaveFileToTemp(Bitmap file, string classAndMethodName, string operation, ImageFormat imageFormat)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled)
            {
                return;
            }

            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerModule.SaveFileToTemp, "Bitmap");
                return;
            }

            try
            {
                // imageFormat both encodes the image and, through its ToString, supplies the file
                // extension.
                file.Save(AnalyzerHelper.PrepareFullFileName(classAndMethodName, imageFormat.ToString(), operation), imageFormat);
            }
            catch (Exception e)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerModule.SaveFileToTemp, "Bitmap", classAndMethodName,
                    operation, e.Message);
            }
        }

        #endregion

        #region BitmapSource

        public static void SaveFileToTemp(BitmapSource file, string classAndMethodName) => SaveFileToTemp(file, classAndMethodName, string.Empty);

        public static void SaveFileToTemp(BitmapSource file, string classAndMethodName, string operation) => SaveFileToTemp(file,
            classAndMethodName, operation, ImageFormat.Bmp);

        /// <summary>
        /// The ToBitmap conversion runs before the mode check in the Bitmap overload, so it happens
        /// even when analyze mode is off. A null source stays null and is traced under the label
        /// "Bitmap".
        /// </summary>
        public static void SaveFileToTemp(BitmapSource file, string classAndMethodName, string operation, ImageFormat imageFormat)
        {
            using (var bitmap = file?.ToBitmap())
            {
                SaveFileToTemp(bitmap, classAndMethodName, operation, imageFormat);
            }
        }

        #endregion

        #region byte[]

        public static void SaveFileToTemp(byte[] file, string classAndMethodName, ImageFormat imageFormat) => SaveFileToTemp(file,
            classAndMethodName, string.Empty, imageFormat);

        public static void SaveFileToTemp(byte[] file, string classAndMethodName, string operation, ImageFormat imageFormat)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled)
            {
                return;
            }

            if (file == null)
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerModule.SaveFileToTemp, "byte[]");
                return;
            }

            try
            {
                // The bytes are written unchanged; imageFormat only picks the extension, so the
                // data must already be in that format to open as such. CreateNew throws if the
                // path exists, for instance on a second dump with the same names in one
                // millisecond, and that exception ends in the catch below.
                using (var filestream = new FileStream(AnalyzerHelper.PrepareFullFileName(classAndMethodName, imageFormat.ToString(), operation), FileMode.CreateNew))
                {
                    filestream.Write(file, 0, file.Length);
                }
            }
            catch (Exception e)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerModule.SaveFileToTemp, "byte[]", classAndMethodName,
                    operation, e.Message);
            }
        }

        #endregion

        #region File Path

        public static void CopyConvertedFileToTemp(string filePath, string classAndMethodName) =>
            CopyConvertedFileToTemp(filePath, classAndMethodName, string.Empty);

        public static void CopyConvertedFileToTemp(string filePath, string classAndMethodName, string operation)
        {
            if (!AnalyzerHelper.IsAnalyzeModeEnabled)
            {
                return;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                AnalyzerHelper.WriteNotSuccessTraceScope(ConversionProcessProblemAnalyzerModule.CopyConvertedFileToTemp, "string");
                return;
            }

            try
            {
                // The extension is taken from the source without its dot, so "a.PDF" gives "PDF",
                // later lowercased to ".pdf". A source without an extension makes Substring(1)
                // throw on the empty string, which is caught and traced like a failed copy.
                // File.Copy also fails if the target already exists.
                File.Copy(filePath, AnalyzerHelper.PrepareFullFileName(classAndMethodName,
                    Path.GetExtension(filePath).Substring(1), operation));
            }
            catch (Exception e)
            {
                AnalyzerHelper.WriteExceptionTraceScope(ConversionProcessProblemAnalyzerModule.CopyConvertedFileToTemp, "string",
                    classAndMethodName, operation, e.Message);
            }
        }

        #endregion
    }
}
