/*
 * Declares the contract that scanner driver wrappers implement, plus FormatTyp, the output format
 * Acquire writes. Callers open a source by default, by name or by ScanSource, or let the user pick
 * one; they can then query feeder and duplex support and call Acquire. In the WIA implementation,
 * Acquire returns the same object that the ScanResult property exposes, and Close and Dispose
 * release the source.
 */
using PeldeRel.Extensions.Scanning.Processing.Diagnostics;
using System;
using System.Collections.Generic;

namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    /// <summary>
    /// List of formats which will be saved
    /// </summary>
    public enum FormatTyp
    {
        /// <summary>
        /// <code>TIFF</code>format
        /// </summary>
        TIFF,
        /// <summary>
        /// <code>PDF</code>format
        /// </summary>
        PDF
    }

    /// <summary>
    /// Interface containing all methods and properties which are necessary to work with scan drivers
    /// </summary>
    public interface IScanProcessing : IDisposable
    {
        /// <summary>
        /// Handle which was in use while opening a scan driver
        /// </summary>
        int Handle
        {
            get; set;
        }

        /// <summary>
        /// Opens any source
        /// </summary>
        /// <returns><code>TRUE</code> if a scan source could be opened else <code>FALSE</code></returns>
        bool Open();

        /// <summary>
        /// Opens a ScanSource by its name
        /// </summary>
        /// <param name="scanSourceName">Name of the scan source</param>
        bool Open(string scanSourceName);

        /// <summary>
        /// Opens a ScanSource by it's <code>Id</code> and <code>type</code>
        /// </summary>
        /// <param name="scanSource">ScanSource</param>
        bool Open(ScanSource scanSource);

        /// <summary>
        /// Closes the currently open ScanSource
        /// </summary>
        void Close();

        /// <summary>
        /// Returns <code>TRUE</code> if a scan source is already opened
        /// </summary>
        bool IsOpen
        {
            // The WIA implementation sets this from the outcome of opening and clears it in Close.
            get;
        }

        /// <summary>
        /// Opens a source selection window
        /// </summary>
        bool SelectSource();

        /// <summary>
        /// Currently selected scan source object / null, if not selected.
        /// </summary>
        ScanSource CurrentSource
        {
            // In the WIA implementation, each read re-syncs with the library's current source ID
            // and yields null when there is none.
            get;
        }

        /// <summary>
        /// Number of available scan sources
        /// </summary>
        int SourcesCount
        {
            // In the WIA implementation, GetSources walks 1-based indices up to this count.
            get;
        }

        /// <summary>
        /// Lists all available scan sources
        /// </summary>
        /// <returns>List of <code>IScanSource</code> with all available scan sources</returns>
        IList<ScanSource> GetSources();

        /// <summary>
        /// Returns <code>TRUE</code> if the currently open scan source supports a feeder
        /// </summary>
        bool FeederSupported
        {
            // In the WIA implementation this and DuplexAvailable are queried live from the library
            // on every read.
            get;
        }

        /// <summary>
        /// Returns <code>TRUE</code> if the currently open scan source supports duplex
        /// </summary>
        bool DuplexAvailable
        {
            get;
        }

        /// <summary>
        /// Starts the scan process with the provided parameters in <code>ScanProperties</code> instance
        /// </summary>
        ScanResult Acquire(ScanProperties scanProperties);

        /// <summary>
        /// Returns the result of the last scan process
        /// </summary>
        ScanResult ScanResult
        {
            // In the WIA implementation its code is Ok for WiaErrorNone or WiaErrorPaperEmpty and
            // Error otherwise, and it is set even when Acquire throws.
            get;
        }

        /// <summary>
        /// Starts the tracing of external and internal calls
        /// </summary>
        void EnableTracing(ITracerWrapper tracerWrapper, string logPathGdPictureTwain);
    }
}
