/*
 * Defines the op codes of the converting engine page through one factory that varies only code and
 * tags.
 */
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Contracts.RealTimeTracing.Modules.Viewer
{
    /// <summary>
    /// Realtime tracing module for the viewer converting page
    /// </summary>
    public sealed class ConvertingEnginePageModule : ViewerComponent
    {
        private const Module MODULE = Module.ConvertingEnginePage;

        private static OPCode Create( int code, OPCodeTags tags = OPCodeTags.None )
        {
            // Convert gets code 1 with this module's number and the same fixed parts as the other
            // viewer modules.
            return new OPCode( OPDomain.UnitTest, 39, 1, (uint)MODULE, code, tags );
        }

        /// <summary>
        /// The convert
        /// </summary>
        public static readonly OPCode Convert = Create( 1 );
    }
}
