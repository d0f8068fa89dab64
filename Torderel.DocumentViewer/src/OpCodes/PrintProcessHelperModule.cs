/*
 * Supplies the print process helper module's single trace code, Print, built once at type
 * initialization by the private Create helper.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Specifies operational codes for the Print Process Helper module.
    /// </summary>
    public sealed class PrintProcessHelperModule : ViewerComponent
    {
        /// <summary>
        /// Represents the module of these operational codes.
        /// </summary>
        private const Module MODULE = Module.PrintProcessHelper;
        
        /// <summary>
        /// Creates an OPCode for DocumentViewer with a given code. 
        /// </summary>
        /// <param name="code">The code</param>
        /// <param name="tags">the code tag</param>
        /// <returns>The OPCode</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // The third argument is 1 in every ViewerComponent class shown and 2 in every
            // ServiceComponent class, so this class matches the other ViewerComponent classes.
            // Print is code 1 with no tags.
            return new OPCode(OPDomain.Software, 39, 1, (int) MODULE, code, tags);
        }

        /// <summary>
        /// document viewer OPCode
        /// </summary>
        public static readonly OPCode Print = Create(1);
    }
}
