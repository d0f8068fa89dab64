/*
 * Shows images that need no conversion by reading their raw bytes and passing them to SetImages.
 * LoadPageContent picks a source from FileDefinition: a local file, a pack component resource, a
 * web URL or an input stream. Each loader runs under TryCatchHelper, whose error action traces the
 * failure, raises FileError and marks the page loaded. Every successful loader ends in
 * OnCreateImageCompleted, which builds the thumbnail at once and hands SetImages a delegate for
 * the full image at RequestedDpi.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Net;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Model.Pages
{
    /// <summary>
    /// Bitmap page. It can be used to display bitmaps with no need for conversion.
    /// </summary>
    public class BitmapPage : PageBase
    {
        private FileDefinition FileDefinition { get; }

        public event EventHandler FileError;

        public BitmapPage(Action<IPage, int> pageRotationCallback, FileDefinition fileDefinition, int requestedDpi) : base(
            pageRotationCallback, requestedDpi)
        {
            FileDefinition = fileDefinition;
        }

        protected override void LoadPageContent()
        {
            // The trace names the URL, or the file name when there is no URL.
            var errorAction = new Action<Exception>((e) =>
            {
                using (var scope =
                                 new DispatchedTraceScope(OpCodes.BitmapPageModule.LoadPageContent, $"Can\'t create bitmap from url:\'{(FileDefinition.FileUrl == null ? FileDefinition.FileName : FileDefinition.FileUrl.OriginalString)}\'"))
                {
                    scope.TraceError(e);
                }
                InvokeFileErrorEvent();
            });

            // A missing FileDefinition completes with null bytes instead of raising FileError.
            if (FileDefinition == null)
            {
                OnCreateImageCompleted(null);
                return;
            }

            // The order matters: FileSourceType.Filesystem wins over everything, then a URL containing
            // ";component" (matched case-insensitively) is read as an application resource, and
            // any other URL goes to the web loader.
            if (FileDefinition.FileUrl != null)
            {
                if (FileDefinition.FileSourceType == FileSourceType.Filesystem)
                {
                    TryCatchHelper.TryCatch(LoadFromFile, errorAction);
                    return;
                }

                if (FileDefinition.FileUrl.OriginalString.ToLower().Contains(";component"))
                {
                    TryCatchHelper.TryCatch(LoadFromComponentStream, errorAction);
                    return;
                }

                TryCatchHelper.TryCatch(LoadFromWeb, errorAction);
            }
            else
            {
                if (FileDefinition.InputStream != null)
                {
                    TryCatchHelper.TryCatch(LoadFromStream, errorAction);
                    return;
                }

                // Neither a URL nor a stream goes straight to the error path.
                errorAction(new InvalidDataException(
                    "Both FileUrl and InputStream are not set on FileDefinition"));
            }
        }

        private void InvokeFileErrorEvent()
        {
            FileError?.Invoke(this, new EventArgs());
            // Marking the page loaded keeps a failed page from staying in the loading state.
            IsLoaded = true;
        }

        private void OnCreateImageCompleted(byte[] imageBytes)
        {
            // The thumbnail is built now, while the full image is built only when the delegate is
            // invoked.
            var thumbnail = imageBytes.ToBitmapSource(128, BitmapCreateOptions.None);
            SetImages(() => imageBytes.ToBitmapSourceWithDpi(RequestedDpi), thumbnail, imageBytes.GetImageSize());
        }

        private void LoadFromFile()
        {
            OnCreateImageCompleted(File.ReadAllBytes(FileDefinition.FileUrl.OriginalString));
        }

        private void LoadFromComponentStream()
        {
            StreamResourceInfo resourceStream = Application.GetResourceStream(FileDefinition.FileUrl);
            // When GetResourceStream finds no resource it returns null, and then neither the image
            // nor the error path runs.
            if (resourceStream != null)
            {
                using (var stream = resourceStream.Stream)
                {
                    OnCreateImageCompleted(ReadCompleteStream(stream));
                }
            }
        }

        private static byte[] ReadCompleteStream(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private void LoadFromWeb()
        {
            using (var client = new WebClient())
            // OpenRead blocks until the response starts, and the whole body is then read into
            // memory.
            using (Stream inputStream = client.OpenRead(FileDefinition.FileUrl))
            {
                OnCreateImageCompleted(ReadCompleteStream(inputStream));
            }
        }

        private void LoadFromStream()
        {
            // Rewinding lets a stream that was already read be read in full again; this requires a
            // seekable stream.
            FileDefinition.InputStream.Position = 0;
            OnCreateImageCompleted(ReadCompleteStream(FileDefinition.InputStream));
        }
    }
}
