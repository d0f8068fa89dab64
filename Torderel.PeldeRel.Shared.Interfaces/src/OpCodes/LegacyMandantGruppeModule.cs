/*
 * Trace codes of the LegacyMandantGruppe module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Lists the LegacyMandantGruppe trace codes, numbered 1 to 6. Create builds each one once
        /// from the shared prefix values, the LegacyMandantGruppe module value and the number.
        /// </summary>
        public class LegacyMandantGruppeModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyMandantGruppe, code, tags);
            }

            public static readonly OPCode CN_MANDANT_GRUPPEConstructor = Create(1);

            /// <summary>
            /// m_strTableName is 2 here and also 2 in LegacyMandantModule. Only the module value
            /// that each class's Create passes tells the two codes apart.
            /// </summary>
            public static readonly OPCode m_strTableName = Create(2);

            public static readonly OPCode m_strMANDANT_GRUPPE_ACL = Create(3);

            public static readonly OPCode m_strMANDANT_GRUPPE = Create(4);

            public static readonly OPCode m_strSYSTIMESTAMP = Create(5);

            public static readonly OPCode Clear = Create(6);
        }
    }
}
