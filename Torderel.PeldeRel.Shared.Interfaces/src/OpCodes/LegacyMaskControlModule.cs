/*
 * Trace codes of the LegacyMaskControl module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Provides the trace codes of the LegacyMaskControl module, numbered 1 to 21 and built
        /// once by Create at type initialization. Two groups share the module. Codes without a
        /// CMask prefix take 1 to 9, and codes from CMaskConstructor on carry that prefix and take
        /// 10 to 21. Each group has its own Missing and SetActSapMask entry.
        /// </summary>
        public sealed class LegacyMaskControlModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Uses Module.LegacyMaskControl for every field, so both groups share one module value
            /// and differ only by number.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyMaskControl, code, tags);
            }

            public static readonly OPCode CMaskControlConstructor = Create(1);

            public static readonly OPCode m_objBasicTools = Create(2);

            public static readonly OPCode m_objFormatter = Create(3);

            public static readonly OPCode Missing = Create(4);

            public static readonly OPCode SetActSapMask = Create(5);

            public static readonly OPCode MaskControl = Create(6);

            public static readonly OPCode Clear_m_MaskControlValue = Create(7);

            public static readonly OPCode CheckBETREFF = Create(8);

            public static readonly OPCode HandleErledigerTopic = Create(9);

            public static readonly OPCode CMaskConstructor = Create(10);

            public static readonly OPCode CMask_m_objBasicTools = Create(11);

            public static readonly OPCode CMask_m_strUpdateMode = Create(12);

            public static readonly OPCode CMask_SetActSapMask = Create(13);

            public static readonly OPCode CMask_ClearActSapMask = Create(14);

            public static readonly OPCode CMask_ShowMultiIndexMask = Create(15);

            public static readonly OPCode CMask_GetIndexMaskChanges = Create(16);

            public static readonly OPCode CMask_SetIndexMask = Create(17);

            /// <summary>
            /// CMask_Missing is 18 while Missing is 4; both are distinct codes within this one
            /// module.
            /// </summary>
            public static readonly OPCode CMask_Missing = Create(18);

            public static readonly OPCode CMask_IsHiddenField = Create(19);

            public static readonly OPCode CMask_SetUpdateMode = Create(20);

            /// <summary>
            /// CMask_ShowMultiIndexMaskEx is 21, six numbers after CMask_ShowMultiIndexMask at 15,
            /// because numbers follow the order of the fields and not the likeness of their names.
            /// </summary>
            public static readonly OPCode CMask_ShowMultiIndexMaskEx = Create(21);
        }
    }
}
