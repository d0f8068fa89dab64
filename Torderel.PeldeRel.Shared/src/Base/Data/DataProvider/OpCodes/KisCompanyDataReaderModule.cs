/*
 * Declares the tracing operation codes for the KisCompanyDataReader module, numbered 1 to 5
 * starting with GetCount because this module has no SetFilter. GetCount is therefore 1 here but 2
 * in the sibling reader modules, so equal names across modules do not imply equal numbers.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
    /// <summary>
    /// OpCodes of KisCompanyDataReader
    /// </summary>
    public sealed class KisCompanyDataReaderModule : SharedLayerDataProviderComponent
    {
        /// <summary>
        /// <see cref="F:Torderel.PeldeRel.Shared.Base.Data.OpCodes.SharedLayerDataProviderComponentModule.KisCompanyDataReader"/>
        /// </summary>
        private const Module MODULE = Module.KisCompanyDataReader;
        
        /// <summary>
        /// OPCode, Modul KisCompanyDataReader
        /// </summary>
        public static readonly OPCode GetCount = Create(1),
                                      GetFirst = Create(2),
                                      GetNext = Create(3),
                                      GetTextValue = Create(4),
                                      GetIntValue = Create(5);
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
