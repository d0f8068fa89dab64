/*
 * Declares the tracing operation codes for the KisBranchDataReader module. SetFilter through
 * GetIntValue are numbered 1 to 6 in declaration order and created once as static fields through
 * Create. Each number must stay unique within this module.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
    /// <summary>
    /// OpCodes of the implementation of KisBranchDataReader.
    /// </summary>
    public sealed class KisBranchDataReaderModule : SharedLayerDataProviderComponent
    {
        /// <summary>
        /// <see cref="F:Torderel.PeldeRel.Shared.Base.Data.OpCodes.SharedLayerDataProviderComponentModule.KisBranchDataReader"/>
        /// </summary>
        private const Module MODULE = Module.KisBranchDataReader;

        /// <summary>
        /// OPCode, Modul KisBranchDataReader
        /// </summary>
        public static readonly OPCode
            SetFilter = Create(1),
            GetCount = Create(2),
            GetFirst = Create(3),
            GetNext = Create(4),
            GetTextValue = Create(5),
            GetIntValue = Create(6);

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
