/*
 * Trace codes of the LegacySql module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Defines the trace codes of the LegacySql module: 63 public static readonly OPCode fields
        /// numbered 1 to 63 with no gaps. Create makes each one once at type initialization, adding
        /// the shared DOMAIN, APPLICATION and COMPONENT values and Module.LegacySql to the number.
        /// Create, Fill and Get codes for tables are interleaved with member codes such as the
        /// m_str and m_b entries, so related names do not sit in one numeric range.
        /// </summary>
        public class LegacySqlModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Returns a new OPCode whose module part is Module.LegacySql. Tags default to
            /// OPCodeTags.None, and no field here passes any.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacySql, code, tags);
            }

            /// <summary>
            /// CreateN_KZL_NL takes 1. The first six Create codes take 1 to 6, and further Create
            /// codes resume at 44 with CreateN_AUFTRAG and run to 49.
            /// </summary>
            public static readonly OPCode CreateN_KZL_NL = Create(1);

            public static readonly OPCode CreateN_KZL_SACHGEBIET = Create(2);

            public static readonly OPCode CreateN_KZL_UNTERNEHMEN = Create(3);

            public static readonly OPCode CreateN_MANDANT = Create(4);

            public static readonly OPCode CreateN_MANDANT_GRUPPE = Create(5);

            public static readonly OPCode CreateN_MANDANT_KATEGORIE = Create(6);

            /// <summary>
            /// DeleteDMS_Table is 7 here and 31 in LegacyStammdatenModule. DeleteTable, a different
            /// name, is 57 in this class.
            /// </summary>
            public static readonly OPCode DeleteDMS_Table = Create(7);

            public static readonly OPCode m_strSTANDARD_UNTERNEHMEN = Create(8);

            public static readonly OPCode m_strSTANDARD_NL = Create(9);

            public static readonly OPCode m_strSTANDARD_KST = Create(10);

            public static readonly OPCode m_strSTANDARD_SACHGEBIET = Create(11);

            public static readonly OPCode m_strPHX_Uebernahmedatum_ab = Create(12);

            public static readonly OPCode m_strDMSModell = Create(13);

            public static readonly OPCode m_strFremdakten = Create(14);

            public static readonly OPCode FillN_KZL_SACHGEBIET = Create(15);

            public static readonly OPCode FillN_KZL_KST = Create(16);

            public static readonly OPCode FillN_PE_ART = Create(17);

            public static readonly OPCode GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ = Create(18);

            public static readonly OPCode GetPA_ART_BEZ_FROM_PREFIX = Create(19);

            public static readonly OPCode GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr = Create(20);

            public static readonly OPCode GetMitarbeiter_PNrFROM_Mitarbeiter_Langname = Create(21);

            /// <summary>
            /// The constructor code is 22, placed after the first block of Create, Fill and Get
            /// codes. Several other modules put their constructor code at 1.
            /// </summary>
            public static readonly OPCode CSqlConstructor = Create(22);

            public static readonly OPCode m_bFach = Create(23);

            public static readonly OPCode m_strStammdaten = Create(24);

            public static readonly OPCode m_strAblageMaskeDDMA = Create(25);

            public static readonly OPCode m_strTorderelModellVersion = Create(26);

            public static readonly OPCode m_strTorderelModellBuild = Create(27);

            public static readonly OPCode m_bFuBPostaus = Create(28);

            public static readonly OPCode m_bFuBPostein = Create(29);

            public static readonly OPCode GetPE_ART_BEZ_FROM_PREFIX = Create(30);

            public static readonly OPCode GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR = Create(31);

            public static readonly OPCode GetAUFTR_INFOS_FROM_AJ_AUFTR_NR = Create(32);

            public static readonly OPCode GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ = Create(33);

            public static readonly OPCode m_strph_MandantNr = Create(34);

            public static readonly OPCode m_strph_MandantId = Create(35);

            public static readonly OPCode m_strph_AuftragAjNr = Create(36);

            public static readonly OPCode m_strph_MandantBez = Create(37);

            public static readonly OPCode m_strph_AuftragBez = Create(38);

            public static readonly OPCode m_strCopyGerBezeichnung1 = Create(39);

            /// <summary>
            /// Missing is 40 here, while LegacyGlobalVarsModule uses 41 and LegacyStammdatenModule
            /// 17 for their own Missing. Each stays distinct through its module value.
            /// </summary>
            public static readonly OPCode Missing = Create(40);

            public static readonly OPCode Init = Create(41);

            public static readonly OPCode ConvToSQL = Create(42);

            public static readonly OPCode ConvFromSQL = Create(43);

            public static readonly OPCode CreateN_AUFTRAG = Create(44);

            public static readonly OPCode CreateN_KZL_KST = Create(45);

            public static readonly OPCode CreateN_PE_ART = Create(46);

            public static readonly OPCode CreateN_PA_ART = Create(47);

            public static readonly OPCode CreateN_PE_DOKUART = Create(48);

            public static readonly OPCode CreateN_PA_DOKUART = Create(49);

            public static readonly OPCode m_bPA_ReadOnly = Create(50);

            public static readonly OPCode m_bPA_Zentral = Create(51);

            public static readonly OPCode m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = Create(52);

            public static readonly OPCode m_bMITARBEITER_NAME_ZWEI_BLANKS = Create(53);

            /// <summary>
            /// m_strAktDDC is 54 here, while LegacyGlobalVarsModule has strAktDDC at 58; both the
            /// names and the modules differ.
            /// </summary>
            public static readonly OPCode m_strAktDDC = Create(54);

            public static readonly OPCode m_bRead_SYS_TORDEREL = Create(55);

            public static readonly OPCode objBasicTools = Create(56);

            public static readonly OPCode DeleteTable = Create(57);

            /// <summary>
            /// FillN_MANDANT, FillN_MANDANT_GRUPPE and FillN_MANDANT_KATEGORIE take 58 to 60.
            /// FillN_KZL_SACHGEBIET, FillN_KZL_KST and FillN_PE_ART sit earlier, at 15 to 17.
            /// </summary>
            public static readonly OPCode FillN_MANDANT = Create(58);

            public static readonly OPCode FillN_MANDANT_GRUPPE = Create(59);

            public static readonly OPCode FillN_MANDANT_KATEGORIE = Create(60);

            public static readonly OPCode FillN_AUFTRAG = Create(61);

            public static readonly OPCode FillN_KZL_UNTERNEHMEN = Create(62);

            /// <summary>
            /// FillN_KZL_NL is 63, the highest number. A new code appended here would take 64,
            /// keeping every number in the class unique.
            /// </summary>
            public static readonly OPCode FillN_KZL_NL = Create(63);
        }
    }
}
