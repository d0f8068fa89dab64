/*
 * Declares the tracing operation codes for the KisCostCentreDataReader module. SetFilter,
 * GetCount, GetFirst, GetNext, GetTextValue and GetIntValue are numbered 1 to 6 in that order and
 * built once through Create. Renumbering a field changes the code it produces.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
    /// <summary>
    /// OpCodes implementation of KisCostCentreDataReader
    /// </summary>
    public sealed class KisCostCentreDataReaderModule : SharedLayerDataProviderComponent
    {
        /// <summary>
        /// <see cref="F:Torderel.PeldeRel.Shared.Base.Data.OpCodes.SharedLayerDataProviderComponentModule.KisCostCentreDataReader"/>
        /// </summary>
        private const Module MODULE = Module.KisCostCentreDataReader;

        /// <summary>
        /// OPCode, Modul KisCostCentreDataReader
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
            // Builds the code from KapselID, SlChID, SlID, this module's number and the given
            // code; tags default to None.
            return new OPCode(KapselID, SlChID, SlID, (int)MODULE, code, tags);
        }
        #endregion
    }
}
