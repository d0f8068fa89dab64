/*
 * Trace codes of the LegacyMandant module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Defines the trace codes of the LegacyMandant module, one public static readonly OPCode
        /// per name, numbered 1 to 36. Create fills in the parts common to the whole class,
        /// including the LegacyMandant module value, so each field states only its number. The
        /// fields are set once when the type initializes, and callers only read them.
        /// </summary>
        public sealed class LegacyMandantModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Passes APPLICATION, COMPONENT and Module.LegacyMandant as ints. Tags default to
            /// OPCodeTags.None, and no field overrides them.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyMandant, code, tags);
            }

            public static readonly OPCode CN_MANDANTConstructor = Create(1);

            public static readonly OPCode m_strTableName = Create(2);

            public static readonly OPCode m_strMANDANT_NR = Create(3);

            public static readonly OPCode m_strMANDANT_ACL = Create(4);

            public static readonly OPCode m_strMANDANT_BEZ = Create(5);

            public static readonly OPCode m_strMANDANT_GRUPPE = Create(6);

            public static readonly OPCode m_strMANDANT_ID = Create(7);

            public static readonly OPCode m_strMANDANT_KATEGORIE = Create(8);

            public static readonly OPCode m_strMANDANT_ORT = Create(9);

            public static readonly OPCode m_strMANDANT_PLZ = Create(10);

            public static readonly OPCode m_strMANDANT_STEUER = Create(11);

            public static readonly OPCode m_strMANDANT_STR = Create(12);

            public static readonly OPCode m_strMANDANT_VERANTW = Create(13);

            public static readonly OPCode m_strMANDANT_V_ABSCHLUSS = Create(14);

            public static readonly OPCode m_strMANDANT_V_FIBU = Create(15);

            public static readonly OPCode m_strMANDANT_V_LOHN = Create(16);

            public static readonly OPCode m_strMANDANT_V_STEUERN = Create(17);

            public static readonly OPCode m_strMANDANT_STATUS = Create(18);

            /// <summary>
            /// m_strSYSTIMESTAMP is 19 here, 5 in LegacyMandantGruppeModule and 3 in
            /// LegacyMandantKategorieModule. Each is a separate OPCode, so a caller must take it
            /// from the module class whose operation it records.
            /// </summary>
            public static readonly OPCode m_strSYSTIMESTAMP = Create(19);

            public static readonly OPCode m_strMANDANT_NL = Create(20);

            public static readonly OPCode m_strMANDANT_UNTERNEHMEN = Create(21);

            public static readonly OPCode m_strKZL_UNT_ID = Create(22);

            public static readonly OPCode m_strKZL_UNT_NR = Create(23);

            public static readonly OPCode m_strKZL_NL_ID = Create(24);

            public static readonly OPCode m_strKZL_NL_NR = Create(25);

            public static readonly OPCode m_strKZL_SG_ID = Create(26);

            public static readonly OPCode m_strKZL_SG_NR = Create(27);

            public static readonly OPCode m_strKZL_SG_BEZ = Create(28);

            public static readonly OPCode m_strMANDANT_PARTNER_ID = Create(29);

            public static readonly OPCode m_strMANDANT_PARTNER_NR = Create(30);

            public static readonly OPCode m_strMANDANT_PARTNER_NAME = Create(31);

            public static readonly OPCode m_strMANDANT_V_STE_BER = Create(32);

            public static readonly OPCode m_strMANDANT_FAX = Create(33);

            public static readonly OPCode m_strMANDANT_EMAIL = Create(34);

            public static readonly OPCode m_strMANDANT_GUID = Create(35);

            /// <summary>
            /// Clear is 36, after all the member codes. In LegacyMandantGruppeModule and
            /// LegacyMandantKategorieModule, Clear is likewise the last number, 6 and 5. A new code
            /// added here would take 37.
            /// </summary>
            public static readonly OPCode Clear = Create(36);
        }
    }
}
