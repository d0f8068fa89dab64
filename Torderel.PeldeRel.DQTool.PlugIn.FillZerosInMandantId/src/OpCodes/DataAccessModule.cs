/*
 * Op codes of the DataAccess's and the entry point's recorder scopes.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes
{
    public sealed class DataAccessModule : PlugInFillZerosInMandantIdComponent
    {
        private const Module MODULE = Module.DataAccess;

        /// <summary>
        /// Codes count up from 1 within this module; the MODULE value keeps them apart from the
        /// IssueHandler codes that reuse the same numbers.
        /// </summary>
        public static readonly OPCode ReadDocuments = Create(1);
        public static readonly OPCode ReadReceipts = Create(2);
        public static readonly OPCode Execute = Create(3);

        /// <summary>
        /// Each code combines the Dms domain, the APPLICATION and COMPONENT constants, this
        /// module's value and the given number.
        /// </summary>
        private static OPCode Create(int code) => new OPCode(OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code);
    }
}
