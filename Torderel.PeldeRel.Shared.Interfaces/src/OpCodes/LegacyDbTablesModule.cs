/*
 * Trace codes of the LegacyDbTables module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Sealed, so unlike the LegacyArchiv modules no class can inherit its codes. All codes are
        /// in module LegacyDbTables (11), numbered 1 to 11.
        /// </summary>
        public sealed class LegacyDbTablesModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyDbTables, code, tags);
            }

            /// <summary>
            /// Code 1 goes to a member field. The constructor only comes second, at 2.
            /// </summary>
            public static readonly OPCode m_objBasicTools = Create(1);

            public static readonly OPCode CDbTablesConstructor = Create(2);

            /// <summary>
            /// Missing has code 3. It is one of the module's codes like the others, and a new code
            /// here would take 12.
            /// </summary>
            public static readonly OPCode Missing = Create(3);

            public static readonly OPCode GetTableNames = Create(4);

            public static readonly OPCode GetTableFields = Create(5);

            public static readonly OPCode GetFieldValues = Create(6);

            public static readonly OPCode AddEntriesToDDC = Create(7);

            public static readonly OPCode ReorgDokuNr = Create(8);

            public static readonly OPCode UpdateEntryToDDC = Create(9);

            public static readonly OPCode UpdateN_ARP_ORDNER = Create(10);

            /// <summary>
            /// GetArchiveNumbers has code 11, so in this module the last code number happens to
            /// equal the module number, 11.
            /// </summary>
            public static readonly OPCode GetArchiveNumbers = Create(11);
        }
    }
}
