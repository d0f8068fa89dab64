/*
 * Defines two services-side codes for writing to a temporary file: 1 for saving a file and 2 for
 * saving a stream. A new code here should take number 3, so that no two codes share every OPCode
 * argument.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class ConversionProcessProblemAnalyzerInServiceModule : ServiceComponent
    {
        private new const Module MODULE = Module.ConversionProcessProblemAnalyzerInService;

        public static readonly OPCode SaveFileToTemp = Create(1);

        public static readonly OPCode SaveStreamToTempFile = Create(2);

        private new static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Services, (byte)MODULE, code, tags);
        }

    }
}
