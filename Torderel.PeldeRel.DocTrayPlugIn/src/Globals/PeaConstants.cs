/*
 * Fixed strings used when handling Pea files: the DocTray database file name, the message content
 * key, the two analysis state markers and the plug-in id that requires specific document classes
 * for the login client. Document class descriptions sit in a nested class.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// A list of constant values used when working with Pea-Files.
    /// </summary>
    public static class PeaConstants
    {
        /// <summary>
        /// The filename for the DocTray Database in which Pea-Files reside.
        /// </summary>
        public const string DocTrayDatabaseName = "DOCTRAY.MDF";

        /// <summary>
        /// GUID used for message contends
        /// </summary>
        public const string MessageContentGuid = "GUID";

        /// <summary>
        /// Document waiting for analysis
        /// </summary>
        public const string DocumentWaitingForAnalysis = "waitforanalysis";

        /// <summary>
        /// No Ocr 
        /// </summary>
        public const string AnalysisErrorOccurred = "analysiserroroccurred";
        /// <summary>
        /// Defines the id of the plug-in that requires specific document classes for the login client.
        /// </summary>
        public const string ClientBasePlugIn = @"PeldeRel.Pea.ClientBase";

        /// <summary>
        /// Defines the description of appropriate document classes for the login client.
        /// </summary>
        public static class DocumentClassDescriptions
        {
            /// <summary>
            /// Verbatim description text for one document class, referenced as
            /// PeaConstants.DocumentClassDescriptions.EStBescheid.
            /// </summary>
            public const string EStBescheid = @"ESt-Bescheid"; 
        }
    }
}
