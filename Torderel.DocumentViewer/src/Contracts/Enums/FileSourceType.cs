using System;

namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Defines values of origins of files
    /// </summary>
    public enum FileSourceType
    {
        /// <summary>
        /// File has been retrieved through a network connection
        /// </summary>
        [Obsolete( "Use Filesystem and specify a path to a local file instead. This option will be deleted in future Versions." )]
        Url = 0,

        /// <summary>
        /// File has been retrieved through a call to the filesystem or any other means of file retrieval supported by the .NET framework <see cref="System.IO.File"/>
        /// </summary>
        Filesystem,

        /// <summary>
        /// File has been retrieved as a stream
        /// </summary>
        Stream,
    }
}
