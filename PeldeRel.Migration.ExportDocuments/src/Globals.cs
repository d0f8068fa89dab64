/*
 * Holds shared enums and constant messages for the export tool: frame type codes, the export or
 * migration mode, and fatal error texts that are logged directly.
 */
namespace PeldeRel.Migration.ExportDocuments
{
    /// <summary>
    /// Frame Types
    /// </summary>
    public enum FrameType
    {
        Standard = 0,
        Ole = 1,
        UserData = 2,
        Text = 3,
        Arrow = 4,
        Marker = 5,
        Bitmap = 6,
        Hyperlink = 7,
        Cold = 8,
        Stamp = 9,
        Security = 10,
        Overlay = 11,
        PageFrame = 12,
        Hit = 13,
        Redline = 14,
        /// <summary>
        /// Values are explicit, so adding members never shifts existing codes; 15 to 19 are not
        /// assigned.
        /// </summary>
        Line = 20
    }

    /// <summary>
    /// Export or migration
    /// </summary>
    internal enum ExportMode
    {
        /// <summary>
        /// As the zero value, Migration is what an uninitialised ExportMode field holds.
        /// </summary>
        Migration = 0,
        Export = 1
    }

    /// <summary>
    /// All fatal error reasons to be logged directly
    /// </summary>
    internal static class FatalErrorReasons
    {
        /// <summary>
        /// These are German message texts, and const values are compiled into every caller.
        /// </summary>
        public const string CoreserverNotAvailable = "Der TORDEREL DMS classic Coreserver ist nicht erreichbar.";

        public const string TooManyCanNotReadAnyRevisionErrors = "Es sind zu viele Fehler innerhalb eines Pakets aufgetreten.";
    }
}
