/*
 * Declares the tracing operation codes for the KisSubjectGroupDataReader module. SetFilter through
 * GetIntValue are numbered 1 to 6 in declaration order, each built once as a static field through
 * Create. The module constant is part of every code, so equal names in other reader modules still
 * give distinct codes.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
    /// <summary>
    /// OpCodes of implementation of KisSubjectGroupDataReader.
    /// </summary>
    public sealed class KisSubjectGroupDataReaderModule : SharedLayerDataProviderComponent
    {
        /// <summary>
        /// <see cref="F:Torderel.PeldeRel.Shared.Base.Data.OpCodes.SharedLayerDataProviderComponentModule.KisSubjectGroupDataReader"/>
        /// </summary>
        private const Module MODULE = Module.KisSubjectGroupDataReader;

        /// <summary>
        /// OPCode, Modul KisSubjectGroupDataReader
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
