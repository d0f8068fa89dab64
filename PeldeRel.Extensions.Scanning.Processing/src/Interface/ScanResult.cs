/*
 * Carries the outcome of an acquisition: the produced file paths, whether anything was scanned,
 * and a result code with a message. ScannedFiles never returns null, and Clear returns the object
 * to an empty, Ok state for reuse.
 */
using System.Collections.Generic;

namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    /// <summary>
    /// Scan result class
    /// </summary>
    public class ScanResult
    {

        /// <summary>
        ///  IList of scanned files.
        /// </summary>
        private IList<string> scannedFiles;

        /// <summary>
        /// Gets the scanned files.
        /// </summary>
        /// <value>
        /// The scanned files.
        /// </value>
        public IList<string> ScannedFiles
        {
            get
            {
                // The first read creates an empty list, so callers can add to it without a null
                // check.
                if (this.scannedFiles == null)
                {
                    this.scannedFiles = new List<string>();
                }
                return scannedFiles;
            }
            private set
            {
                scannedFiles = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [has document scanned].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [has document scanned] [the specified has document scanned]; otherwise, <c>false</c> .
        /// </value>
        public bool HasDocumentScanned
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the result code.
        /// </summary>
        /// <value>
        /// The result code.
        /// </value>
        public ScanResultCode ResultCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the result message.
        /// </summary>
        /// <value>
        /// The result message.
        /// </value>
        public string ResultMessage
        {
            get;
            set;
        }



        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.HasDocumentScanned = false;
            this.ResultCode = ScanResultCode.Ok;
            this.ResultMessage = string.Empty;
            // Drops the list instead of emptying it: a list reference taken earlier keeps its
            // entries, and the next read of ScannedFiles yields a new empty list.
            this.scannedFiles = null;
        }
    }
}
