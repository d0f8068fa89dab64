using System;

namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// This interface must be implemented by a module which loads pages via Http
    /// </summary>
    public interface IDocumentDownloader
    {
        /// <summary>
        /// Property to see, if the file is completly downloaded
        /// </summary>
        double DownloadProgress { get; }

        /// <summary>
        /// Event raised by the module when the file has been downloaded completely
        /// </summary>
        event EventHandler DownloadCompleted;
    }
}
