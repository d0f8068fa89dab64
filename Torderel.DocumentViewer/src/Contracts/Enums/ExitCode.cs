using System;

namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// This enum defines all possible return values of the commands that are executed on the document viewer after a button was pressed.
    /// </summary>
    [Flags]
    public enum ExitCode
    {
        /// <summary>
        ///  Success
        /// </summary>
        Success = 0x00,

        /// <summary>
        /// Error
        /// </summary>
        Error = 0x1
    }
}
