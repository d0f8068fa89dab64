/*
 * Op-codes of the Fred client's user interactions timed by the PerfAnalyzer.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Fred.OpCodes
{
    public sealed class PerfAnalyzerModule : FredComponent
    {
        private const Module MODULE = Module.PerfAnalyzer;

        public static readonly OPCode Interaction = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
