using System;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// Event data for a rotated page
    /// </summary>
    public class PageRotatedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the rotated page.
        /// </summary>
        public IPage RotatedPage { get; set; }

        /// <summary>
        /// Gets or sets the rotation angle.
        /// </summary>
        public int RotationAngle { get; set; }
    }
}
