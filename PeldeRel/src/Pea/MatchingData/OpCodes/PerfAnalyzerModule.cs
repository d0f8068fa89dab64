/*
 * Last level of the op-code chain: creates the PerfAnalyzer module's op codes from the constants
 * of every level above.
 */
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Pea.MatchingData.OpCodes
{
    public sealed class PerfAnalyzerModule : PeaComponent
    {
        #region Constants

        private const Module MODULE = Module.PerfAnalyzer;

        #endregion Constants

        #region Fields

        public static readonly OPCode Interaction = Create(1);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Passes domain, application, component, module and code in that order, so Create(1) gives
        /// Dms, 9, 17, 1 and 1 with default tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }

        #endregion Methods
    }
}
