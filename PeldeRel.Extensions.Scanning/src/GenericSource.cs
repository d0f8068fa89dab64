/*
 * Holds the string constants the module shares: resource keys for localized texts and the trace
 * categories that every class passes to the tracer.
 */
namespace PeldeRel.Extensions.Scanning
{
    using Torderel.Framework.Diagnostics;

    /// <summary>
    /// Keys of the localized resources.
    /// </summary>
    internal class LR
    {
        /// <summary>
        /// Each value is a key for the localized resources, so its text must match the resource
        /// entry exactly; only the constant name is free.
        /// </summary>
        internal const string strScannerAvailable = "ScannerAvailable";

        internal const string strNoScanningDriverSelected = "NoScanningDriverSelected";

        internal const string strEsWurdeKeinScannerAusgewählt = "EsWurdeKeinScannerAusgewählt";

        internal const string strScanningDriver = "ScanningDriver";

        internal const string strTwainNotOpenable = "TwainNotOpenable";

        internal const string strScanExceptionTitle = "ScanExceptionTitle";

        internal const string strScanTitle = "ScanTitle";

        internal const string strPathInvalid = "PathInvalid";

		/// <summary>
		/// Prevents a default instance of the <see cref="LR"/> class from being
		/// created.
		/// </summary>
		private LR()
        {
        }
    }

    /// <summary>
    /// Class that will provide the namespace for the Tracer.
    /// </summary>
    internal sealed class Namespace
    {
        /// <summary>
        /// Evaluates to the namespace name, which Scanning also uses as the name of its resource
        /// data handler.
        /// </summary>
        public readonly static string TraceCategory = typeof(Namespace).Namespace;

        /// <summary>
        /// Must stay below TraceCategory because static initializers run in textual order; its
        /// value is the namespace plus ".Processing" and gates the debug log file of the scan
        /// processing.
        /// </summary>
        public readonly static string TraceCategoryScanProcessing = TraceCategory + ".Processing";
    }
}
