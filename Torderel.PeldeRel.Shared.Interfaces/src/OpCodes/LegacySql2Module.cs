/*
 * Trace codes of the LegacySql2 module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        /// <summary>
        /// Declares the trace codes of the LegacySql2 module as public static readonly OPCode
        /// fields numbered 1 to 56. Create supplies the DOMAIN, APPLICATION and COMPONENT values
        /// and Module.LegacySql2, so a field's number is all that sets it apart inside the class.
        /// The names fall into Insert, Update, Verify, Fill and Get families for the same tables.
        /// Numbering follows field order, though, so one family's numbers are mostly not
        /// contiguous. The fields are built once at type initialization.
        /// </summary>
        public class LegacySql2Module : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Casts APPLICATION, COMPONENT and the module value to int before handing them to the
            /// OPCode constructor. The tags parameter is never given here, so each code carries
            /// OPCodeTags.None.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.LegacySql2, code, tags);
            }

            /// <summary>
            /// InsertN_MANDANT_KATEGORIE is 1, whereas InsertN_MANDANT and InsertN_MANDANT_GRUPPE
            /// come much later at 46 and 47, since numbers track field order.
            /// </summary>
            public static readonly OPCode InsertN_MANDANT_KATEGORIE = Create(1);

            public static readonly OPCode InsertN_AUFTRAG = Create(2);

            public static readonly OPCode InsertN_KZL_UNTERNEHMEN = Create(3);

            public static readonly OPCode InsertN_KZL_SACHGEBIET = Create(4);

            public static readonly OPCode InsertN_KZL_NL = Create(5);

            public static readonly OPCode InsertN_PE_ART = Create(6);

            public static readonly OPCode InsertN_KZL_KST = Create(7);

            public static readonly OPCode ReadSYS_BEREICHE = Create(8);

            public static readonly OPCode ReadSYS_TORDERELInfos = Create(9);

            /// <summary>
            /// UpdateN_AUFTRAG is 10, so for N_AUFTRAG the Insert, Update and Verify codes are 2,
            /// 10 and 16.
            /// </summary>
            public static readonly OPCode UpdateN_AUFTRAG = Create(10);

            public static readonly OPCode UpdateN_KZL_KST = Create(11);

            public static readonly OPCode UpdateN_PE_ART = Create(12);

            public static readonly OPCode UpdateN_KZL_NL = Create(13);

            public static readonly OPCode UpdateN_KZL_SACHGEBIET = Create(14);

            public static readonly OPCode UpdateN_KZL_UNTERNEHMEN = Create(15);

            public static readonly OPCode VerifyN_AUFTRAG = Create(16);

            public static readonly OPCode VerifyN_KZL_UNTERNEHMEN = Create(17);

            public static readonly OPCode VerifyN_KZL_SACHGEBIET = Create(18);

            public static readonly OPCode VerifyN_KZL_NL = Create(19);

            public static readonly OPCode VerifyN_KZL_KST = Create(20);

            public static readonly OPCode VerifyN_PE_ART = Create(21);

            /// <summary>
            /// GetGetMdtInfosFromBez takes 22 and GetGetMdtInfosFromNr takes 44, so the two lookups
            /// have separate codes.
            /// </summary>
            public static readonly OPCode GetGetMdtInfosFromBez = Create(22);

            public static readonly OPCode FillN_PA_ART = Create(23);

            public static readonly OPCode FillN_PA_DOKUART = Create(24);

            public static readonly OPCode FillN_PE_DOKUART = Create(25);

            public static readonly OPCode InsertN_PA_ART = Create(26);

            public static readonly OPCode InsertN_PA_DOKUART = Create(27);

            public static readonly OPCode InsertN_PE_DOKUART = Create(28);

            public static readonly OPCode UpdateN_PA_ART = Create(29);

            public static readonly OPCode UpdateN_PA_DOKUART = Create(30);

            public static readonly OPCode UpdateN_PE_DOKUART = Create(31);

            public static readonly OPCode VerifyN_PA_ART = Create(32);

            public static readonly OPCode VerifyN_PA_DOKUART = Create(33);

            public static readonly OPCode VerifyN_PE_DOKUART = Create(34);

            public static readonly OPCode GetRAInfosFromRA_AKTEN_NR = Create(35);

            public static readonly OPCode GetRAInfosFromRA_PROJEKT_NR = Create(36);

            /// <summary>
            /// GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX is 37 here, while GetAUFTR_INFOS_FROM_AJ_AUFTR_NR
            /// is 32 in LegacySqlModule. They are distinct OPCodes because the module values
            /// differ.
            /// </summary>
            public static readonly OPCode GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX = Create(37);

            /// <summary>
            /// FillN_ABS_EMPF through VerifyN_ABS_EMPF take 38 to 41. This is the one family here
            /// whose Fill, Insert, Update and Verify codes are consecutive; for N_PA_ART, for
            /// instance, they are 23, 26, 29 and 32.
            /// </summary>
            public static readonly OPCode FillN_ABS_EMPF = Create(38);

            public static readonly OPCode InsertN_ABS_EMPF = Create(39);

            public static readonly OPCode UpdateN_ABS_EMPF = Create(40);

            public static readonly OPCode VerifyN_ABS_EMPF = Create(41);

            public static readonly OPCode GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR = Create(42);

            public static readonly OPCode GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ = Create(43);

            public static readonly OPCode GetGetMdtInfosFromNr = Create(44);

            public static readonly OPCode GetSYS_BEREICH_INFOS_FROM_BEREICH_ID = Create(45);

            public static readonly OPCode InsertN_MANDANT = Create(46);

            public static readonly OPCode InsertN_MANDANT_GRUPPE = Create(47);

            public static readonly OPCode UpdateN_MANDANT_GRUPPE = Create(48);

            public static readonly OPCode UpdateN_MANDANT_KATEGORIE = Create(49);

            public static readonly OPCode UpdateN_MANDANT = Create(50);

            public static readonly OPCode UpdateSYS_TORDERELInfos = Create(51);

            public static readonly OPCode VerifyN_MANDANT = Create(52);

            public static readonly OPCode VerifyN_MANDANT_GRUPPE = Create(53);

            public static readonly OPCode VerifyN_MANDANT_KATEGORIE = Create(54);

            public static readonly OPCode GetRAInfosFromRA_AZ = Create(55);

            /// <summary>
            /// UpdateSYS_TORDEREL_PHX_UuebernahmeDatum is 56, the highest number, so a new code
            /// appended here takes 57.
            /// </summary>
            public static readonly OPCode UpdateSYS_TORDEREL_PHX_UuebernahmeDatum = Create(56);
        }
    }
}
