/*
 * Defines the trace op codes of the conversion process analyzer; one factory fixes every op code
 * part except the code number and the tags.
 */
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Contracts.RealTimeTracing.Modules.Viewer
{
    /// <summary>
    /// Real time tracing op codes for the viewer's conversion process analyzer
    /// </summary>
    public sealed class ConversionProcessAnalyzerModule : ViewerComponent
    {
        /// <summary>
        /// Its enum number becomes the module part of each op code here.
        /// </summary>
        private const Module MODULE = Module.ConversionProcessAnalyzer;

        private static OPCode Create( int code, OPCodeTags tags = OPCodeTags.None )
        {
            // Domain, 39, 1 and the module are the same for every code here, so SaveFileToTemp and
            // CopyConvertedFileToTemp differ only by 1 and 2; codes must stay unique within this
            // module.
            return new OPCode( OPDomain.UnitTest, 39, 1, (uint)MODULE, code, tags );
        }

        /// <summary>
        /// Saves the file to temporäre.
        /// </summary>
        public static readonly OPCode SaveFileToTemp = Create( 1 );

        /// <summary>
        /// Copies the converted file to temporäre.
        /// </summary>
        public static readonly OPCode CopyConvertedFileToTemp = Create( 2 );
    }
}
