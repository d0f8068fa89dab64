/*
 * Forms the final layer for the PerfAnalyzer module. Create combines the inherited domain,
 * application and component constants with this module and a per-operation number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Pea.OpCodes
{
    /// <summary>
    /// Operation-Codes des PerfAnalyzers
    /// </summary>
    public sealed class PerfAnalyzerModule : PeaComponent
    {
        private const Module MODULE = Module.PerfAnalyzer;

        /// <summary>
        /// Interaktion
        /// </summary>
        public static readonly OPCode Interaction = Create(1);

        /// <summary>
        /// Tags default to 0, so Interaction carries no tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
