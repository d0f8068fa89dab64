/*
 * Trace codes of the LegacyArchiv module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// The class is not sealed, so Recorder.OpCodes.LegacyArchivModule derives from it and
        /// reaches these fields by inheritance. All codes here are in module LegacyArchiv (10),
        /// numbered 1 to 63.
        /// </summary>
        public class LegacyArchivModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Create is private, so a derived class can read the fields but cannot mint new codes
            /// in this module through it. Create reads only constants, so the order in which the
            /// static fields initialise does not matter.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacyArchiv, code, tags);
            }

            /// <summary>
            /// Code 1 goes to the constructor. The codes that follow, from 2, are each named after
            /// one member.
            /// </summary>
            public static readonly OPCode CI_ARCHIVConstructor = Create(1);

            public static readonly OPCode m_strTableName = Create(2);

            public static readonly OPCode m_strXHDOC = Create(3);

            public static readonly OPCode m_strXXUSER = Create(4);

            public static readonly OPCode m_strXXLEVEL = Create(5);

            public static readonly OPCode m_strXXFLAGS = Create(6);

            public static readonly OPCode m_strALTDOKUMENT_CHECK = Create(7);

            public static readonly OPCode m_strARP_BEREICH_BEZ = Create(8);

            /// <summary>
            /// The PA_ codes run from 9 to 14, and the PE_ codes follow from 15 to 21. The numbers
            /// follow the listing order, not any grouping by name.
            /// </summary>
            public static readonly OPCode m_strPA_CHECK = Create(9);

            public static readonly OPCode m_strPA_DATUM = Create(10);

            public static readonly OPCode m_strPA_DOKUART_BEZ = Create(11);

            public static readonly OPCode m_strPA_EMPFAENGER_BEZ = Create(12);

            public static readonly OPCode m_strPA_FUB_CALL = Create(13);

            public static readonly OPCode m_strPA_FUB_CALLED = Create(14);

            public static readonly OPCode m_strPE_ABSENDER_BEZ = Create(15);

            public static readonly OPCode m_strPE_ART_BEZ = Create(16);

            public static readonly OPCode m_strPE_CHECK = Create(17);

            public static readonly OPCode m_strPE_DATUM = Create(18);

            public static readonly OPCode m_strPE_DOKUART_BEZ = Create(19);

            public static readonly OPCode m_strPE_FUB_CALL = Create(20);

            public static readonly OPCode m_strPE_FUB_CALLED = Create(21);

            /// <summary>
            /// The three OBJEKT groups each take a BEZ code and then an ID code, so they fill 22 to
            /// 27 in pairs.
            /// </summary>
            public static readonly OPCode m_strOBJEKT_01_BEZ = Create(22);

            public static readonly OPCode m_strOBJEKT_01_ID = Create(23);

            public static readonly OPCode m_strOBJEKT_02_BEZ = Create(24);

            public static readonly OPCode m_strOBJEKT_02_ID = Create(25);

            public static readonly OPCode m_strOBJEKT_03_BEZ = Create(26);

            public static readonly OPCode m_strOBJEKT_03_ID = Create(27);

            /// <summary>
            /// m_strPA_ART_BEZ takes 28, well apart from the other PA_ codes at 9 to 14. A name's
            /// place in the list, not its prefix, decides its number.
            /// </summary>
            public static readonly OPCode m_strPA_ART_BEZ = Create(28);

            /// <summary>
            /// The FRIST_DATUM code is 29, but FRIST_CHECK is 56. Related names do not have
            /// adjacent numbers.
            /// </summary>
            public static readonly OPCode m_strFRIST_DATUM = Create(29);

            public static readonly OPCode m_strHANDAKTE_CHECK = Create(30);

            public static readonly OPCode m_strIMPORT_FILES = Create(31);

            public static readonly OPCode m_strKENNTNIS_BEZ = Create(32);

            public static readonly OPCode m_strKZL_KST_BEZ = Create(33);

            public static readonly OPCode m_strKZL_NL_BEZ = Create(34);

            public static readonly OPCode m_strKZL_SACHGEBIET_BEZ = Create(35);

            public static readonly OPCode m_strARP_FACH_BEZ = Create(36);

            public static readonly OPCode m_strARP_ORDNER_BEZ = Create(37);

            public static readonly OPCode m_strARP_REGISTER_BEZ = Create(38);

            public static readonly OPCode m_strAUFTRAG_AJ_NR = Create(39);

            public static readonly OPCode m_strAUFTRAG_BEZ = Create(40);

            public static readonly OPCode m_strAUFTRAG_VERANTW = Create(41);

            public static readonly OPCode m_strAUSWERTUNG_BEZ = Create(42);

            public static readonly OPCode m_strAUSWERTUNG_NR = Create(43);

            public static readonly OPCode m_strAUTOR_BEZ = Create(44);

            public static readonly OPCode m_strBEMERKUNG = Create(45);

            public static readonly OPCode m_strBEST_PRACTICE = Create(46);

            public static readonly OPCode m_strBETREFF = Create(47);

            public static readonly OPCode m_strTORDEREL_ANWENDUNG = Create(48);

            public static readonly OPCode m_strDOKU_DATUM = Create(49);

            public static readonly OPCode m_strDOKU_NR = Create(50);

            public static readonly OPCode m_strDOKU_STATUS = Create(51);

            public static readonly OPCode m_strERLEDIGUNG_BEZ = Create(52);

            public static readonly OPCode m_strERSTELL_DATUM = Create(53);

            public static readonly OPCode m_strERSTELL_ZEIT = Create(54);

            public static readonly OPCode m_strERSTELLER_BEZ = Create(55);

            /// <summary>
            /// The numbers are written out as literals, so reordering or removing a line never
            /// renumbers the others. Two fields given the same literal would produce identical
            /// codes.
            /// </summary>
            public static readonly OPCode m_strFRIST_CHECK = Create(56);

            public static readonly OPCode m_strKZL_UNTERNEHMEN_BEZ = Create(57);

            public static readonly OPCode m_strKRANKENKASSE_BEZ = Create(58);

            public static readonly OPCode m_strMANDANT_BEZ = Create(59);

            public static readonly OPCode m_strMANDANT_GRUPPE = Create(60);

            public static readonly OPCode m_strMANDANT_ID = Create(61);

            public static readonly OPCode m_strMANDANT_KATEGORIE = Create(62);

            /// <summary>
            /// Code 63 is the last in this module; a new code here would take 64. The list
            /// continues in LegacyArchivModule2, under module LegacyArchiv2 (35), starting again
            /// from 1.
            /// </summary>
            public static readonly OPCode m_strMANDANT_NR = Create(63);
        }
    }
}
