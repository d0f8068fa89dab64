/*
 * Downloads a document from its URL into a local file in the background and reports progress and
 * completion; afterwards the file can be read from LocalPath.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Torderel.DocumentViewer.Model
{
    public class AsyncDocumentDownloader
    {
        private readonly Uri _fileUrl;

        public AsyncDocumentDownloader(Uri fileUrl, string localPath)
        {
            _fileUrl = fileUrl;
            LocalPath = localPath;
        }

        public event AsyncCompletedEventHandler DownloadCompleted;

        public event DownloadProgressChangedEventHandler ProgressChanged;

        public string LocalPath { get; }

        public bool IsDownloaded { get; private set; }

        public void BeginDownload()
        {
            var webClient = new WebClient();
            webClient.DownloadProgressChanged += (sender, args) => ProgressChanged?.Invoke(this, args);
            webClient.DownloadFileCompleted += (sender, args) =>
            {
                IsDownloaded = args.Error == null && !args.Cancelled;
                webClient.Dispose();
                DownloadCompleted?.Invoke(this, args);
            };
            webClient.DownloadFileAsync(_fileUrl, LocalPath);
        }

        public Stream GetFileStream()
        {
            return new FileStream(LocalPath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
