/*
 * Declares the tracing operation code for the LueDataProvider module: a single static OPCode,
 * number 1, built once through the private Create factory. A new code would take the next unused
 * number in this module.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
    /// <summary>
    /// OpCodes for implementation of LUE data providers.
    /// </summary>
    public sealed class LueDataProviderModule : SharedLayerDataProviderComponent
    {
        /// <summary>
        /// <see cref="!:SharedLayerDataProviderComponentModule.LueDataProvider"/>
        /// </summary>
        private const Module MODULE = Module.LueDataProvider;

        /// <summary>
        /// OPCode, Modul LueDataProvider
        /// </summary>
        public static readonly OPCode
            GetClientGuidsHavingPerformanceLawyer =
                Create(1);

        #region Internal

        /// <summary>
        /// Factory-Method
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Combines KapselID, SlChID and SlID with this module's number and the given code;
            // tags default to None.
            return new OPCode(KapselID, SlChID, SlID, (int)MODULE, code, tags);
        }
        #endregion
    }
}
