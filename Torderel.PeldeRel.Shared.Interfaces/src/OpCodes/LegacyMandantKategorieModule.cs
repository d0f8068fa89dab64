/*
 * Trace codes of the LegacyMandantKategorie module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Lists the LegacyMandantKategorie trace codes, numbered 1 to 5. Create builds each one
        /// once from this module's value and the number, with tags left at OPCodeTags.None.
        /// </summary>
        public sealed class LegacyMandantKategorieModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyMandantKategorie, code, tags);
            }

            public static readonly OPCode m_strTableName = Create(1);

            public static readonly OPCode m_strMANDANT_KATEGORIE = Create(2);

            public static readonly OPCode m_strSYSTIMESTAMP = Create(3);

            /// <summary>
            /// The constructor code is 4 here, after three member codes, whereas the constructor
            /// codes of LegacyMandantModule and LegacyMandantGruppeModule are 1.
            /// </summary>
            public static readonly OPCode CN_MANDANT_KATEGORIEConstructor = Create(4);

            public static readonly OPCode Clear = Create(5);
        }
    }
}
