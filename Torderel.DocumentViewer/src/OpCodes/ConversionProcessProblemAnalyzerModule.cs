/*
 * Declares the operation codes for module 30 of the services component. The enum also has
 * ConversionProcessProblemAnalyzerInService at 29, so choosing the wrong member would file these
 * events under a different module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ConversionProcessProblemAnalyzerModule : ServiceComponent
    {
        private const Module MODULE = Module.ConversionProcessProblemAnalyzer;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)Application.DokViewer, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode SaveFileToTemp = Create(1);
        public static readonly OPCode CopyConvertedFileToTemp = Create(2);
    }
}
